/*
 * Passes a selection string to every subscribed handler, wrapped in a PluginQuerySearch.
 */
namespace PluginInterface
{
    public class PluginQuery
    {
        public event PluginQueryHandler myPluginQueryHandler;
        public delegate void PluginQueryHandler(PluginQuery sender, PluginQuerySearch e);

        public void Search(string SelectionValue)
        {
            // With no subscribers the event is null, and invoking it would throw.
            if (myPluginQueryHandler != null)
            {
                myPluginQueryHandler(this, new PluginQuerySearch { Selection = SelectionValue  });
            }
        }
    }
}
