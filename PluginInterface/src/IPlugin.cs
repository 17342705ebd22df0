using System.Drawing;
using System.Windows.Forms;

namespace PluginInterface
{
    /// <summary>
    /// What the host calls on each plugin: its details, its panel, and Initialize with the
    /// PluginQuery that brings the host's selection.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
        string Description { get; }
        string Author { get; }
        string Version { get; }
        string Website { get; }

        UserControl PluginUI { get; }
        Color PluginUIBackColor { get; }

        void Initialize(PluginQuery myPluginQuery);
        void Dispose();
    }
}
