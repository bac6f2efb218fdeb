using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RubCleaner;
using Common;
using RubCleaner.UI;
using SSCO.Core;
using Xunit;

namespace Tests
{
    public class JunkCleanTests
    {
        private static string MakeFile(string path, int size)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        [Fact]
        public void PanelScansTheTickedCategoriesAndCleansWhatItFound()
        {
            string windir = Ui.TempDir();
            RubbishCleaner baseline = new RubbishCleaner();
            baseline.ComputeRubbish(RubbishCleaner.RubType.TempFiles);
            string temp = Path.Combine(Path.GetTempPath(), "junk" + Guid.NewGuid().ToString("N"));
            string[] junk = { MakeFile(Path.Combine(temp, "a.tmp"), 1000), MakeFile(Path.Combine(temp, "sub", "b.dat"), 2000), MakeFile(Path.Combine(temp, "c.txt"), 3000), MakeFile(Path.Combine(windir, "setup.log"), 500) };
            string kept = MakeFile(Path.Combine(windir, "notes.txt"), 10);
            Environment.SetEnvironmentVariable("windir", windir);
            CMM.WriteOptionUser("", "", 1000);
            {
                JunkClean panel = new JunkClean();
                long reported = -1;
                panel.ClearRubbish += total => reported = total;
                using (Form form = Ui.Host(panel))
                {
                    TreeView tree = Ui.Find<TreeView>(panel, "tvRubbish");
                    List<DirectoryTreeNode> nodes = tree.Nodes.Cast<DirectoryTreeNode>().ToList();
                    DirectoryTreeNode tempNode = nodes.Single(n => n.RubbishType == RubbishCleaner.RubType.TempFiles);
                    DirectoryTreeNode logNode = nodes.Single(n => n.RubbishType == RubbishCleaner.RubType.SystemLog);
                    Assert.False(nodes.Single(n => n.RubbishType == RubbishCleaner.RubType.RecentFiles).Checked);
                    Button clean = Ui.Find<Button>(panel, "btnScan");
                    Ui.Join(panel, "scanThread");
                    Assert.True(clean.Enabled);
                    Assert.Equal(baseline.GetFileNumCur + 3, tempNode.FileNum);
                    Assert.Equal(baseline.GetFileSizeCur + 6000, tempNode.FileSize);
                    Assert.Equal(tempNode.FileNum + CMM.ConvertFileSizeToString(tempNode.FileSize), tempNode.Text);
                    long found = nodes.Where(n => n.Checked).Sum(n => n.FileSize);
                    Assert.Equal(500, logNode.FileSize);

                    clean.PerformClick();
                    Ui.Join(panel, "cleanThread");
                    Assert.All(junk, f => Assert.False(File.Exists(f)));
                    Assert.True(File.Exists(kept));
                    Assert.Equal(1000 + found, reported);
                    Assert.Equal((1000 + found).ToString(), CMM.ReadOptionUser("", ""));
                    Assert.Equal(0, tempNode.FileNum);

                    // A scan of the recycle bin alone ends at once, and still in the finished state.
                    string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local", "share", "Trash");
                    MakeFile(Path.Combine(trash, "files", "old.txt"), 100);
                    MakeFile(Path.Combine(trash, "files", "older.txt"), 100);
                    nodes.ForEach(n => n.Checked = n.RubbishType == RubbishCleaner.RubType.RecycleBin);
                    for (int i = 0; i < 5; i++)
                    {
                        Ui.Find<Button>(panel, "btnClean").PerformClick();
                        Ui.Join(panel, "scanThread");
                        Assert.Equal("ScanFinished", panel.GetType().GetField("state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel).ToString());
                        Assert.True(clean.Enabled);
                    }
                    clean.PerformClick();
                    Ui.Join(panel, "cleanThread");
                    Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(trash, "files")));
                }
            }
        }

