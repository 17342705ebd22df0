using System;
using System.Windows.Forms;
using PluginInterface;

namespace PluginHost
{
    /// <summary>
    /// Stands in for the script editor that loads these plugins: it creates them through IPlugin,
    /// shows each panel in a tab and sends the editor's selected text to all of them.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var query = new PluginQuery();
            IPlugin[] plugins = { new NPCScriptCommandsBible.Plugin(), new TextTranslator.Plugin() };

            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (IPlugin plugin in plugins)
            {
                plugin.Initialize(query);
                plugin.PluginUI.Dock = DockStyle.Fill;
                var tab = new TabPage(plugin.Name) { BackColor = plugin.PluginUIBackColor };
                tab.Controls.Add(plugin.PluginUI);
                tabs.TabPages.Add(tab);
            }

            var editor = new TextBox { Dock = DockStyle.Top, Multiline = true, Height = 80, Text = "mes \"Hello, how are you?\";\r\nnext;\r\nclose;" };
            var send = new Button { Dock = DockStyle.Top, Text = "Send the selection to the plugins" };
            send.Click += (sender, e) => query.Search(editor.SelectedText);

            var form = new Form { Text = "Plugin host", Width = 640, Height = 600 };
            form.Controls.Add(tabs);
            form.Controls.Add(send);
            form.Controls.Add(editor);
            form.FormClosed += (sender, e) => { foreach (IPlugin plugin in plugins) plugin.Dispose(); };
            Application.Run(form);
        }
    }
}
