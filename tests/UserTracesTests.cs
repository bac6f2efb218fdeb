using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RubCleaner;
using Common;
using Microsoft.Win32;
using RubCleaner.UI;
using SSCO.Core;
using Xunit;

namespace Tests
{
    public class UserTracesTests
    {
        private const string RunMRU = @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU";

        private static string Recent
        {
            get { return Path.Combine(CMM.GetUserApplicationDataPath, "Microsoft", "Windows", "Recent"); }
        }

        private static string Trash
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local", "share", "Trash"); }
        }

        private static void MakeTraces()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RunMRU, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunMRU))
            {
                key.SetValue("a", "notepad\\1");
                key.SetValue("b", "cmd\\1");
                key.SetValue("MRUList", "ab");
            }
            if (Directory.Exists(Recent))
                Directory.Delete(Recent, true);
            Directory.CreateDirectory(Path.Combine(Recent, "sub"));
            File.WriteAllText(Path.Combine(Recent, "report.doc.lnk"), "lnk");
            File.WriteAllText(Path.Combine(Recent, "sub", "deeper.lnk"), "lnk");
            Directory.CreateDirectory(Path.Combine(Trash, "files"));
            File.WriteAllText(Path.Combine(Trash, "files", "old.txt"), "trash");
        }

        private static DirectoryTreeNode Trace(TreeView tree, TraceCleaner.TraceType type)
        {
            return tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<DirectoryTreeNode>()).Single(n => n.TraceType == type);
        }

        [Fact]
        public void PanelScansTheTracesAndCleansThem()
        {
            MakeTraces();
            CMM.WriteOptionUser("option", "cleantraceclear", "10");
            UserTraces panel = new UserTraces();
            long total = -1;
            panel.ClearUserTraces += n => total = n;
            using (Ui.CrossThreadChecks())
            using (Form form = Ui.Host(panel))
            {
                Label info = Ui.Find<Label>(panel, "lblInfo");
                TreeView tree = Ui.Find<TreeView>(panel, "treeViewAdvTraces");
                Ui.Join(panel, "scanThread", true);
                DirectoryTreeNode run = Trace(tree, TraceCleaner.TraceType.RunHistory);
                Assert.Equal(new[] { "a", "b" }, run.Nodes.Cast<DirectoryTreeNode>().Select(n => n.ValueName).OrderBy(n => n));
                Assert.Equal("\"运行\"历史记录[文件数:2]", run.Text);
                DirectoryTreeNode recent = Trace(tree, TraceCleaner.TraceType.RecentDocuments);
                Assert.Equal(Path.Combine(Recent, "report.doc.lnk"), ((DirectoryTreeNode)recent.Nodes[0]).FilePath);
                Assert.Single(recent.Nodes);
                Assert.Equal("回收站[文件数:1 (大小:5 B)]", Trace(tree, TraceCleaner.TraceType.RecycleBin).Text);
                Assert.False(Trace(tree, TraceCleaner.TraceType.IEQuick).Checked);

                Ui.Find<Button>(panel, "btnClean").PerformClick();
                Ui.Join(panel, "cleanThread", true);
                Assert.Equal("清理完成，共清理 4 条痕迹", info.Text);
                Assert.Equal(14, total);
                Assert.Equal("14", CMM.ReadOptionUser("option", "cleantraceclear"));
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunMRU))
                    Assert.Equal(new[] { "MRUList" }, key.GetValueNames());
                Assert.False(File.Exists(Path.Combine(Recent, "report.doc.lnk")));
                Assert.True(File.Exists(Path.Combine(Recent, "sub", "deeper.lnk")));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(Trash, "files")));
            }
        }

        [Fact]
        public void AValueAlreadyGoneIsNotCountedAsCleaned()
        {
            MakeTraces();
            UserTraces panel = new UserTraces();
            long total = -1;
            panel.ClearUserTraces += n => total = n;
            Ui.Messages.Clear();
            using (Form form = Ui.Host(panel))
            {
                Label info = Ui.Find<Label>(panel, "lblInfo");
                Ui.Join(panel, "scanThread", true);
                // Gone through the scan's own key: Mono's registry caches a key's values per key object.
                Trace(Ui.Find<TreeView>(panel, "treeViewAdvTraces"), TraceCleaner.TraceType.RunHistory).RegistryKey.DeleteValue("a");
                Ui.Find<Button>(panel, "btnClean").PerformClick();
                Ui.Join(panel, "cleanThread", true);
                Assert.Equal("清理完成，共清理 3 条痕迹", info.Text);
                Assert.Contains(Ui.Messages, m => m.Contains("does not exist"));
            }
        }

        [Fact]
        public void EngineFindsATracesFilesAndValuesAndLeavesOthersAlone()
        {
            MakeTraces();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Applets\Regedit"))
            {
                key.SetValue("LastKey", @"HKEY_CURRENT_USER\Software");
                key.SetValue("View", 1);
            }
            TraceCleaner cleaner = new TraceCleaner();
            var values = new System.Collections.Generic.List<string>();
            var files = new System.Collections.Generic.List<string>();
            cleaner.FoundReg += (key, name, text, type) => values.Add(type + ":" + name + ":" + text);
            cleaner.FoundFile += (path, file, type) => files.Add(type + ":" + path);
            cleaner.ComputeRubbish(TraceCleaner.TraceType.RegLocation);
            Assert.Equal(new[] { @"RegLocation:LastKey:LastKey = HKEY_CURRENT_USER\Software" }, values);
            Assert.Equal(TraceCleaner.TraceType.RegLocation, cleaner.GetCurTraceType);
            cleaner.ComputeRubbish(TraceCleaner.TraceType.RunHistory);
            Assert.Equal(2, cleaner.GetFileNumCur);
            cleaner.ComputeRubbish(TraceCleaner.TraceType.RecentDocuments);
            Assert.Equal(new[] { "RecentDocuments:" + Path.Combine(Recent, "report.doc.lnk") }, files);
            Assert.Equal(3, cleaner.GetFileSizeCur);
            cleaner.ComputeRubbish(TraceCleaner.TraceType.RecycleBin);
            Assert.Equal(1, cleaner.GetFileNumCur);
            Assert.Equal(5, cleaner.GetFileSizeCur);
            Assert.Equal(5, cleaner.GetFileNumTotal);
        }
    }
}
