using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// The tree of the cleaner panels.
    /// </summary>
    public class TreeViewAdv : TreeView
    {
    }
}
