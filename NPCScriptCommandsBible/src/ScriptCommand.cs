namespace NPCScriptCommandsBible
{
    /// <summary>
    /// One command block of script_commands.txt: its name, its usage lines and its documentation.
    /// </summary>
    public class ScriptCommand
    {
        public string Alias { get; set; }
        public string[] Usage { get; set; }
        public string Info { get; set; }
    }
}
