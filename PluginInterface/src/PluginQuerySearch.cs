/*
 * Carries the selection string from PluginQuery.Search to its event handlers.
 */
using System;

namespace PluginInterface
{
    public class PluginQuerySearch : EventArgs 
    {         
        private string SelectionValue;
        public string Selection { get { return SelectionValue;} set { SelectionValue = value;} }


    }
}
