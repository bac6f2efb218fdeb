using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using App.Paths;
using Microsoft.Win32;
using RegScanner;
using RubCleaner;
using RubCleaner.UI;
using Xunit;

namespace Tests
{
    public class RegistryScannerTests
    {
        private static string Existing()
        {
            string file = Path.Combine(Ui.TempDir(), "here.dll");
            File.WriteAllText(file, "x");
            return file;
        }

        private static RegistryKey Root(string fullKey, out string sub)
        {
            string[] parts = fullKey.Split(new[] { '\\' }, 2);
            sub = parts[1];
            return parts[0] == "HKEY_CLASSES_ROOT" ? Registry.ClassesRoot : parts[0] == "HKEY_CURRENT_USER" ? Registry.CurrentUser : Registry.LocalMachine;
        }

        private static void Set(string fullKey, string name, object value)
        {
            string sub;
            RegistryKey root = Root(fullKey, out sub);
            using (RegistryKey key = root.CreateSubKey(sub))
                key.SetValue(name, value);
        }

        private static bool Exists(string fullKey)
        {
            string sub;
            using (RegistryKey key = Root(fullKey, out sub).OpenSubKey(sub))
                return key != null;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static void ClearBackups()
        {
            foreach (string file in Directory.GetFiles(AppPathSettings.ScannerFolder))
                File.Delete(file);
        }

        private const string BrokenClsid = @"HKEY_CLASSES_ROOT\CLSID\{AAAAAAAA-0000-0000-0000-000000000001}";
        private const string BrokenAppPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\lost.exe";
        private const string Sounds = @"HKEY_CURRENT_USER\AppEvents\Schemes\Apps\.Default";

        [Fact]
        public void PanelScansCleansWithABackupAndTheDialogRestores()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"AppEvents", false);
            Set(BrokenClsid + @"\InprocServer32", "", "/nowhere/lost.dll");
            Set(BrokenAppPath, "", "/nowhere/lost.exe");
            Set(Sounds + @"\Chord\.Current", "", "/nowhere/chord.wav");
            Set(Sounds + @"\Ding\.Current", "", Existing());
            ClearBackups();
            RegistryScanner panel = new RegistryScanner();
            long total = -1;
            panel.ClearRegistryD += n => total = n;
            using (Ui.CrossThreadChecks())
            using (Form form = Ui.Host(panel))
            {
                Label tip = Ui.Find<Label>(panel, "lblTip");
                Ui.WaitFor(() => tip.Text.StartsWith("扫描完成"));
                TreeView tree = Ui.Find<TreeView>(panel, "treeView1");
                Func<string, DirectoryTreeNode> section = name => (DirectoryTreeNode)tree.Nodes[name];
                Assert.Contains(section("ActiveX").Nodes.Cast<DirectoryTreeNode>(), n => Same(n.KeyPath, BrokenClsid));
                DirectoryTreeNode sound = section("AppEvents").Nodes.Cast<DirectoryTreeNode>().Single();
                Assert.True(Same(Sounds + @"\Chord\.Current", sound.KeyPath));
                Assert.StartsWith("系统声音 (1项)", section("AppEvents").Text);
                DirectoryTreeNode appPath = section("AppPaths").Nodes.Cast<DirectoryTreeNode>().Single(n => Same(n.KeyPath, BrokenAppPath));
                Assert.True(appPath.Checked);

                // Clean all but the app path entry.
                appPath.Checked = false;
                foreach (DirectoryTreeNode other in section("ActiveX").Nodes.Cast<DirectoryTreeNode>().Where(n => !Same(n.KeyPath, BrokenClsid)))
                    other.Checked = false;
                foreach (TreeNode other in tree.Nodes)
                    if (other.Name != "ActiveX" && other.Name != "AppEvents")
                        foreach (TreeNode child in other.Nodes)
                            child.Checked = false;
                Ui.Find<Button>(panel, "btnOpenHistory").PerformClick();
                Ui.WaitFor(() => tip.Text.StartsWith("清理完成"));
                Assert.Equal("清理完成，共清理 2 个问题，已备份", tip.Text);
                Assert.False(Exists(BrokenClsid));
                using (RegistryKey chord = Registry.CurrentUser.OpenSubKey(@"AppEvents\Schemes\Apps\.Default\Chord\.Current"))
                    Assert.Null(chord.GetValue(""));
                Assert.True(Exists(BrokenAppPath));
                Assert.True(total >= 2);
                Assert.Single(Directory.GetFiles(AppPathSettings.ScannerFolder, "*.reg"));
                Ui.WaitFor(() => !Ui.Find<SSCO.ControlAdv.LoadingCircle>(panel, "loadingCircle1").Active);
                Assert.True(Ui.Find<Label>(panel, "blpShowHistory").Enabled);
            }

