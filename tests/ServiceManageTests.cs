using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using OptimizateSys;
using Xunit;

namespace Tests
{
    public class ServiceManageTests
    {
        private static void MakeService(string name, string imagePath, string displayName)
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\" + name, false);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\" + name))
            {
                key.SetValue("ImagePath", imagePath);
                key.SetValue("DisplayName", displayName);
                key.SetValue("Start", 3, RegistryValueKind.DWord);
            }
        }

        private static void MakeServices()
        {
            Environment.SetEnvironmentVariable("windir", "/win");
            MakeService("Spooler", "\"/win/System32/spoolsv.exe\" -k print", "Print Spooler");
            MakeService("MyAgent", "/opt/agent/agent.EXE", "My Agent");
            MakeService("NoExe", "/opt/tool/run --fast", "No exe");
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static DataRow Row(DataTable table, string column, string serviceName)
        {
            return table.Rows.Cast<DataRow>().Single(r => string.Equals(r[column].ToString(), serviceName, StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void PanelListsCountsAndLevelsTheServicesUntilTheHiddenColumnNamesStopIt()
        {
            MakeServices();
            Ui.Errors.Clear();
            ServiceManageUI panel = new ServiceManageUI();
            using (Form form = Ui.Host(panel))
            {
                Label count = Ui.Find<Label>(panel, "btn_ljk");
                Ui.WaitFor(() => Ui.Errors.Count > 0);
                DataTable table = Field<DataTable>(panel, "dt");
                Assert.True(count.Visible);
                Assert.Equal("共有 " + table.Rows.Count + " 项服务", count.Text);

                DataRow spooler = Row(table, "ServieceName", "Spooler");
                Assert.Equal("/win/System32/spoolsv.exe", spooler["Ext"]);
                Assert.Equal("spoolsv", spooler["Name"]);
                Assert.Equal("Print Spooler", spooler["Stable"]);
                Assert.Equal("Stopped", spooler["State"]);
                Assert.Equal("中", spooler["Level"]);
                Assert.Equal("/opt/agent/agent.EXE", Row(table, "ServieceName", "MyAgent")["Ext"]);
                Assert.Equal("低", Row(table, "ServieceName", "MyAgent")["Level"]);
                DataRow noExe = Row(table, "ServieceName", "NoExe");
                Assert.Equal("/win\\System32\\svchost.exe", noExe["Ext"]);
                Assert.Equal("高", noExe["Level"]);

                DataView view = Field<DataView>(panel, "dv");
                Assert.Equal("Name", view.Sort);
                // Showing the first row stops where the row control reads its hidden column names.
                Assert.IsType<ArgumentException>(Ui.Errors[0]);
                Assert.Contains("SetServiceInfo", Ui.Errors[0].StackTrace);

                // A refresh builds the table again and wires the rows no second time. (Its timer
                // does not tick again here: Mono keeps a timer whose tick threw, as the first load's
                // did at the hidden column names, from firing.)
                Ui.Find<Button>(panel, "btnRefrsh").PerformClick();
                Assert.NotSame(table, Field<DataTable>(panel, "dt"));
                Delegate selected = Field<Delegate>(Ui.Find<ListViewAdvServiceA>(panel, "list1"), "SelectedItem");
                Assert.Single(selected.GetInvocationList());
            }
        }

        [Fact]
        public void PanelLeavesOutAServiceWithoutAKeyAndADriver()
        {
            MakeServices();
            MakeService("Beep", @"\SystemRoot\System32\drivers\beep.sys", "Beep");
            using (RegistryKey driver = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Beep", true))
                driver.SetValue("Type", 1, RegistryValueKind.DWord);
            Ui.Errors.Clear();
            ServiceManageUI panel = new ServiceManageUI();
            using (Form form = Ui.Host(panel))
            {
                Ui.WaitFor(() => Ui.Errors.Count > 0);
                DataTable table = Field<DataTable>(panel, "dt");
                Assert.DoesNotContain(table.Rows.Cast<DataRow>(), r => string.Equals(r["ServieceName"].ToString(), "Beep", StringComparison.OrdinalIgnoreCase));
                Assert.Equal("共有 " + table.Rows.Count + " 项服务", Ui.Find<Label>(panel, "btn_ljk").Text);
                MethodInfo readKey = typeof(ServiceManageUI).GetMethod("ReadKey", BindingFlags.NonPublic | BindingFlags.Instance);
                object[] args = { "NotInstalled", null, null, null };
                Assert.False((bool)readKey.Invoke(panel, args));
                args[0] = "MYAGENT";
                Assert.True((bool)readKey.Invoke(panel, args));
                Assert.Equal("/opt/agent/agent.EXE", args[1]);
                Assert.Equal("My Agent", args[3]);
            }
        }

        [Fact]
        public void DialogRowWritesTheChosenStartType()
        {
            MakeServices();
            ListViewAdvService row = new ListViewAdvService();
            using (Form form = Ui.Host(row))
            {
                // The row as the control reads it, under the column names it is given.
                DataTable table = new DataTable();
                table.Columns.Add("职職6Q");
                table.Columns.Add("g職职6Q");
                table.Rows.Add("Spooler", "Manual");
                typeof(ListViewAdvService).GetField("rowView", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(row, table.DefaultView[0]);
                ContextMenuStrip menu = Field<ContextMenuStrip>(row, "contextMenuStartType");
                foreach (var choice in new[] { new { Item = "menuItemAuto", Start = 2 }, new { Item = "menuItemManual", Start = 3 }, new { Item = "menuItemDisabled", Start = 4 } })
                {
                    ToolStripMenuItem item = Field<ToolStripMenuItem>(row, choice.Item);
                    typeof(ListViewAdvService).GetMethod("contextMenuStartType_ItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(row, new object[] { menu, new ToolStripItemClickedEventArgs(item) });
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Spooler"))
                        Assert.Equal(choice.Start, key.GetValue("Start"));
                }
            }
        }

        [Fact]
        public void DialogListsCountsAndTranslatesTheServices()
        {
            MakeServices();
            Ui.Errors.Clear();
            using (ServiceManageForm dialog = new ServiceManageForm())
            {
                dialog.Show();
                Label count = Ui.Find<Label>(dialog, "laState");
                Ui.WaitFor(() => Ui.Errors.Count > 0);
                DataTable table = Field<DataTable>(dialog, "m_dtSource");
                Assert.True(count.Visible);
                Assert.Equal("已扫描 " + table.Rows.Count + " 项服务", count.Text);
                DataRow spooler = Row(table, "ServiceName", "Spooler");
                Assert.Equal("打印后台处理程序", spooler["IsSystem"]);
                Assert.Equal("spoolsv", spooler["ProcessName"]);
                Assert.Equal("Print Spooler", spooler["Description"]);
                Assert.Equal("未汉化!", Row(table, "ServiceName", "MyAgent")["IsSystem"]);
                Assert.Equal("/win\\System32\\\\drivers\\", Row(table, "ServiceName", "NoExe")["FilePath"]);
                // Showing the first row stops where the row control reads its garbled column names.
                Assert.IsType<ArgumentException>(Ui.Errors[0]);
                Assert.Contains("ShowRow", Ui.Errors[0].StackTrace);
            }
        }
    }
}
