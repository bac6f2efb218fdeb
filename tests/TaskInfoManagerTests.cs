using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Common;
using OptimizateSys;
using Xunit;

namespace Tests
{
    public class TaskInfoManagerTests
    {
        [Fact]
        public void PanelBuildsItsTableAndReportsWhereTheHiddenTaskFolderStopsIt()
        {
            string windir = Ui.TempDir();
            Directory.CreateDirectory(Path.Combine(windir, "System32", "Tasks"));
            File.WriteAllText(Path.Combine(windir, "System32", "Tasks", "Backup"), "<Task xmlns=\"http://schemas.microsoft.com/windows/2004/02/mit/task\"><Settings><Enabled>false</Enabled></Settings></Task>");
            Environment.SetEnvironmentVariable("windir", windir);
            Ui.Messages.Clear();
            TaskInfoManagerUI panel = new TaskInfoManagerUI();
            using (Form form = Ui.Host(panel))
            {
                Ui.WaitFor(() => Ui.Messages.Exists(m => m.Contains("cannot find the file")));
                DataTable table = (DataTable)typeof(TaskInfoManagerUI).GetField("taskTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                Assert.Equal(5, table.Columns.Count);
                Assert.Equal(typeof(System.Drawing.Image), table.Columns[0].DataType);
                Assert.Equal(0, table.Rows.Count);
                Assert.False(((Label)typeof(TaskInfoManagerUI).GetField("summaryLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel)).Visible);

                // When the last row is deleted, the slot that showed it is hidden.
                table.Rows.Add(null, "", "", "Backup", "type");
                Control slot = (Control)typeof(TaskInfoManagerUI).GetField("taskItem1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                slot.Visible = true;
                table.Rows[0].Delete();
                Assert.False(slot.Visible);
            }
        }

        [Fact]
        public void TaskRowShowsItsTaskByColumnPosition()
        {
            DataTable table = new DataTable();
            table.Columns.Add("a", typeof(System.Drawing.Image));
            for (int i = 1; i < 5; i++)
                table.Columns.Add("c" + i, typeof(string));
            table.Rows.Add(null, "", "", "Backup", "type");
            ListViewAdvTaskInfo row = new ListViewAdvTaskInfo();
            using (Form form = Ui.Host(row))
            {
                System.Drawing.Bitmap icon = new System.Drawing.Bitmap(2, 2);
                row.LoadItem(table.DefaultView[0], icon);
                Control[] labels = Array.FindAll(new Control[] { row.Controls[1], row.Controls[2] }, c => c is Label);
                Assert.Equal("Backup", labels[0].Text);
                Assert.Equal("type", labels[1].Text);
                Assert.Same(icon, ((PictureBox)row.Controls[0]).Image);
                Assert.False(row.Controls[3].Visible);
            }
        }

        /// <summary>A shortcut as Windows writes it: header, link info with a local path, unicode arguments.</summary>
        internal static byte[] Shortcut(string target, string arguments)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(0x4C);
            w.Write(new byte[16]);
            w.Write(0x2 | 0x20 | 0x80);
            w.Write(new byte[0x4C - 0x18]);
            byte[] path = Encoding.Default.GetBytes(target + "\0");
            w.Write(0x1C + path.Length + 1);
            w.Write(0x1C);
            w.Write(1);
            w.Write(0);
            w.Write(0x1C);
            w.Write(0);
            w.Write(0x1C + path.Length);
            w.Write(path);
            w.Write((byte)0);
            w.Write((ushort)arguments.Length);
            w.Write(Encoding.Unicode.GetBytes(arguments));
            return stream.ToArray();
        }

        [Fact]
        public void ShortcutFileGivesItsTargetAndArguments()
        {
            string dir = Ui.TempDir();
            string lnk = Path.Combine(dir, "app.lnk");
            File.WriteAllBytes(lnk, Shortcut(@"C:\Program Files\App\app.exe", "/min -x"));
            LnkFileLib.LnkPara para = LnkFileLib.GetLnkFileInfo(lnk);
            Assert.Equal(@"C:\Program Files\App\app.exe", para.TargetPath);
            Assert.Equal("/min -x", para.Arguments);
            Assert.Equal(@"C:\Program Files\App\app.exe", LnkFileLib.GetLnkFileInfoTargetPath(lnk));

            string text = Path.Combine(dir, "notes.lnk");
            File.WriteAllText(text, "not a shortcut");
            Assert.Null(LnkFileLib.GetLnkFileInfo(text).TargetPath);
        }
    }
}
