using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Microsoft.Win32;
using OptimizateSys;
using Xunit;

namespace Tests
{
    public class StartupManageTests
    {
        private const string Run = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string Backup = @"Software\MiveRia\Security";

        private static ListViewAdvStartup Row(Control panel, string name)
        {
            return panel.Controls.OfType<ListViewAdvStartup>().Single(r => r.Visible && r.Controls.Find("lbName", true)[0].Text.StartsWith(name));
        }

        private static void Press(ListViewAdvStartup row)
        {
            ((Button)row.Controls.Find("btnDispose", true)[0]).PerformClick();
        }

        [Fact]
        public void PanelListsTheStartupEntriesAndARowDisablesItsShortcut()
        {
            string windir = Ui.TempDir();
            Environment.SetEnvironmentVariable("windir", windir);
            Registry.LocalMachine.DeleteSubKeyTree(Backup, false);
            Registry.LocalMachine.CreateSubKey(Run).SetValue("Updater", "\"/opt/updater.exe\" /bg");
            Registry.CurrentUser.DeleteSubKeyTree(Run, false);
            Registry.CurrentUser.CreateSubKey(Run).SetValue("Chat", "/opt/chat.exe -tray");
            Directory.CreateDirectory(StartupManageUI.StartupFolder);
            foreach (string old in Directory.GetFiles(StartupManageUI.StartupFolder))
                File.Delete(old);
            string lnk = StartupManageUI.StartupFolder + "\\MyTool.lnk";
            File.WriteAllBytes(lnk, TaskInfoManagerTests.Shortcut("/opt/mytool.exe", "/min"));
            StartupManageUI panel = new StartupManageUI();
            using (Form form = Ui.Host(panel))
            {
                Ui.WaitFor(() => panel.Controls.OfType<ListViewAdvStartup>().Count(r => r.Visible) == 3);
                Assert.Equal("共有 3 个启动项", panel.Controls.Find("labCount", true)[0].Text);
                ListViewAdvStartup tool = Row(panel, "MyTool");
                Assert.Equal("MyTool (不在注册表中)", tool.Controls.Find("lbName", true)[0].Text);
                Assert.Equal("/opt/mytool.exe", tool.Controls.Find("lbDescription", true)[0].Text);
                Assert.Equal("已启用", Row(panel, "Chat").Controls.Find("lbState", true)[0].Text);

                // The shortcut's row moves it into the backup folder and keeps its history in the backup key.
                Press(tool);
                Assert.False(File.Exists(lnk));
                string saved = Path.Combine(windir, "LogoffHistory", "MyTool.lnkMyTool");
                Assert.True(File.Exists(saved));
                using (RegistryKey backup = Registry.LocalMachine.OpenSubKey(Backup))
                {
                    string name = lnk.Replace("/", "HKEY_LOCAL_MACHINE");
                    RegistryKey history = backup.OpenSubKey(name);
                    Assert.Equal("/opt/mytool.exe\0/min", history.GetValue("CmdLine"));
                    Assert.Equal(lnk, history.GetValue("UserDefinedValue"));
                    Assert.Equal("MyTool", history.GetValue("savedpath"));
                }
                Assert.Equal("禁用", tool.Controls.Find("btnDispose", true)[0].Text);
                Assert.Equal("启用", tool.Controls.Find("lbState", true)[0].Text);
            }
        }

        [Fact]
        public void AValueAlreadyInTheBackupKeyIsNotOverwritten()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Backup, false);
            Registry.LocalMachine.CreateSubKey(Backup).SetValue("Chat", "kept");
            Registry.CurrentUser.DeleteSubKeyTree(Run, false);
            Registry.CurrentUser.CreateSubKey(Run).SetValue("Chat", "/opt/chat.exe -tray");
            Registry.LocalMachine.DeleteSubKeyTree(Run, false);
            Directory.CreateDirectory(StartupManageUI.StartupFolder);
            foreach (string old in Directory.GetFiles(StartupManageUI.StartupFolder))
                File.Delete(old);
            StartupManageUI panel = new StartupManageUI();
            Ui.Messages.Clear();
            using (Form form = Ui.Host(panel))
            {
                Ui.WaitFor(() => panel.Controls.OfType<ListViewAdvStartup>().Count(r => r.Visible) == 2);
                ListViewAdvStartup chat = panel.Controls.OfType<ListViewAdvStartup>().Single(r => r.Visible && r.Controls.Find("lbDescription", true)[0].Text == "/opt/chat.exe -tray" && r.Controls.Find("lbName", true)[0].Text == "Chat" && r.Controls.Find("btnDispose", true)[0].Text == "禁用");
                Press(chat);
                Ui.WaitFor(() => Ui.Messages.Count > 0);
                using (RegistryKey backup = Registry.LocalMachine.OpenSubKey(Backup))
                    Assert.Equal("kept", backup.GetValue("Chat"));
                Assert.Equal("恢复", chat.Controls.Find("btnDispose", true)[0].Text);
            }
        }

        [Fact]
        public void LocationNameIsCutFromAPath()
        {
            MethodInfo cut = typeof(ListViewAdvStartup).GetMethod("GetLocationNameFromApath", BindingFlags.NonPublic | BindingFlags.Instance);
            ListViewAdvStartup row = new ListViewAdvStartup();
            Assert.Equal("tool", cut.Invoke(row, new object[] { @"C:\a\tool.exe" }));
            Assert.Equal("tool", cut.Invoke(row, new object[] { @"C:\v1.2\tool" }));
            Assert.Equal("tool.exe", cut.Invoke(row, new object[] { "tool.exe" }));
            Assert.Equal(@"\tool.exe", cut.Invoke(row, new object[] { @"\tool.exe" }));
        }
    }
}
