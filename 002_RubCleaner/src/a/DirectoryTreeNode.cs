using System.Windows.Forms;
using SSCO.Core;

namespace a
{
    /// <summary>
    /// A node of the cleaners' trees and of the duplicate finder's folder tree, carrying what each
    /// cleaner keeps on its nodes.
    /// </summary>
    public class DirectoryTreeNode : TreeNode
    {
        public DirectoryTreeNode()
        {
        }

        public DirectoryTreeNode(string text) : base(text)
        {
        }

        #region 垃圾清理

        /// <summary>The category's text without its counts.</summary>
        public string Caption { get; set; }

        public long FileNum { get; set; }

        public long FileSize { get; set; }

        public RubbishCleaner.RubType RubbishType { get; set; }

        #endregion
    }
}
