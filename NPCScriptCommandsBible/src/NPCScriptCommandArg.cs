/*
 * Plain data holder that pairs one name string with an array of argument strings.
 */
namespace NPCScriptCommandsBible
{
    public class NPCScriptCommandArg
    {
        public string CommandName { get; set; }
        public string[] CommandArgs { get; set; }
    }
}