            using (RegistryBackupLastForm dialog = new RegistryBackupLastForm())
            {
                dialog.Show();
                Ui.Pump(100);
                Ui.Find<Button>(dialog, "yesButton").PerformClick();
                Assert.Equal("注册表已还原", Ui.Find<Label>(dialog, "lastPrompInfoLab").Text);
                Assert.True(Ui.Find<Button>(dialog, "oKButton").Visible);
            }
            Assert.True(Exists(BrokenClsid + @"\InprocServer32"));
            using (RegistryKey chord = Registry.CurrentUser.OpenSubKey(@"AppEvents\Schemes\Apps\.Default\Chord\.Current"))
                Assert.Equal("/nowhere/chord.wav", chord.GetValue(""));
            Assert.Empty(Directory.GetFiles(AppPathSettings.ScannerFolder, "*.reg"));

            // Stopped before its first section, the scan ends with nothing found.
            RegistryScanner stopped = new RegistryScanner();
            using (Form form = Ui.Host(stopped))
            {
                Ui.Find<Button>(stopped, "btnDoScannerRegistry").PerformClick();
                Assert.True(Ui.Find<Button>(stopped, "btnScanner").Enabled);
                Assert.False(Ui.Find<Button>(stopped, "btnDoScannerRegistry").Enabled);
            }

            // Paused before its first section, one resume takes the scan on to its end.
            RegistryScanner paused = new RegistryScanner();
            using (Form form = Ui.Host(paused))
            {
                Button scan = Ui.Find<Button>(paused, "btnScanner");
                Ui.WaitFor(() => scan.Text == "暂停");
                scan.PerformClick();
                Ui.Pump(1000);
                Assert.Equal("继续", scan.Text);
                scan.PerformClick();
                Assert.Equal("暂停", scan.Text);
                Label tip = Ui.Find<Label>(paused, "lblTip");
                Ui.WaitFor(() => tip.Text.StartsWith("扫描完成"));
                Assert.Contains(Ui.Find<TreeView>(paused, "treeView1").Nodes["ActiveX"].Nodes.Cast<DirectoryTreeNode>(), n => Same(n.KeyPath, BrokenClsid));
            }
        }

        // Mono's registry gives key names in lower case, so names are compared so.
        private static List<string> Scan(Scanner.ScannerSectionType section)
        {
            List<string> found = new List<string>();
            Scanner scanner = new Scanner();
            scanner.InvalidKey += (sc, action, key, name, value, desc) => found.Add((action + " " + key + (name.Length > 0 ? " " + name : "")).ToLowerInvariant());
            scanner.Start(section, null);
            Assert.Equal(found.Count, scanner.GetItemNum);
            return found;
        }

