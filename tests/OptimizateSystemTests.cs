using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using OptimizateSys.UI;
using SSCO.Core.UICore;
using Xunit;

namespace Tests
{
    public class OptimizateSystemTests
    {
        private static void MakeService(string name, int start)
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\" + name, false);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\" + name))
            {
                key.SetValue("ImagePath", @"C:\Windows\system32\" + name + ".exe");
                key.SetValue("Start", start, RegistryValueKind.DWord);
            }
        }

        private static object Value(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path))
                return key == null ? null : key.GetValue(name);
        }

        [Fact]
        public void PanelOptimizesTheTickedRowsAndCancelsThem()
        {
            MakeService("Fax", 3);
            Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop").SetValue("MenuShowDelay", "400");
            OptimizateSystemUI panel = new OptimizateSystemUI();
            using (Form form = Ui.Host(panel))
            {
                ListView list = Ui.Find<ListView>(panel, "panOptimize");
                Ui.WaitFor(() => list.Items.Count > 30 && list.Items.Cast<ListViewItem>().All(i => i.SubItems.Count == 2));
                ListViewItem fax = list.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "FaxService");
                ListViewItem menu = list.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "PopupMenusDelay");
                Assert.Equal("表示需要优化", fax.SubItems[1].Text);

                Ui.Click(Ui.Find<Label>(panel, "labelCancelAll"));
                Assert.Empty(list.CheckedItems);
                fax.Checked = true;
                menu.Checked = true;
                Ui.Find<Button>(panel, "buttonOpe").PerformClick();
                Ui.WaitFor(() => fax.SubItems.Count == 2 && menu.SubItems.Count == 2);
                Assert.Equal("优化成功", fax.SubItems[1].Text);
                Assert.Equal("优化成功", menu.SubItems[1].Text);
                Assert.Equal(4, Value(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\Fax", "Start"));
                Assert.Equal("0", Value(Registry.CurrentUser, @"Control Panel\Desktop", "MenuShowDelay"));

                // One run at a time: cancel is offered again once the optimizing has ended.
                Ui.WaitFor(() => Ui.Find<Button>(panel, "buttonCancelOpe").Enabled);
                Ui.Find<Button>(panel, "buttonCancelOpe").PerformClick();
                Ui.WaitFor(() => fax.SubItems.Count == 2 && menu.SubItems.Count == 2);
                Assert.Equal("已取消优化", fax.SubItems[1].Text);
                Assert.Equal(3, Value(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\Fax", "Start"));
                Assert.Equal("400", Value(Registry.CurrentUser, @"Control Panel\Desktop", "MenuShowDelay"));
                Ui.WaitFor(() => Ui.Find<Button>(panel, "buttonOpe").Enabled);
            }
        }

        [Fact]
        public void ServiceRowNeedsTheServiceKeyAndRestoresThePreviousStartType()
        {
            SysOptimizate tweaks = new SysOptimizate();
            Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\UPS", false);
            Assert.False(tweaks.Loaded_UninterruptiblePowerService());
            Assert.False(tweaks.UninterruptiblePowerService(false));
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\UPS"));

            MakeService("UPS", 2);
            System.ServiceProcess.ServiceController ups = new System.ServiceProcess.ServiceController("UPS");
            Assert.True(tweaks.UninterruptiblePowerService(false));
            Assert.True(tweaks.Loaded_UninterruptiblePowerService());
            Assert.Equal(System.ServiceProcess.ServiceControllerStatus.Stopped, ups.Status);
            Assert.True(tweaks.UninterruptiblePowerService(false));
            Assert.True(tweaks.UninterruptiblePowerService(true));
            Assert.Equal(2, Value(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\UPS", "Start"));
            Assert.False(tweaks.Loaded_UninterruptiblePowerService());
        }

        [Fact]
        public void FolderRowDeletesTheJunkAndReportsTheFolderEmpty()
        {
            string windir = Ui.TempDir();
            System.Environment.SetEnvironmentVariable("windir", windir);
            string prefetch = Path.Combine(windir, "Prefetch");
            Directory.CreateDirectory(Path.Combine(prefetch, "sub"));
            File.WriteAllText(Path.Combine(prefetch, "a.pf"), "x");
            File.WriteAllText(Path.Combine(prefetch, "sub", "b.pf"), "x");
            SysOptimizate tweaks = new SysOptimizate();
            Assert.False(tweaks.Loaded_PrefetchDir());
            Assert.True(tweaks.PrefetchDir(false));
            Assert.Empty(Directory.GetFiles(prefetch, "*", SearchOption.AllDirectories));
            Assert.True(tweaks.Loaded_PrefetchDir());
        }

        [Fact]
        public void RegistryRowAppliesUndoesAndReportsItsValue()
        {
            const string path = @"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management\PrefetchParameters";
            SysOptimizate tweaks = new SysOptimizate();
            Registry.LocalMachine.DeleteSubKeyTree(path, false);
            Assert.False(tweaks.Loaded_DisablePageFile());
            Assert.True(tweaks.DisablePageFile(false));
            Assert.Equal(0, Value(Registry.LocalMachine, path, "EnablePrefetcher"));
            Assert.True(tweaks.Loaded_DisablePageFile());
            Assert.True(tweaks.DisablePageFile(true));
            Assert.Equal(3, Value(Registry.LocalMachine, path, "EnablePrefetcher"));
            Assert.False(tweaks.Loaded_DisablePageFile());

            // A value Windows doesn't have by default is removed again.
            Assert.True(tweaks.SafeWsusWindow(false));
            Assert.True(tweaks.Loaded_SafeWsusWindow());
            Assert.True(tweaks.SafeWsusWindow(true));
            Assert.Null(Value(Registry.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU", "NoAutoRebootWithLoggedOnUsers"));
        }
    }
}