        [Fact]
        public void EachCategoryCountsOnlyItsFoldersAndPatterns()
        {
            string windir = Ui.TempDir();
            Environment.SetEnvironmentVariable("windir", windir);
            string roaming = CMM.GetUserApplicationDataPath;
            string local = CMM.GetUserLocalApplicationDataPath;
            foreach (string folder in new[] { Path.Combine(roaming, "Microsoft", "Windows", "Recent"), Path.Combine(local, "Microsoft", "Windows", "Explorer") })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            MakeFile(Path.Combine(windir, "a.log"), 10);
            MakeFile(Path.Combine(windir, "a.txt"), 10);
            MakeFile(Path.Combine(windir, "Logs", "deep", "b.log"), 20);
            MakeFile(Path.Combine(windir, "System32", "x.log"), 40);
            MakeFile(Path.Combine(windir, "SoftwareDistribution", "Download", "kb1", "u.cab"), 30);
            MakeFile(Path.Combine(roaming, "Microsoft", "Windows", "Recent", "doc.lnk"), 5);
            MakeFile(Path.Combine(roaming, "Microsoft", "Windows", "Recent", "doc.txt"), 5);
            MakeFile(Path.Combine(local, "Microsoft", "Windows", "Explorer", "thumbcache_32.db"), 7);
            MakeFile(Path.Combine(local, "Microsoft", "Windows", "Explorer", "iconcache.db"), 7);

            RubbishCleaner cleaner = new RubbishCleaner();
            cleaner.ComputeRubbish(RubbishCleaner.RubType.SystemLog);
            Assert.Equal(2, cleaner.GetFileNumCur);
            Assert.Equal(30, cleaner.GetFileSizeCur);
            cleaner.ComputeRubbish(RubbishCleaner.RubType.UpdateCache);
            Assert.Equal(1, cleaner.GetFileNumCur);
            cleaner.ComputeRubbish(RubbishCleaner.RubType.RecentFiles);
            Assert.Equal(1, cleaner.GetFileNumCur);
            Assert.Equal(5, cleaner.GetFileSizeCur);
            cleaner.ComputeRubbish(RubbishCleaner.RubType.Thumbnails);
            Assert.Equal(1, cleaner.GetFileNumCur);
            Assert.Equal(5, cleaner.GetFileNumTotal);
            Assert.Equal(72, cleaner.GetFileSizeTotal);
        }

        [Fact]
        public void AFileThatCannotBeDeletedStaysAndIsNotCountedAsCleaned()
        {
            string windir = Ui.TempDir();
            Environment.SetEnvironmentVariable("windir", windir);
            string gone = MakeFile(Path.Combine(windir, "one.log"), 10);
            string stuck = MakeFile(Path.Combine(windir, "two.log"), 10);
            RubbishCleaner cleaner = new RubbishCleaner();
            cleaner.ComputeRubbish(RubbishCleaner.RubType.SystemLog);
            Assert.Equal(2, cleaner.GetFileNumCur);
            // The file is replaced by a folder of that name, which a file delete can't remove.
            File.Delete(stuck);
            Directory.CreateDirectory(stuck);
            int deleted = 0;
            cleaner.DeleteFileSuccess += type => deleted++;
            cleaner.DeleteRubbish(RubbishCleaner.RubType.SystemLog);
            Assert.Equal(1, deleted);
            Assert.False(File.Exists(gone));
            Assert.True(Directory.Exists(stuck));
        }

        [Fact]
        public void RecycleBinIsCountedAndEmptied()
        {
            string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local", "share", "Trash");
            MakeFile(Path.Combine(trash, "files", "old.txt"), 100);
            MakeFile(Path.Combine(trash, "files", "dir", "inner.txt"), 50);
            MakeFile(Path.Combine(trash, "info", "old.txt.trashinfo"), 10);
            RubbishCleaner cleaner = new RubbishCleaner();
            cleaner.ComputeRubbish(RubbishCleaner.RubType.RecycleBin);
            Assert.Equal(2, cleaner.GetFileNumCur);
            Assert.Equal(150, cleaner.GetFileSizeCur);
            cleaner.DeleteRubbish(RubbishCleaner.RubType.RecycleBin);
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(trash, "files")));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(trash, "info")));
        }
    }
}