        [Fact]
        public void EachSectionFindsTheBrokenEntryAndLeavesTheSoundOne()
        {
            string here = Existing();
            string folder = Path.GetDirectoryName(here);
            string windir = Ui.TempDir();
            Environment.SetEnvironmentVariable("windir", windir);
            Directory.CreateDirectory(Path.Combine(windir, "Fonts"));
            File.WriteAllText(Path.Combine(windir, "Fonts", "good.ttf"), "");
            const string lm = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\";
            const string data = lm + @"Installer\UserData\S-1-5-18\";
            var cases = new[]
            {
                new { Section = Scanner.ScannerSectionType.ActiveX, Bad = @"HKEY_CLASSES_ROOT\CLSID\{B0000000-0000-0000-0000-000000000001}", Good = @"HKEY_CLASSES_ROOT\CLSID\{B0000000-0000-0000-0000-000000000002}", Set = (Action<string, bool>)((k, bad) => Set(k + @"\LocalServer32", "", bad ? "\"/gone/x.exe\" /automation" : "\"" + here + "\" /automation")) },
                new { Section = Scanner.ScannerSectionType.TypeLibrary, Bad = @"HKEY_CLASSES_ROOT\TypeLib\{B0000000-0000-0000-0000-000000000003}", Good = @"HKEY_CLASSES_ROOT\TypeLib\{B0000000-0000-0000-0000-000000000004}", Set = (Action<string, bool>)((k, bad) => Set(k + @"\1.0\0\win32", "", bad ? "/gone/x.tlb" : here)) },
                new { Section = Scanner.ScannerSectionType.ApplicationSettings, Bad = @"HKEY_CURRENT_USER\Software\Vendor\GoneApp", Good = @"HKEY_CURRENT_USER\Software\Vendor\App", Set = (Action<string, bool>)((k, bad) => Set(k, "InstallDir", bad ? "/gone" : folder)) },
                new { Section = Scanner.ScannerSectionType.DeviceDrivers, Bad = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\gonedrv", Good = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\gooddrv", Set = (Action<string, bool>)((k, bad) => { Set(k, "Type", 1); Set(k, "ImagePath", bad ? @"\SystemRoot\System32\drivers\gone.sys" : here); }) },
                new { Section = Scanner.ScannerSectionType.SoftwareUpdate, Bad = lm + @"Uninstall\KB1", Good = lm + @"Uninstall\KB2", Set = (Action<string, bool>)((k, bad) => { Set(lm + @"Uninstall\Product", "DisplayName", "Product"); Set(k, "ParentKeyName", bad ? "GoneProduct" : "Product"); }) },
                new { Section = Scanner.ScannerSectionType.InstallerPatchCodes, Bad = data + @"Patches\P1", Good = data + @"Patches\P2", Set = (Action<string, bool>)((k, bad) => Set(k, "LocalPackage", bad ? "/gone/p.msp" : here)) },
                new { Section = Scanner.ScannerSectionType.Uninstall, Bad = lm + @"Uninstall\GoneApp", Good = lm + @"Uninstall\GoodApp", Set = (Action<string, bool>)((k, bad) => Set(k, "UninstallString", bad ? "/gone/uninst.exe /S" : here + " /S")) },
            };
            foreach (var c in cases)
            {
                c.Set(c.Bad, true);
                c.Set(c.Good, false);
                List<string> found = Scan(c.Section);
                Assert.Contains(("Key " + c.Bad).ToLowerInvariant(), found);
                Assert.DoesNotContain(found, f => f.Contains(c.Good.ToLowerInvariant()));
            }

            // A server registered by bare name counts as present when System32 holds it.
            Directory.CreateDirectory(Path.Combine(windir, "System32"));
            File.WriteAllText(Path.Combine(windir, "System32", "sound32.dll"), "");
            const string bare = @"HKEY_CLASSES_ROOT\CLSID\{B0000000-0000-0000-0000-00000000000";
            Set(bare + @"5}\InprocServer32", "", "sound32.dll");
            Set(bare + @"6}\InprocServer32", "", "lost32.dll");
            List<string> activeX = Scan(Scanner.ScannerSectionType.ActiveX);
            Assert.Contains(("Key " + bare + "6}").ToLowerInvariant(), activeX);
            Assert.DoesNotContain(activeX, f => f.Contains("00000000005}"));

            Set(lm + @"Uninstall\KeptApp", "UninstallString", "/gone/uninst.exe");
            Set(lm + @"Uninstall\KeptApp", "InstallLocation", folder);
            Assert.DoesNotContain(Scan(Scanner.ScannerSectionType.Uninstall), f => f.Contains("keptapp"));

            const string fonts = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
            Set(fonts, "Good (TrueType)", "good.ttf");
            Set(fonts, "Gone (TrueType)", "gone.ttf");
            Assert.Equal(new[] { ("Value " + fonts + " Gone (TrueType)").ToLowerInvariant() }, Scan(Scanner.ScannerSectionType.Fonts));

            const string help = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\Help";
            Set(help, "here.dll", folder);
            Set(help, "gone.hlp", folder);
            Assert.Equal(new[] { ("Value " + help + " gone.hlp").ToLowerInvariant() }, Scan(Scanner.ScannerSectionType.HelpFiles));

            string list = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.txt\OpenWithList";
            Set(@"HKEY_CLASSES_ROOT\Applications\edit.exe", "", "");
            Set(list, "a", "edit.exe");
            Set(list, "b", "gone.exe");
            Set(list, "MRUList", "ab");
            Assert.Equal(new[] { ("Value " + list + " b").ToLowerInvariant() }, Scan(Scanner.ScannerSectionType.Explorer));

            string comp = data + @"Components\C1";
            Set(comp, "Product1", here);
            Set(comp, "Product2", "/gone/file.dll");
            Set(comp, "Product3", "02:\\Software\\Key");
            Assert.Equal(new[] { ("Value " + comp + " Product2").ToLowerInvariant() }, Scan(Scanner.ScannerSectionType.InstallerComponentsPatches));
        }

