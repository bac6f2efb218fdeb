using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Paths;
using RubCleaner;
using Xunit;

namespace Tests
{
    public class DuplicateFinderTests
    {
        private static string Write(string folder, string name, string content)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private const string A = "same content of the first kind";
        private const string B = "other content, second kind!!!";

        /// <summary>Three copies of A, two of B, a unique file and a copy in a skipped folder.</summary>
        private static string[] MakeFolders(out string root)
        {
            root = Ui.TempDir();
            Write(Path.Combine(root, "a"), "x1.txt", A);
            Write(Path.Combine(root, "a"), "y1.txt", B);
            Write(Path.Combine(root, "a"), "u.txt", "unique");
            Write(Path.Combine(root, "a"), "x1.bin", A);
            Write(Path.Combine(root, "b"), "x2.txt", A);
            Write(Path.Combine(root, "b"), "y2.txt", B);
            Write(Path.Combine(root, "c"), "x3.txt", A);
            Write(Path.Combine(root, "a", "skip"), "x4.txt", A);
            return new[] { Path.Combine(root, "a"), Path.Combine(root, "b"), Path.Combine(root, "c"), Path.Combine(root, "a", "skip") };
        }

        /// <summary>Chooses an entry of the scan window's file menu, as a click on it does.</summary>
        private static void Choose(FDScanFileForm form, string item)
        {
            ContextMenuStrip menu = Field<ContextMenuStrip>(form, "lvmnu");
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[item]) });
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static FDScanFileForm Scan(params string[] folders)
        {
            FDScanFileForm form = new FDScanFileForm(string.Join("|", folders.Take(3)) + (folders.Length > 3 ? "|!" + folders[3] : ""), "*.TXT");
            form.Show();
            Label status = Field<Label>(form, "labMain");
            Ui.WaitFor(() => status.Text != null && status.Text.StartsWith("扫描完成"));
            return form;
        }

        [Fact]
        public void ScanWindowGroupsTheCopiesAndDeletesOrMovesTheTickedOnes()
        {
            string root;
            string[] folders = MakeFolders(out root);
            using (Ui.CrossThreadChecks())
            using (FDScanFileForm form = Scan(folders))
            {
                ListView results = Field<ListView>(form, "lv_Results");
                Assert.Equal("扫描完成：共 6 个文件，3 个重复副本，共 " + Common.ByteFormatter.ToString(2 * A.Length + B.Length), Field<Label>(form, "labMain").Text);
                Assert.Equal(5, results.Items.Count);
                Assert.Equal(2, results.Groups.Count);
                ListViewItem[] items = results.Items.Cast<ListViewItem>().ToArray();
                Assert.Equal(new[] { "x1.txt", "x2.txt", "x3.txt" }, items.Where(i => i.Group.Items.Count == 3).Select(i => i.Text).OrderBy(t => t));
                // Every copy after the first of its group is ticked.
                Assert.Equal(new[] { false, true, true }, items.Where(i => i.Group.Items.Count == 3).Select(i => i.Checked));
                Assert.Equal(new[] { false, true }, items.Where(i => i.Group.Items.Count == 2).Select(i => i.Checked));
                ListViewItem firstA = items.First(i => i.Group.Items.Count == 3);
                ListViewItem[] tickedA = items.Where(i => i.Group.Items.Count == 3 && i.Checked).ToArray();
                string[] deleted = tickedA.Select(i => Path.Combine(i.SubItems[4].Text, i.Text)).ToArray();

                // Delete the ticked copies of A, then move the one of B.
                foreach (ListViewItem item in items.Where(i => i.Group.Items.Count == 2))
                    item.Checked = false;
                Choose(form, "tsmRemoveSelect");
                Assert.All(deleted, f => Assert.False(File.Exists(f)));
                Assert.True(File.Exists(Path.Combine(firstA.SubItems[4].Text, firstA.Text)));
                Assert.Empty(results.CheckedItems);

                ListViewItem copyB = items.Where(i => i.Group.Items.Count == 2).Last();
                copyB.Checked = true;
                string moved = Path.Combine(AppPathSettings.ProductDataPath, copyB.Text);
                File.Delete(moved);
                Choose(form, "TSMIMoveSelect");
                Assert.True(File.Exists(moved));
                Assert.False(File.Exists(Path.Combine(copyB.SubItems[4].Text, copyB.Text)));
                Assert.Equal(B, File.ReadAllText(moved));

                Ui.Click(Field<Label>(form, "labSelectNone"));
                Assert.Empty(results.CheckedItems);
            }
        }

        [Fact]
        public void LargeFilesDifferingLateAreNoCopiesAndSameNamedCopiesMoveApart()
        {
            string root = Ui.TempDir();
            byte[] big = new byte[8 * 1024 * 1024];
            File.WriteAllBytes(Path.Combine(root, "big1.txt"), big);
            big[big.Length - 1] = 1;
            File.WriteAllBytes(Path.Combine(root, "big2.txt"), big);
            string[] folders = { Path.Combine(root, "a"), Path.Combine(root, "b"), Path.Combine(root, "c") };
            foreach (string folder in folders)
                Write(folder, "same.txt", A);
            foreach (string moved in Directory.GetFiles(AppPathSettings.ProductDataPath, "same*"))
                File.Delete(moved);
            using (FDScanFileForm form = Scan(root))
            {
                ListView results = Field<ListView>(form, "lv_Results");
                Assert.Equal(new[] { "same.txt", "same.txt", "same.txt" }, results.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The two ticked copies share a name; both are moved, the second under a number.
                Choose(form, "TSMIMoveSelect");
                Assert.Empty(results.CheckedItems);
                Assert.Equal(new[] { "same (2).txt", "same.txt" }, Directory.GetFiles(AppPathSettings.ProductDataPath, "same*").Select(Path.GetFileName).OrderBy(n => n));
                Assert.Single(folders, f => File.Exists(Path.Combine(f, "same.txt")));
            }
        }

        [Fact]
        public void PanelAddsAndRemovesPathsAndExpandsTheFolderTree()
        {
            string root;
            MakeFolders(out root);
            Environment.SetEnvironmentVariable("SHELL_NAMESPACE_ROOT", root);
            FDFileDifferFounder panel = new FDFileDifferFounder();
            Ui.DialogHandler = dialog =>
            {
                FDAddPathForm add = dialog as FDAddPathForm;
                if (add == null)
                    return false;
                add.Controls.Find("textBoxPath", true)[0].Text = Path.Combine(root, "b");
                ((CheckBox)add.Controls.Find("checkBoxSkip", true)[0]).Checked = true;
                ((Button)add.Controls.Find("buttonOK", true)[0]).PerformClick();
                return true;
            };
            try
            {
                using (Form form = Ui.Host(panel))
                {
                    DirectoryTreeView tree = Field<DirectoryTreeView>(panel, "treeViewFolders");
                    Ui.WaitFor(() => tree.Nodes.Count == 1);
                    ListView paths = Field<ListView>(panel, "listViewPaths");
                    Assert.True(paths.Visible);

                    Field<ToolStripMenuItem>(panel, "menuItemAdd").PerformClick();
                    Ui.WaitFor(() => paths.Items.Count == 1);
                    Assert.Equal(Path.Combine(root, "b"), paths.Items[0].Text);
                    Assert.Equal(0, paths.Items[0].Tag);
                    paths.Items[0].Selected = true;
                    Field<ToolStripMenuItem>(panel, "menuItemRemove").PerformClick();
                    Assert.Empty(paths.Items);

                    Field<CheckBox>(panel, "checkBoxUseTree").Checked = true;
                    Assert.True(tree.Visible);
                    Assert.False(paths.Visible);
                    TreeNode desktop = tree.Nodes[0];
                    Assert.Equal(new[] { "a", "b", "c" }, desktop.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    TreeNode a = desktop.Nodes[0];
                    Assert.Single(a.Nodes);
                    a.Expand();
                    Assert.Equal(new[] { "skip" }, a.Nodes.Cast<TreeNode>().Select(n => n.Text));

                    a.Nodes[0].Checked = true;
                    Assert.True(a.Checked);
                    Assert.True(desktop.Checked);
                    Assert.Equal(2, desktop.StateImageIndex);
                    a.Checked = true;
                    Assert.Equal(-1, a.StateImageIndex);
                    // A partly checked folder is checked: a click clears it, the next checks all below it.
                    desktop.Checked = false;
                    Assert.False(a.Nodes[0].Checked);
                    desktop.Checked = true;
                    Assert.True(desktop.Nodes.Cast<TreeNode>().All(n => n.Checked));
                    Assert.True(a.Nodes[0].Checked);
                }
            }
            finally
            {
                Ui.DialogHandler = null;
            }
        }

        [Fact]
        public void CrawlerSkipsFoldersAndTakesOnlyMatchingFilesWithinTheSizeRange()
        {
            string root;
            string[] folders = MakeFolders(out root);
            DirectoryCrawler crawler = new DirectoryCrawler(folders[0] + "|" + folders[1] + "|!" + folders[3], "*.txt;*.BIN");
            int entered = 0;
            crawler.FolderChaged += (s, e) => entered++;
            crawler.DeleteToFolder = folders[2];
            crawler.Crawl(0, long.MaxValue);
            Assert.Equal(folders[0], crawler.PathOne);
            Assert.Equal(new[] { "u.txt", "x1.bin", "x1.txt", "x2.txt", "y1.txt", "y2.txt" }, crawler.FileInfos.Select(f => f.Name).OrderBy(n => n));
            Assert.Equal(6, crawler.FilesFound);
            Assert.Equal(2, entered);

            crawler = new DirectoryCrawler(root, "");
            crawler.Crawl(7, A.Length);
            Assert.Equal(7, crawler.FilesFound);
            Assert.DoesNotContain(crawler.FileInfos, f => f.Name == "u.txt");
        }

        [Fact]
        public void HashCoversOnlyTheFirstPartAndTheComparerKeepsCopiesTogether()
        {
            string folder = Ui.TempDir();
            string one = Write(folder, "one", "same start, then one");
            string two = Write(folder, "two", "same start, then two");
            Assert.Equal(RubCleaner.MD5.MD5HashFile(one, 10), RubCleaner.MD5.MD5HashFile(two, 10));
            Assert.NotEqual(RubCleaner.MD5.MD5HashFile(one, 100), RubCleaner.MD5.MD5HashFile(two, 100));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", RubCleaner.MD5.MD5HashFile(one, 0));

            FileListComparer comparer = new FileListComparer("/start");
            var rows = new System.Collections.Generic.List<string[]>
            {
                new[] { "b", "", "", "h2", "/other", "1" },
                new[] { "a", "", "", "h1", "/other", "1" },
                new[] { "c", "", "", "h2", "/start/x", "1" },
                new[] { "a", "", "", "h2", "/other", "1" },
            };
            rows.Sort(comparer.FileNameComparer);
            Assert.Equal(new[] { "h1 /other a", "h2 /start/x c", "h2 /other a", "h2 /other b" }, rows.Select(r => r[3] + " " + r[4] + " " + r[0]));
        }
    }
}
