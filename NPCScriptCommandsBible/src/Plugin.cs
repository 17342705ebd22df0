/*
 * Exposes the script-command lookup to a host through IPlugin: fixed detail strings, plus a panel
 * that exists only once Initialize builds it from the host's PluginQuery. Until then, and again
 * after Dispose, PluginUI returns null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PluginInterface;

namespace NPCScriptCommandsBible
{
    public class Plugin : IPlugin
    {
        #region Variables

        private string myName = "NPC Script Commands";
        private string myDescription = "Look up the usage and documentation of NPC script commands, with suggestions while you type.";
        private string myAuthor = "Jordan Vale";
        private string myVersion = "1.0.0";
        private string myWebsite = @"http://www.sample-server.example/";

        private UserControl myPluginUI = null;

        #endregion

        #region Methods

        public string Name { get { return this.myName; } }
        public string Description { get { return this.myDescription; } }
        public string Author { get { return this.myAuthor; } }
        public string Version { get { return this.myVersion; } }
        public string Website { get { return this.myWebsite; } }

        public UserControl PluginUI { get { return this.myPluginUI; } }
        /// <summary>
        /// Reads from the panel itself, so this needs Initialize to have run first.
        /// </summary>
        public Color PluginUIBackColor { get { return this.myPluginUI.BackColor; } }

        public void Initialize(PluginQuery myPluginQuery)
        {
            myPluginUI = new PluginUI(myPluginQuery);
        }

        public void Dispose()
        {
            // The null check lets Dispose run twice, or before Initialize, without effect.
            if (myPluginUI != null)
            {
                myPluginUI.Dispose();
                // Clearing the field stops PluginUI from handing out the disposed panel.
                myPluginUI = null;
            }
        }

        #endregion
    }
}
