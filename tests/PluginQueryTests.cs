/*
 * Checks that one PluginQuery feeds both plugins. With each initialized on the same query,
 * Search("mes") reaches the lookup's search box and the translator's source text, and a later
 * empty Search leaves both at "mes".
 */
using System.Windows.Forms;
using PluginInterface;
using Xunit;

// The panels are WinForms controls: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginTests
{
    public class PluginQueryTests
    {
        [Fact]
        public void SearchBringsTheSelectionToEveryPluginAndAnEmptyOneChangesNothing()
        {
            var query = new PluginQuery();
            IPlugin lookup = new NPCScriptCommandsBible.Plugin();
            IPlugin translator = new TextTranslator.Plugin();
            lookup.Initialize(query);
            translator.Initialize(query);
            // Find with true also searches nested controls; [0] throws if no control has that
            // name.
            var searchBox = (TextBox)lookup.PluginUI.Controls.Find("searchScriptCommand", true)[0];
            var sourceText = (RichTextBox)translator.PluginUI.Controls.Find("translateSource", true)[0];

            query.Search("mes");
            Assert.Equal("mes", searchBox.Text);
            Assert.Equal("mes", sourceText.Text);

            // An empty selection must not clear what the previous search put in.
            query.Search("");
            Assert.Equal("mes", searchBox.Text);
            Assert.Equal("mes", sourceText.Text);

            lookup.Dispose();
            translator.Dispose();
        }
    }
}
