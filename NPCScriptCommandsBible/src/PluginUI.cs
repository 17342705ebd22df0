using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NPCScriptCommandsBible
    {
    public partial class PluginUI : UserControl
        {
        #region Declarations

        /// <summary>
        /// Gets npc script commands loaded from value of the "script_commands.txt" file path.
        /// Creates an new instance of the "NPCScriptCommandsBible.PluginUI" class that represents the plugin UI.
        /// </summary>
        /// <param name="myPluginQuery">Communicator object for plugins</param>
        public PluginUI(PluginInterface.PluginQuery myPluginQuery)
            {
            InitializeComponent();
            myPluginQuery.myPluginQueryHandler += OnSearch;

            ParseScriptCommands();
            }

        /// <summary>
        /// Gets the full path to the directory of this plugin is in
        /// </summary>
        private string AssemblyDirectory
            {
            get
                {
                string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;

                UriBuilder uri = new UriBuilder(codeBase);
                // CodeBase is a file URI whose path is escaped. Unescaping turns sequences such as
                // "%20" back into spaces so the directory name matches the file system.
                string path = Uri.UnescapeDataString(uri.Path);

                return Path.GetDirectoryName(path);
                }
            }

        /// <summary>
        /// A System.Windows.Forms.AutoCompleteStringCollection storing the text to be part of the replacement
        /// AutoComplete templates to the current pattern
        /// </summary>
        private AutoCompleteStringCollection MyAutoCompleteStringCollection = new AutoCompleteStringCollection();

        /// <summary>
        /// The "script_commands.txt" file path stored in the plugin directory
        /// </summary>      
        private const string ScriptCommandListFileName = "\\script_commands.txt";

        /// <summary>
        /// A list storing the "script_commands.txt" file content
        /// </summary>        
        private List<ScriptCommand> myScriptCommands = new List<ScriptCommand>();

        #endregion //Declarations

        #region ScriptCommands

        /// <summary>
        /// Parses the lines to make them more compatible with further rendering.
        /// </summary>
        private void ParseScriptCommands()
            {
            // The file name constant begins with a backslash, so plain concatenation with the
            // directory yields a valid path.
            string scriptCommandListFilePath = AssemblyDirectory + ScriptCommandListFileName;
            if (!File.Exists(scriptCommandListFilePath))
                {
                // A missing file only shows a message. The panel is still created, with no
                // suggestions, and every search reports not found.
                MessageBox.Show("Failed to load script_commands.txt file. This file should be placed here:" + "\r\n\r\n" + scriptCommandListFilePath, "Error");
                }
            else
                {
                // Loading the list from the file
                string[] scriptCommandsListContent = LoadScriptCommands(scriptCommandListFilePath);
                // LoadScriptCommands returns null when the header check fails. In that case the
                // autocomplete source is still assigned below, but it stays empty.
                if (scriptCommandsListContent != null && scriptCommandsListContent.Length > 0)
                    {
                    string partValue;

                    foreach (string scriptCommandsPart in scriptCommandsListContent)
                        {
                        partValue = scriptCommandsPart.Trim();
                        if (partValue.Length > 0)
                            {
                            string commandAlias = GetCommandAlias(partValue);
                            // Blocks whose first token does not start with '*' give an empty
                            // alias. They are skipped entirely, so they are neither suggested nor
                            // searchable.
                            if (!string.IsNullOrEmpty(commandAlias))
                                {
                                // Autocompleted collecion the start chars
                                MyAutoCompleteStringCollection.Add(commandAlias);
                                
                                // Getting the command alias information
                                string[] commandUsages = GetCommandUsage(partValue);
                                if (commandUsages.Length > 1)
                                    {
                                    // The loop starts at 0, so the first usage line, whose name
                                    // normally equals commandAlias, is visited too. The Contains check
                                    // keeps that name and repeated alternative names from being
                                    // added twice.
                                    for (int cUsage = 0; cUsage < commandUsages.Length; cUsage++)
                                        {
                                        string otherCmdAlias = GetCommandAlias(commandUsages[cUsage]);
                                        if (!MyAutoCompleteStringCollection.Contains(otherCmdAlias))
                                            {
                                            MyAutoCompleteStringCollection.Add(otherCmdAlias);
                                            }
                                        }
                                    }
                                // The npc script command alias, usage and documentation
                                myScriptCommands.Add(
                                    new ScriptCommand
                                        {
                                        // Command Alias
                                        Alias = commandAlias,
                                        // Command Usage
                                        Usage = commandUsages,
                                        // Command Info
                                        Info = GetCommandInfo(partValue)                                
                                        });
                                }       
                            }
                        }                       
                    }
                }
            // The templates
            searchScriptCommand.AutoCompleteCustomSource = MyAutoCompleteStringCollection;
            }

        /// <summary>
        /// Loads the file content with NPC script commands information to the plugin.
        /// </summary>
        /// <param name="filePath">The "script_commands.txt" parameter file path.</param>
        /// <returns>The "script_commands.txt" file content.</returns>
        private string[] LoadScriptCommands(string filePath)
            {
            string scriptCommandsText;
            string[] scriptCommandsList = null;

            // Getting the content from the script_commands.txt. file
            using (StreamReader streamReaderFile = new StreamReader(filePath, Encoding.UTF8))
                {
                scriptCommandsText = streamReaderFile.ReadToEnd();
                // The order of these two replacements matters. The first turns every "\n" into
                // "\r\n", which makes existing "\r\n" into "\r\r\n", and the second collapses that
                // back. E.g. "a\r\nb\nc" becomes "a\r\r\nb\r\nc" and then "a\r\nb\r\nc". A lone
                // "\r" is left as is.
                scriptCommandsText = scriptCommandsText.Replace("\n", "\r\n");
                scriptCommandsText = scriptCommandsText.Replace("\r\r\n", "\r\n");     
                }
            // Validating to avoid exceptions
            if (!string.IsNullOrEmpty(scriptCommandsText))
                {
                // Validating if the string is valid getting the form header string above
                string[] scriptCommandsListHeader = scriptCommandsText.Split(new String[] { "|1.- Basic commands.|" }, StringSplitOptions.None);
                // The header must occur exactly once; if it is missing or repeated, null is
                // returned and nothing is loaded. String.Remove(0, 64) then skips a fixed 64
                // characters after the header and throws if fewer than 64 follow it. The rest is
                // cut into one block per command at each dashed separator line.
                if (scriptCommandsListHeader.Length == 2)
                    {
                    // Get the value after the "|1.- Basic commands.|" string
                    scriptCommandsListHeader = scriptCommandsListHeader[1].Remove(0, 64).Split(new String[] { "---------------------------------------" }, StringSplitOptions.None);

                    // Set the result value for the parser
                    if (scriptCommandsListHeader.Length > 0)
                        {
                        scriptCommandsList = scriptCommandsListHeader;
                        }
                    }
                }
            return scriptCommandsList;
            }

        /// <summary>
        /// Gets the alias string from an NPC script command raw list part value.
        /// </summary>
        /// <param name="scriptCommandsPartValue">Value to be parsed from the list based on
        /// the NPC Script Bible script_commands.txt file content</param>
        /// <returns>The text string stored on the first position of another string result from splitting 
        /// the value that is from a script command part set. E.g. "*getporm": "getpcspawnedmission"</returns>
        private string GetCommandAlias(string scriptCommandsPartValue)
            {
            string npcScriptCommand = "";
            // Tabs and line breaks become spaces, so the first space-separated token is the first
            // word of the block even when a tab or line break follows it. Only a token starting
            // with '*' yields a name; anything else returns "".
            string cmdStripped = scriptCommandsPartValue.Replace('\t', ' ').Replace("\r\n", " ");

            // Checking if the value is valid
            string[] cmdSplited = cmdStripped.Split(' ');
            if (cmdSplited.Length > 0 && cmdSplited[0].Length > 0 && cmdSplited[0][0] == '*')
                {
                // Removing control char ';'
                cmdStripped = cmdSplited[0].Remove(0, 1).Replace(";", "").Trim();
                // The name is the text before the first '('. E.g. "*getmapxy(...);" gives
                // "getmapxy", and "*end;" gives "end" because ';' was removed.
                if (cmdStripped.Contains('('))
                    {
                    cmdSplited = cmdStripped.Split('(');
                    if (cmdSplited.Length > 0)
                        {
                        npcScriptCommand = cmdSplited[0];
                        }
                    }
                else
                    {
                    npcScriptCommand = cmdStripped;
                    }
                }
            return npcScriptCommand;
            }

        /// <summary>
        /// Gets the usage lines from an NPC script command raw list part value.
        /// </summary>
        /// <param name="scriptCommandsPartValue">Value to be parsed from the list based on
        /// the NPC Script Bible script_commands.txt file content</param>
        /// <returns>The list of all npc script commands that are alias from the invoked command.</returns>
        private string[] GetCommandUsage(string scriptCommandsPartValue)
            {
            List<string> commandUsage = new List<string>();
            // Only doubled line breaks are collapsed before splitting. Usage lines are those whose
            // trimmed text starts with '*', and they are stored trimmed.
            string[] cmdLines = scriptCommandsPartValue.Trim().Replace("\r\n\r\n", "\r\n").Split(new string[] { "\r\n" }, StringSplitOptions.None);

            // Checking if the invoked command has usages
            foreach (string cmd in cmdLines)
                {
                string cmdTrimmed = cmd.Trim();
                if (cmdTrimmed.Length > 0 && cmdTrimmed[0] == '*')
                    {
                    commandUsage.Add(cmdTrimmed);
                    }
                }
            return commandUsage.ToArray();
            }

        /// <summary>
        /// Gets the information about NPC script commands.
        /// </summary>
        /// <param name="scriptCommandsPartValue">Value to be parsed from the list based on
        /// the NPC Script Bible script_commands.txt file content</param>
        /// <returns>The documentation text of the command, made of all lines that are not usage lines.</returns>
        private string GetCommandInfo(string scriptCommandsPartValue)
            {
            string commandInfo = "";
            string[] cmdLines = scriptCommandsPartValue.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);

            // Get the raw text
            foreach (var line in cmdLines)
                {
                string lineTrimmed = line.Trim();
                // A blank line becomes a paragraph break. A line starting with whitespace keeps
                // its own line break, while other lines are joined with a space so wrapped prose
                // reflows. The untrimmed line is appended so its indentation survives for
                // highlighting in Search. Char.IsWhiteSpace(line, 0) cannot fail here because the
                // trimmed line is non-empty.
                if (lineTrimmed.Length == 0)
                    {
                    commandInfo += "\r\n\r\n";
                    }
                else if (lineTrimmed[0] != '*')
                    {
                    commandInfo += line + (Char.IsWhiteSpace(line, 0) ? "\r\n" : " ");
                    }
                }
            // Trim removes the trailing space or line breaks left by the last appended line.
            return commandInfo.Trim();
            }

        #endregion //ScriptCommands

        #region Components

        /// <summary>
        /// Gets script command from the name value.
        /// </summary>
        /// <param name="byName">Search value to be found in the script commands list</param>
        /// <returns>The matching ScriptCommand, or null if none is found.</returns>
        private ScriptCommand Find(string byName)
            {
            // An exact, case-sensitive alias match wins. Otherwise the first command in file order
            // that has a usage line containing "*" + name is returned. Because this is a substring
            // test, "getmap" would match a usage line "*getmapxy(...)".
            ScriptCommand result = myScriptCommands.Find(s => s.Alias == byName);
            if (result == null)
                {
                foreach (ScriptCommand scriptCommand in myScriptCommands)
                    {
                    foreach (string cmdUsage in scriptCommand.Usage)
                        {
                        if (cmdUsage.Contains("*" + byName))
                            {
                            result = scriptCommand;
                            break;
                            }
                        }
                    if (result != null)
                        {
                        break;
                        }
                    }
                }
            return result;
            }

        /// <summary>
        /// Invokes from a querie command and performs
        /// a search statement of a given NPC script command.
        /// </summary>
        private void Search()
            {
            string inputText = searchScriptCommand.Text.Trim();
            if (inputText.Length > 0)
                {
                // Query the ScriptCommand object from input value
                var command = Find(inputText);
                if (command == null)
                    {
                    commandInfo.Text = "Sorry, that npc script command is not found.";
                    }
                else
                    {
                    // Clears value
                    commandInfo.Text = "";

                    // The usage and documentation headers appear only when the command has usage
                    // lines; otherwise only the info text is shown.
                    if (command.Usage.Length > 0)
                        {
                        // (COMMAND USAGE) - main title header
                        commandInfo.HighlightText("----------------------------------" + "\r\n" + " » Command Usage:" + "\r\n" + "----------------------------------" + "\r\n\r\n", Color.Empty);
                        foreach (string cmdUsage in command.Usage)
                            {
                            // (CONTENT COMMAND USAGE)
                            commandInfo.HighlightText(cmdUsage + "\r\n", ColorTranslator.FromHtml("#D7E4F2"));
                            }
                        // (COMMAND DOCUMENTATION) - main title header
                        commandInfo.HighlightText("\r\n" + "----------------------------------" + "\r\n" + " » Command Documentation:" + "\r\n" + "----------------------------------" + "\r\n\r\n", Color.Empty);
                        }
                    // (SCRIPT COMMAND INFO)
                    string[] infoSplited = command.Info.Split(new String[] { "\r\n" }, StringSplitOptions.None);
                    foreach (string line in infoSplited)
                        {
                        // Lines containing a tab or starting with whitespace are the indented
                        // lines kept by GetCommandInfo, and they get the same highlight as usage
                        // lines. The Length check is needed because Char.IsWhiteSpace(line, 0)
                        // throws on an empty string.
                        if (line.Length > 0 && (line.Contains('\t') || Char.IsWhiteSpace(line, 0)))
                            {
                            commandInfo.HighlightText(line + "\r\n", ColorTranslator.FromHtml("#D7E4F2"));
                            continue;
                            }
                        commandInfo.HighlightText(line + "\r\n", Color.Empty);
                        }
                    }
                }
            else
                {
                // Clears value
                commandInfo.Text = "";
                }
            }

        /// <summary>
        /// A querie event handler for communication between plugins running in NPC Script Bible
        /// </summary>
        /// <param name="sender">Communicator object for plugins</param>
        /// <param name="e">Search text Info</param>
        private void OnSearch(PluginInterface.PluginQuery sender, PluginInterface.PluginQuerySearch e)
            {
            // An empty selection is ignored, so the current result stays on screen. Setting Text
            // does not search by itself, so Search is called explicitly.
            if (!string.IsNullOrEmpty(e.Selection))
                {
                searchScriptCommand.Text = e.Selection;
                Search();
                }
            }
        #endregion //Components

        #region Inputs

        /// <summary>
        /// The key down event handler for invoking the search.
        /// </summary>
        private void searchScriptCommand_KeyDown(object sender, KeyEventArgs e)
            {
            // Validating if was pressed the enter key
            if (e.KeyCode == Keys.Enter)
                {
                // Call the search function
                Search();

                // Supress the key
                e.SuppressKeyPress = true;
                // SuppressKeyPress keeps the Enter key from also being passed to the text box as a
                // character.
                e.Handled = true;
                }
            // Validating if was pressed the escape key
            if (e.KeyCode == Keys.Escape)
                {
                // Clears value
                searchScriptCommand.Text = "";

                // Clears value
                commandInfo.Text = "";

                // Supress the key
                e.SuppressKeyPress = true;
                // As with Enter, Escape is consumed here so the text box does not also process it.
                e.Handled = true;
                }
            }

        /// <summary>
        /// Removes the inactive placeholder on the textbox.
        /// </summary>
        private void searchScriptCommand_Enter(object sender, EventArgs e)
            {
            // Validating if the text has the place holder. if has. clears it.
            if (searchScriptCommand.Text == "Type here to search NPC Script Commands ... e.g. getmapxy")
                {
                // Removing the inactive text from the textbox
                searchScriptCommand.Text = "";
                }
            }

        /// <summary>
        /// Adds the inactive placeholder on the textbox.
        /// </summary>
        private void searchScriptCommand_Leave(object sender, EventArgs e)
            {
            // Validating if the text is empty. if it is, restores the place holder.
            if (searchScriptCommand.Text.Trim() == "")
                {
                // Adding the inactive text from the textbox
                searchScriptCommand.Text = "Type here to search NPC Script Commands ... e.g. getmapxy";
                }
            }

        #endregion //Inputs

        }
    }
