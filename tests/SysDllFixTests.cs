using System;
using System.IO;
using System.Windows.Forms;
using OptimizateSys.UI;
using Xunit;

namespace Tests
{
    public class SysDllFixTests
    {
        [Fact]
        public void ListsTheSystemDllsAndRegistersEachAgainOrFinishesWithNone()
        {
            string windir = Ui.TempDir();
            Directory.CreateDirectory(Path.Combine(windir, "System32"));
            File.WriteAllText(Path.Combine(windir, "System32", "one.dll"), "MZ");
            File.WriteAllText(Path.Combine(windir, "System32", "two.dll"), "MZ");
            File.WriteAllText(Path.Combine(windir, "System32", "notes.txt"), "");
            string bin = Ui.TempDir();
            string log = Path.Combine(bin, "calls.log");
            File.WriteAllText(Path.Combine(bin, "regsvr32"), "#!/bin/sh\necho \"$@\" >> " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "regsvr32")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("windir", windir);
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                SysDllFixUI panel = new SysDllFixUI();
                using (Form form = Ui.Host(panel))
                {
                    TreeView tree = Ui.Find<TreeView>(panel, "treeViewDlls");
                    Assert.Equal(2, tree.Nodes.Count);
                    Assert.Contains("one.dll", tree.Nodes[0].Text + tree.Nodes[1].Text);

                    Button fix = Ui.Find<Button>(panel, "buttonFix");
                    Label status = Ui.Find<Label>(panel, "labelStatus");
                    fix.PerformClick();
                    Assert.Equal("正在修复系统DLL，请稍候...", status.Text);
                    Assert.False(fix.Enabled);
                    Ui.WaitFor(() => fix.Enabled);
                    Assert.Equal("系统DLL修复完成", status.Text);
                    string[] calls = File.ReadAllLines(log);
                    Assert.Equal(2, calls.Length);
                    Assert.StartsWith("/s ", calls[0]);
                    Assert.Contains("one.dll", string.Join(" ", calls));
                    Assert.Contains("two.dll", string.Join(" ", calls));
                }

                // With no DLL in System32 there is nothing to register: the run still finishes.
                Directory.Delete(Path.Combine(windir, "System32"), true);
                Directory.CreateDirectory(Path.Combine(windir, "System32"));
                File.Delete(log);
                SysDllFixUI empty = new SysDllFixUI();
                using (Form form = Ui.Host(empty))
                {
                    Assert.Empty(Ui.Find<TreeView>(empty, "treeViewDlls").Nodes);
                    Button fix = Ui.Find<Button>(empty, "buttonFix");
                    fix.PerformClick();
                    Ui.Join(empty, "fixThread", true);
                    Assert.True(fix.Enabled);
                    Assert.Equal("系统DLL修复完成", Ui.Find<Label>(empty, "labelStatus").Text);
                    Assert.False(File.Exists(log));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
