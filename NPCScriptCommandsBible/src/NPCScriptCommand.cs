/*
 * Plain data holder with no logic: it pairs an integer index and a name with a list of argument
 * entries and a free-text string.
 */
using System;
using System.Collections.Generic;

namespace NPCScriptCommandsBible
{
    public class NPCScriptCommand
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public List<NPCScriptCommandArg> Args { get; set; }
        public string Info { get; set; }
    }
}
