using System.Windows.Forms;
using Microsoft.Win32;
using RegScanner;
using SSCO.Core;

namespace RubCleaner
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

        /// <summary>The node's text without its counts.</summary>
        public string Caption { get; set; }

        #region 垃圾清理

        public long FileNum { get; set; }

        public long FileSize { get; set; }

        public RubbishCleaner.RubType RubbishType { get; set; }

        #endregion

        #region 注册表扫描

        public Scanner.ScannerSectionType SectionType { get; set; }

        /// <summary>An entry's action (Scanner.DeleteKey or DeleteValue).</summary>
        public string Action { get; set; }

        /// <summary>An entry's key path.</summary>
        public string KeyPath { get; set; }

        public string Value { get; set; }

        public string Description { get; set; }

        #endregion

        /// <summary>The name of a registry value: a registry entry's, or a value trace's.</summary>
        public string ValueName { get; set; }

        #region 痕迹清理

        public enum NodeKind
        {
            RegKey,
            FileDirectory,
            Special
        }

        public TraceCleaner.TraceType TraceType { get; set; }

        public TraceCleaner.TraceTypeBase TraceTypeBase { get; set; }

        public NodeKind Kind { get; set; }

        /// <summary>The registry key of a value trace.</summary>
        public RegistryKey RegistryKey { get; set; }

        /// <summary>The path of a file trace.</summary>
        public string FilePath { get; set; }

        #endregion
    }
}
