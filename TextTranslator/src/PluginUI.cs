/*
 * Translates text through a web translation service from a panel hosted as a plugin. The
 * constructor builds the controls, fills both language combos from the GoogleLanguages table,
 * wires Copy and Paste menus, and subscribes to the host's PluginQuery so that a selection in the
 * host becomes the source text. Clicking Translate maps the two combo display names to language
 * codes and calls GetTranslation. GetTranslation makes one blocking HTTP GET and cuts the
 * translated text out of the raw reply by string splitting. The result box then shows either that
 * text or an error message, and the table's order and names drive both the combo contents and the
 * lookups.
 */
using PluginInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace TextTranslator
{
    /// <summary>
    /// Translation panel hosted as a plugin. It holds the language pickers, the source text box and
    /// a read-only result box.
    /// </summary>
    public class PluginUI : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Read-only output box. translateButton_Click overwrites its whole content with either the
        /// translation or the error text.
        /// </summary>
        private RichTextBox translationResult;
        private Panel panel1;
        private Label label1;
        /// <summary>
        /// Target picker. Its Text, not its SelectedIndex, is what translateButton_Click looks up,
        /// so typed text counts as long as it matches a Name exactly.
        /// </summary>
        private ComboBox toLang;
        private Label label2;
        private Panel panel2;
        /// <summary>
        /// Editable input whose whole Text is sent on Translate. OnSearch and the Paste menu item
        /// both write into it.
        /// </summary>
        private RichTextBox translateSource;
        private Button translateButton;
        private Label label3;
        /// <summary>
        /// Source picker. Its items mirror GoogleLanguages one to one, so it is the only combo that
        /// can hold Auto Detect.
        /// </summary>
        private ComboBox fromLang;

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it may be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal also disposes the child controls in Controls, so the table, panels and
            // boxes are released with the panel.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-column, three-row table: a 40-pixel row with the two language pickers, a
        /// 60-pixel row with the source box and the Translate button, and a last row holding the
        /// result box. Layout is suspended while controls are added and resumed at the end, so
        /// docking is computed once instead of after each change.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.translationResult = new RichTextBox();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.toLang = new ComboBox();
            this.label2 = new Label();
            this.fromLang = new ComboBox();
            this.panel2 = new Panel();
            this.translateSource = new RichTextBox();
            this.translateButton = new Button();
            this.label3 = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.translationResult, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(10, 10);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(580, 380);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // translationResult
            // 
            this.translationResult.BackColor = Color.White;
            this.translationResult.BorderStyle = BorderStyle.None;
            this.translationResult.Dock = DockStyle.Fill;
            this.translationResult.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.translationResult.Location = new Point(3, 103);
            this.translationResult.Name = "translationResult";
            this.translationResult.ReadOnly = true;
            this.translationResult.Size = new Size(574, 274);
            this.translationResult.TabIndex = 2;
            this.translationResult.TabStop = false;
            this.translationResult.Text = "";
            this.translationResult.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.toLang);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.fromLang);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(574, 34);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(-3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "From :";
            // 
            // toLang
            // 
            this.toLang.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.toLang.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.toLang.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.toLang.BackColor = Color.White;
            this.toLang.FlatStyle = FlatStyle.Flat;
            this.toLang.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toLang.FormattingEnabled = true;
            this.toLang.Location = new Point(340, 2);
            this.toLang.Name = "toLang";
            this.toLang.Size = new Size(234, 29);
            this.toLang.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(310, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(27, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "To :";
            // 
            // fromLang
            // 
            this.fromLang.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.fromLang.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.fromLang.BackColor = Color.White;
            this.fromLang.FlatStyle = FlatStyle.Flat;
            this.fromLang.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fromLang.FormattingEnabled = true;
            this.fromLang.Location = new Point(41, 2);
            this.fromLang.Name = "fromLang";
            this.fromLang.Size = new Size(234, 29);
            this.fromLang.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.translateSource);
            this.panel2.Controls.Add(this.translateButton);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 43);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(574, 54);
            this.panel2.TabIndex = 1;
            // 
            // translateSource
            // 
            this.translateSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.translateSource.BackColor = Color.White;
            this.translateSource.BorderStyle = BorderStyle.None;
            this.translateSource.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.translateSource.Location = new Point(41, 0);
            this.translateSource.Name = "translateSource";
            this.translateSource.Size = new Size(400, 54);
            this.translateSource.TabIndex = 1;
            this.translateSource.Text = "";
            // 
            // translateButton
            // 
            this.translateButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.translateButton.BackColor = Color.FromArgb(106, 123, 36);
            this.translateButton.FlatStyle = FlatStyle.Flat;
            this.translateButton.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.translateButton.ForeColor = Color.FromArgb(228, 238, 198);
            this.translateButton.Location = new Point(464, 0);
            this.translateButton.Name = "translateButton";
            this.translateButton.Size = new Size(110, 54);
            this.translateButton.TabIndex = 2;
            this.translateButton.Text = "Translate";
            this.translateButton.UseVisualStyleBackColor = false;
            this.translateButton.Click += new EventHandler(this.translateButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(2, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(36, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Text :";
            // 
            // PluginUI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(203, 211, 167);
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PluginUI";
            this.Padding = new Padding(10);
            this.Size = new Size(600, 400);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Suggestion list for typing in the combos. The constructor fills it with every Name
        /// except Auto Detect, in table order.
        /// </summary>
        private AutoCompleteStringCollection MyAutoCompleteStringCollection = new AutoCompleteStringCollection();

        /// <summary>
        /// Display names must be unique because lookups go by name. The order here is the combo
        /// order. "Auto Detect" must stay first so that index 0 of fromLang defaults to it.
        /// </summary>
        private List<GoogleLanguage> GoogleLanguages = new List<GoogleLanguage>
        {
            new GoogleLanguage() { Name = "Auto Detect", Code="auto" },
            new GoogleLanguage() { Name = "Afrikaans", Code="af" },
            new GoogleLanguage() { Name = "Albanian", Code="sq" },
            new GoogleLanguage() { Name = "Arabic", Code="ar" },
            new GoogleLanguage() { Name = "Armenian", Code="hy" },
            new GoogleLanguage() { Name = "Azerbaijani", Code="az" },
            new GoogleLanguage() { Name = "Basque", Code="eu" },
            new GoogleLanguage() { Name = "Belarusian", Code="be" },
            new GoogleLanguage() { Name = "Bengali", Code="bn" },
            new GoogleLanguage() { Name = "Bulgarian", Code="bg" },
            new GoogleLanguage() { Name = "Catalan", Code="ca" },
            new GoogleLanguage() { Name = "Chinese (Simplified)", Code="zh-CN" },
            new GoogleLanguage() { Name = "Chinese (Traditional)", Code="zh-TW" },
            new GoogleLanguage() { Name = "Croatian", Code="hr" },
            new GoogleLanguage() { Name = "Czech", Code="cs" },
            new GoogleLanguage() { Name = "Danish", Code="da" },
            new GoogleLanguage() { Name = "Dutch", Code="nl" },
            new GoogleLanguage() { Name = "English", Code="en" },
            new GoogleLanguage() { Name = "Esperanto", Code="eo" },
            new GoogleLanguage() { Name = "Estonian", Code="et" },
            new GoogleLanguage() { Name = "Filipino", Code="tl" },
            new GoogleLanguage() { Name = "Finnish", Code="fi" },
            new GoogleLanguage() { Name = "French", Code="fr" },
            new GoogleLanguage() { Name = "Galician", Code="gl" },
            new GoogleLanguage() { Name = "Georgian", Code="ka" },
            new GoogleLanguage() { Name = "German", Code="de" },
            new GoogleLanguage() { Name = "Greek", Code="el" },
            new GoogleLanguage() { Name = "Gujarati", Code="gu" },
            new GoogleLanguage() { Name = "Haitian Creole", Code="ht" },
            new GoogleLanguage() { Name = "Hebrew", Code="iw" },
            new GoogleLanguage() { Name = "Hindi", Code="hi" },
            new GoogleLanguage() { Name = "Hungarian", Code="hu" },
            new GoogleLanguage() { Name = "Icelandic", Code="is" },
            new GoogleLanguage() { Name = "Indonesian", Code="id" },
            new GoogleLanguage() { Name = "Irish", Code="ga" },
            new GoogleLanguage() { Name = "Italian", Code="it" },
            new GoogleLanguage() { Name = "Japanese", Code="ja" },
            new GoogleLanguage() { Name = "Kannada", Code="kn" },
            new GoogleLanguage() { Name = "Korean", Code="ko" },
            new GoogleLanguage() { Name = "Lao", Code="lo" },
            new GoogleLanguage() { Name = "Latin", Code="la" },
            new GoogleLanguage() { Name = "Latvian", Code="lv" },
            new GoogleLanguage() { Name = "Lithuanian", Code="lt" },
            new GoogleLanguage() { Name = "Macedonian", Code="mk" },
            new GoogleLanguage() { Name = "Malay", Code="ms" },
            new GoogleLanguage() { Name = "Maltese", Code="mt" },
            new GoogleLanguage() { Name = "Norwegian", Code="no" },
            new GoogleLanguage() { Name = "Persian", Code="fa" },
            new GoogleLanguage() { Name = "Polish", Code="pl" },
            new GoogleLanguage() { Name = "Portuguese", Code="pt" },
            new GoogleLanguage() { Name = "Romanian", Code="ro" },
            new GoogleLanguage() { Name = "Russian", Code="ru" },
            new GoogleLanguage() { Name = "Serbian", Code="sr" },
            new GoogleLanguage() { Name = "Slovak", Code="sk" },
            new GoogleLanguage() { Name = "Slovenian", Code="sl" },
            new GoogleLanguage() { Name = "Spanish", Code="es" },
            new GoogleLanguage() { Name = "Swahili", Code="sw" },
            new GoogleLanguage() { Name = "Swedish", Code="sv" },
            new GoogleLanguage() { Name = "Tamil", Code="ta" },
            new GoogleLanguage() { Name = "Telugu", Code="te" },
            new GoogleLanguage() { Name = "Thai", Code="th" },
            new GoogleLanguage() { Name = "Turkish", Code="tr" },
            new GoogleLanguage() { Name = "Ukrainian", Code="uk" },
            new GoogleLanguage() { Name = "Urdu", Code="ur" },
            new GoogleLanguage() { Name = "Vietnamese", Code="vi" },
            new GoogleLanguage() { Name = "Welsh", Code="cy" },
            new GoogleLanguage() { Name = "Yiddish", Code="yi" }
        };

        public PluginUI(PluginQuery myPluginQuery)
        {
            // Must run first, because the menus, combo items and autocomplete below are attached
            // to controls that this call creates.
            InitializeComponent();
            // Text selected in the host replaces the source text. An empty or null selection
            // leaves the source text unchanged.
            myPluginQuery.myPluginQueryHandler += new PluginQuery.PluginQueryHandler(OnSearch);

            // The source box gets a context menu with Copy and Paste. The sourceMenuItem variable
            // is reused for the second item only after the first has been added to the menu.
            ContextMenu sourceMenu = new ContextMenu();
            MenuItem sourceMenuItem = new MenuItem("Copy");
            sourceMenuItem.Click += new EventHandler(translateSource_Copy);
            sourceMenu.MenuItems.Add(sourceMenuItem);
            sourceMenuItem = new MenuItem("Paste");
            sourceMenuItem.Click += new EventHandler(translateSource_Paste);
            sourceMenu.MenuItems.Add(sourceMenuItem);
            this.translateSource.ContextMenu = sourceMenu;

            // The result box is read-only, so its menu offers Copy only.
            ContextMenu resultMenu = new ContextMenu();
            MenuItem resultMenuItem = new MenuItem("Copy");
            resultMenuItem.Click += new EventHandler(translationResult_Copy);
            resultMenu.MenuItems.Add(resultMenuItem);
            this.translationResult.ContextMenu = resultMenu;

            // One pass over the table fills both combos, so they keep the same relative order.
            // With the table above, fromLang gets 67 items and toLang gets 66, and toLang index 0
            // is Afrikaans.
            foreach (var l in GoogleLanguages)
            {
                fromLang.Items.Add(l.Name);
                // "Auto Detect" is offered only as a source. It is kept out of the target list and
                // out of the shared autocomplete list.
                if (l.Name != "Auto Detect")
                {
                    toLang.Items.Add(l.Name);
                    this.MyAutoCompleteStringCollection.Add(l.Name);
                }
            }
            // Defaults the source to "Auto Detect" and the target to the first real language,
            // because the target list has no "Auto Detect" entry.
            fromLang.SelectedIndex = 0;
            toLang.SelectedIndex = 0;

            // Both combos share one autocomplete collection, so it holds only real languages.
            fromLang.AutoCompleteCustomSource = MyAutoCompleteStringCollection;
            toLang.AutoCompleteCustomSource = MyAutoCompleteStringCollection;
        }

        /// <summary>
        /// Context-menu Copy. With nothing selected, the clipboard keeps whatever it held before.
        /// </summary>
        private void translateSource_Copy(object sender, EventArgs e) 
        { 
            // Copies only when something is selected.
            if (translateSource.SelectionLength > 0) 
            {
                translateSource.Copy(); 
            }
        }

        private void translateSource_Paste(object sender, EventArgs e) 
        {
            // GetText gives an empty string when the clipboard holds no text, and in that case the
            // box is left unchanged.
            var clipText = Clipboard.GetText();
            if (!string.IsNullOrEmpty(clipText))
            {
                // Appends the clipboard text to the end rather than inserting it at the caret. The
                // caret is then moved after the appended text.
                translateSource.Text += Clipboard.GetText();
                translateSource.Select(translateSource.Text.Length, 0);
            }
        }

        /// <summary>
        /// Same rule as the source Copy: only a non-empty selection is copied, which works even
        /// though the box is read-only.
        /// </summary>
        private void translationResult_Copy(object sender, EventArgs e) 
        {
            if (translationResult.SelectionLength > 0)
            {
                translationResult.Copy(); 
            }
        }

        /// <summary>
        /// Handler for the host's query event. It only fills the source box and does not start a
        /// request, so the user still presses Translate.
        /// </summary>
        private void OnSearch(PluginQuery sender, PluginQuerySearch e)
        {
            if (!string.IsNullOrEmpty(e.Selection))
            {
                // Replaces the whole source content, including anything typed before.
                translateSource.Text = e.Selection;
            }            
        }

        private void translateButton_Click(object sender, EventArgs e)
        {
            // The request runs on the UI thread. The button stays disabled until it returns, and
            // GetTranslation catches every exception, so it is always re-enabled.
            translateButton.Enabled = false;

            // Looks languages up by display name, so the combo text must match a Name exactly,
            // including case. Free typing that matches nothing is reported below instead of being
            // sent.
            var fromLanguage = GoogleLanguages.Find(s => s.Name == fromLang.Text);
            var toLanguage = GoogleLanguages.Find(s => s.Name == toLang.Text);
            if (fromLanguage != null && toLanguage != null)
            {
                // Whatever GetTranslation returns, the translation or its error line, replaces the
                // result box content.
                translationResult.Text = GetTranslation(translateSource.Text, fromLanguage.Code, toLanguage.Code);
            }
            else
            {
                // E.g. a fromLang text of "auto detect" in lower case with a valid toLang fails
                // the exact match and shows only "Invalid [From] Language".
                var errors = new List<string>();
                if (fromLanguage == null)
                    errors.Add("Invalid [From] Language");
                if (toLanguage == null)
                    errors.Add("Invalid [To] Language");
                // Both messages can appear, one per line.
                translationResult.Text = string.Join("\r\n", errors.ToArray());
            }

            translateButton.Enabled = true;
        }

        /// <summary>
        /// Returns the translated text, an empty string when the reply is empty, or a line starting
        /// with "Translation Error : " on any failure. Because of the catch below, it never throws
        /// to its caller.
        /// </summary>
        private string GetTranslation(string SourceText, string SourceLanguageCode, string TargetLanguageCode)
        {
            string translation = string.Empty;

            try
            {
                // A fresh WebClient is created and disposed for each call, so the headers below
                // are added every time. DownloadString blocks until the whole reply arrives or an
                // exception is raised.
                using (WebClient webClient = new WebClient())
                {
                    // Decodes the response as UTF-8, matching the oe=UTF-8 parameter in the
                    // request.
                    webClient.Encoding = System.Text.Encoding.UTF8;
                    webClient.Headers.Add("referer", "https://translate.google.com");
                    webClient.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");
                    // Only the source text is URL-encoded. The language codes go in as they are
                    // and always come from the GoogleLanguages table. The code "auto" lets the
                    // service detect the source language.
                    // TEXT_TRANSLATOR_URL, when set, replaces the service's base address.
                    string serviceUrl = Environment.GetEnvironmentVariable("TEXT_TRANSLATOR_URL") ?? "https://translate.google.com";
                    // HttpUtility.UrlEncode escapes reserved characters such as '&' and '=' and
                    // turns spaces into '+', so the source text cannot break the query string. The
                    // target code is sent in both tl and uptl.
                    translation = webClient.DownloadString(serviceUrl + "/translate_a/t?client=t&text=" + HttpUtility.UrlEncode(SourceText) + "&hl=en&sl=" + SourceLanguageCode + "&tl=" + TargetLanguageCode + "&ie=UTF-8&oe=UTF-8&multires=1&prev=btn&ssel=0&tsel=0&uptl=" + TargetLanguageCode + "&alttl=en&sc=1");
                }

                // An empty reply skips parsing and is returned as the empty string set at the
                // start.
                if (!string.IsNullOrEmpty(translation))
                {
                    string[] values = translation.Split(new string[] { "\",\"" }, StringSplitOptions.None);
                    // Split never returns an empty array, so this check always passes. A reply
                    // without any separator stays one segment, and only its first four characters
                    // are dropped.
                    if (values.Length > 0)
                    {
                        // Keeps the text before the first "," separator and drops its first four
                        // characters. If that segment is shorter than four characters, Remove
                        // throws ArgumentOutOfRangeException, which the catch below turns into an
                        // error message.
                        translation = values[0].Remove(0, 4);
                        // The service returns each further sentence as its own segment. Its
                        // translation follows the "],[" that opens it and ends at the next ","
                        // separator, so it is appended.
                        foreach (string value in values.Where(v => v.Contains("\"],[\"")))
                        {
                            // Takes the text after the five-character bracket sequence. E.g.
                            // segments "abcdHola" and "Hello\"],[\"Mundo" give "Hola" and then
                            // "Mundo", so the result is "HolaMundo", joined with no separator
                            // added.
                            translation += value.Substring(value.IndexOf("\"],[\"") + 5);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures come back as the result text, so they show in the result box and never
                // reach the click handler.
                translation = "Translation Error : " + ex.Message;
            }

            return translation;
        }
    }
}
