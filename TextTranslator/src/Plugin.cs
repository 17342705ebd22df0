/*
 * Exposes the text translator as an IPlugin. Fixed descriptive strings come back through read-only
 * properties. The user control is created in Initialize from the host's PluginQuery and released
 * in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PluginInterface;

namespace TextTranslator
{
    public class Plugin : IPlugin
    {
        #region Variables

        private string myName = "Text Translator";
        private string myDescription = "Supports upto 66 Languages. Add multi-language support to your npc script's dialogues with this plugin.";
        private string myAuthor = "Jordan Vale";
        private string myVersion = "1.0.1";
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
        /// Reads the control's color, so Initialize must run first; until then the control is null.
        /// </summary>
        public Color PluginUIBackColor { get { return this.myPluginUI.BackColor; } }

        public void Initialize(PluginQuery myPluginQuery)
        {
            // Each call replaces the stored control with a new one built from the query.
            myPluginUI = new PluginUI(myPluginQuery);
        }

        public void Dispose()
        {
            if (myPluginUI != null)
            {
                myPluginUI.Dispose();
                // Clearing the field makes a second Dispose call skip this block instead of
                // disposing again.
                myPluginUI = null;
            }
        }

        #endregion
    }
}
