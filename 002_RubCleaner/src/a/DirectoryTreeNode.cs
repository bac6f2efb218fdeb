using System.Windows.Forms;
using RegScanner;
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

        #region 注册表扫描

        private string baseText;
        private Scanner.ScannerSectionType sectionType;
        private string action, key, valueName, value, description;

        /// <summary>Keeps the section's text without its count.</summary>
        public void ClickedLinkLabel(string caption) { baseText = caption; }
        public string HandlerSetForText() { return baseText; }

        public void NewNodeType(Scanner.ScannerSectionType type) { sectionType = type; }
        public Scanner.ScannerSectionType NodeType() { return sectionType; }

        /// <summary>An entry's action (Scanner.DeleteKey or DeleteValue).</summary>
        public void NodeKeyHandlerSearch(string text) { action = text; }
        public string DoNodeSearchName() { return action; }

        /// <summary>An entry's key path.</summary>
        public void NodeKeyHandlerSize(string text) { key = text; }
        public string NodeKeyHandlerSize() { return key; }

        public void NodeKeyHandlerFullName(string text) { valueName = text; }
        public string NodeFullName() { return valueName; }

        public void NodeKeyHandlerSpecialLine(string text) { value = text; }
        public string NodeSpecialLine() { return value; }

        public void NodeKeyHandlerSpecialName(string text) { description = text; }
        public string NodeSpecialName() { return description; }

        #endregion
    }
}
