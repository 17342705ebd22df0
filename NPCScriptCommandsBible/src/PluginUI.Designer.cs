namespace NPCScriptCommandsBible
    {
    partial class PluginUI
        {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
            {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.commandInfo = new System.Windows.Forms.RichTextBox();
            this.searchScriptCommand = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.commandInfo, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.searchScriptCommand, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(580, 380);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // commandInfo
            // 
            this.commandInfo.BackColor = System.Drawing.Color.White;
            this.commandInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.commandInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commandInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commandInfo.Location = new System.Drawing.Point(3, 53);
            this.commandInfo.Name = "commandInfo";
            this.commandInfo.ReadOnly = true;
            this.commandInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.commandInfo.Size = new System.Drawing.Size(574, 324);
            this.commandInfo.TabIndex = 2;
            this.commandInfo.Text = "";
            // 
            // searchScriptCommand
            // 
            this.searchScriptCommand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.searchScriptCommand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.searchScriptCommand.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.searchScriptCommand.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchScriptCommand.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchScriptCommand.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.searchScriptCommand.Location = new System.Drawing.Point(3, 3);
            this.searchScriptCommand.Name = "searchScriptCommand";
            this.searchScriptCommand.Size = new System.Drawing.Size(574, 23);
            this.searchScriptCommand.TabIndex = 0;
            this.searchScriptCommand.Text = "Type here to search NPC Script Commands ... e.g. getmapxy";
            this.searchScriptCommand.Enter += new System.EventHandler(this.searchScriptCommand_Enter);
            this.searchScriptCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchScriptCommand_KeyDown);
            this.searchScriptCommand.Leave += new System.EventHandler(this.searchScriptCommand_Leave);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(574, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "» Press [ Enter ] to Search and [ Esc ] to Clear Search «";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PluginUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(207)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PluginUI";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(600, 400);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.RichTextBox commandInfo;
        private System.Windows.Forms.TextBox searchScriptCommand;
        private System.Windows.Forms.Label label1;
        }
    }