        [Fact]
        public void BackupHoldsWhatTheCleanDeletesAndRestoresIt()
        {
            const string key = @"HKEY_CURRENT_USER\Software\RoundTrip";
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\RoundTrip", false);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\RoundTrip"))
            {
                k.SetValue("", "default \"quoted\" C:\\path");
                k.SetValue("count", 42, RegistryValueKind.DWord);
                k.SetValue("bytes", new byte[] { 1, 2, 255 }, RegistryValueKind.Binary);
                k.SetValue("list", new[] { "a", "b" }, RegistryValueKind.MultiString);
                k.SetValue("expand", "%windir%\\x", RegistryValueKind.ExpandString);
                k.CreateSubKey("child").SetValue("name", "value");
            }
            Set(@"HKEY_CURRENT_USER\Software\RoundTripValues", "gone", "a value");
            Set(@"HKEY_CURRENT_USER\Software\RoundTripValues", "stays", "b");
            BadRegistryKey keys = new BadRegistryKey();
            keys.Add(Scanner.DeleteKey, key, "", "", "");
            keys.Add(Scanner.DeleteValue, @"HKEY_CURRENT_USER\Software\RoundTripValues", "gone", "a value", "");
            string backup = Path.Combine(Ui.TempDir(), "20260101000000.reg");
            Scanner scanner = new Scanner();
            scanner.StarFixProblem(new List<BadRegistryKey> { keys }, backup);
            Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\RoundTrip"));
            using (RegistryKey values = Registry.CurrentUser.OpenSubKey(@"Software\RoundTripValues"))
                Assert.Equal(new[] { "stays" }, values.GetValueNames());
            Assert.StartsWith("Windows Registry Editor Version 5.00", File.ReadAllText(backup, Encoding.Unicode));

            Assert.True(scanner.StarRestore(backup));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Software\RoundTrip"))
            {
                Assert.Equal("default \"quoted\" C:\\path", k.GetValue(""));
                Assert.Equal(42, k.GetValue("count"));
                Assert.Equal(new byte[] { 1, 2, 255 }, k.GetValue("bytes"));
                Assert.Equal(new[] { "a", "b" }, k.GetValue("list"));
                Assert.Equal("%windir%\\x", k.GetValue("expand", null, RegistryValueOptions.DoNotExpandEnvironmentNames));
                Assert.Equal("value", k.OpenSubKey("child").GetValue("name"));
            }
            using (RegistryKey values = Registry.CurrentUser.OpenSubKey(@"Software\RoundTripValues"))
                Assert.Equal("a value", values.GetValue("gone"));
            Assert.False(scanner.StarRestore(Path.Combine(Ui.TempDir(), "missing.reg")));
        }

        [Fact]
        public void RestoreTakesTheNewestBackup()
        {
            ClearBackups();
            foreach (string id in new[] { "20250101000000", "20260301000000", "20251231000000" })
                File.WriteAllText(AppPathSettings.ScannerFolder + id + ".reg", "Windows Registry Editor Version 5.00\r\n\r\n[HKEY_CURRENT_USER\\Software\\Newest]\r\n\"from\"=\"" + id + "\"\r\n", Encoding.Unicode);
            using (RegistryBackupLastForm dialog = new RegistryBackupLastForm())
            {
                dialog.Show();
                Ui.Pump(100);
                Ui.Find<Button>(dialog, "yesButton").PerformClick();
            }
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Software\Newest"))
                Assert.Equal("20260301000000", k.GetValue("from"));
            Assert.Equal(2, Directory.GetFiles(AppPathSettings.ScannerFolder, "*.reg").Length);

            // With no backup left, the dialog says so.
            ClearBackups();
            using (RegistryBackupLastForm dialog = new RegistryBackupLastForm())
            {
                dialog.Show();
                Ui.Pump(100);
                Ui.Find<Button>(dialog, "yesButton").PerformClick();
                Assert.Equal("没有找到注册表备份", Ui.Find<Label>(dialog, "lastPrompInfoLab").Text);
            }
        }
    }
}
