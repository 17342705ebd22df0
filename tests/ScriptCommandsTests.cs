/*
 * Tests the command lookup through its panel. xUnit builds a new instance for each test, so each
 * test gets its own query and initialized plugin, which Dispose releases. Each test calls Search
 * on the query and then reads the commandInfo box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PluginInterface;
using Xunit;

namespace PluginTests
{
    public class ScriptCommandsTests : IDisposable
    {
        private readonly PluginQuery query = new PluginQuery();
        private readonly IPlugin plugin = new NPCScriptCommandsBible.Plugin();

        public ScriptCommandsTests()
        {
            plugin.Initialize(query);
        }

        public void Dispose()
        {
            plugin.Dispose();
        }

        /// <summary>
        /// Found again on every read rather than cached.
        /// </summary>
        private RichTextBox CommandInfo
        {
            get { return (RichTextBox)plugin.PluginUI.Controls.Find("commandInfo", true)[0]; }
        }

        [Fact]
        public void SelectedCommandShowsItsUsageAndDocumentation()
        {
            query.Search("getmapxy");

            Assert.Contains("*getmapxy(\"<variable for map name>\",<variable for x>,<variable for y>{,<type>{,\"<search value>\"}})", CommandInfo.Text);
            Assert.Contains("Stores the map name and the coordinates of a character, NPC, pet or party member", CommandInfo.Text);
            // The leading newline and four spaces check that an example line keeps its own line
            // and indentation.
            Assert.Contains("\n    getmapxy(.@map$, .@x, .@y, 0);", CommandInfo.Text);
        }

        [Fact]
        public void SecondNameOfABlockFindsThatBlock()
        {
            // "prompt" is the second name of the select block, so the select usage is expected
            // here.
            query.Search("prompt");

            Assert.Contains("*select(\"<option>\"{,\"<option>\"...})", CommandInfo.Text);
            Assert.Contains("prompt works like select", CommandInfo.Text);
        }

        [Fact]
        public void UnknownNameIsNotFound()
        {
            query.Search("getmap_unknown");

            // Equal rather than Contains: the message must be the whole text.
            Assert.Equal("Sorry, that npc script command is not found.", CommandInfo.Text);
        }

        [Fact]
        public void EveryNameOfTheFileIsSuggested()
        {
            var suggestions = ((TextBox)plugin.PluginUI.Controls.Find("searchScriptCommand", true)[0]).AutoCompleteCustomSource;

            // Exact sequence: the names' order and count both matter, so a missing, extra or
            // repeated suggestion fails.
            Assert.Equal(new[] { "mes", "next", "close", "end", "set", "select", "prompt", "getmapxy" }, suggestions.Cast<string>());
        }
    }
}
