using System.Windows.Forms;
using Microsoft.Win32;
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

        #region 痕迹清理

        public enum NodeKind
        {
            RegKey,
            FileDirectory,
            Special
        }

        private string caption;
        private TraceCleaner.TraceType traceType;
        private TraceCleaner.TraceTypeBase traceTypeBase;
        private NodeKind nodeKind;
        private RegistryKey registryKey;
        private string filePath;
        private string regValueName;

        /// <summary>The node's own caption.</summary>
        public void h78vyKuZG(string text) { caption = text; }
        public string cw() { return caption; }

        public void wA95pKh3p(TraceCleaner.TraceType type) { traceType = type; }
        public TraceCleaner.TraceType cz() { return traceType; }

        public void cy(TraceCleaner.TraceTypeBase type) { traceTypeBase = type; }
        public TraceCleaner.TraceTypeBase CoGXcEwXS() { return traceTypeBase; }

        public void Kaqr0NESZ(NodeKind kind) { nodeKind = kind; }
        public NodeKind ubZ6VLHgr() { return nodeKind; }

        /// <summary>The registry key of a value trace.</summary>
        public void cwmhovRtN(RegistryKey key) { registryKey = key; }
        public RegistryKey gXTgPoycD() { return registryKey; }

        /// <summary>The path of a file trace.</summary>
        public void fyDLCo44Z(string path) { filePath = path; }
        public string smBn038Gu() { return filePath; }

        /// <summary>The name of a value trace.</summary>
        public void cx(string valueName) { regValueName = valueName; }
        public string Lf5kU0grZ() { return regValueName; }

        #endregion
    }
}
