using System.Collections;
using System.Windows.Forms;
using WindowEnumeration;

namespace RubCleaner
{
    /// <summary>
    /// The duplicate finder's folder tree: a folder's subfolders are read from its WindowWrapper
    /// when it is first expanded (until then it holds a placeholder child without a Tag), and a
    /// check is passed down to the subfolders and up to the parents, a partly checked folder
    /// having StateImageIndex 2.
    /// </summary>
    public class DirectoryTreeView : TreeView
    {
        internal const int PartlyChecked = 2;
        private bool updating = false;

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            WindowWrapper folder = node.Tag as WindowWrapper;
            if (folder != null && node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
            {
                node.Nodes.Clear();
                ArrayList children = folder.GetChildren() ?? new ArrayList();
                foreach (WindowWrapper child in children)
                {
                    DirectoryTreeNode childNode = new DirectoryTreeNode(child.GetDisplayName());
                    childNode.ImageIndex = child.GetIconIndex();
                    childNode.SelectedImageIndex = child.GetIconIndex();
                    child.SetLevel(folder.GetLevel() + 1);
                    childNode.Tag = child;
                    childNode.Checked = node.Checked && node.StateImageIndex != PartlyChecked;
                    if (child.IsContainer() && child.HasChildren())
                        childNode.Nodes.Add("");
                    node.Nodes.Add(childNode);
                }
            }
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (!updating)
            {
                updating = true;
                try
                {
                    e.Node.StateImageIndex = -1;
                    CheckChildren(e.Node, e.Node.Checked);
                    for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
                        UpdateParent(parent);
                }
                finally
                {
                    updating = false;
                }
            }
            base.OnAfterCheck(e);
        }

        private static void CheckChildren(TreeNode node, bool check)
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Tag == null)
                    continue;
                child.Checked = check;
                child.StateImageIndex = -1;
                CheckChildren(child, check);
            }
        }

        private static void UpdateParent(TreeNode parent)
        {
            int folders = 0, full = 0, some = 0;
            foreach (TreeNode child in parent.Nodes)
            {
                if (child.Tag == null)
                    continue;
                folders++;
                if (child.Checked && child.StateImageIndex != PartlyChecked)
                    full++;
                else if (child.Checked)
                    some++;
            }
            parent.Checked = full + some > 0;
            parent.StateImageIndex = folders > 0 && full == folders ? -1 : parent.Checked ? PartlyChecked : -1;
        }
    }
}
