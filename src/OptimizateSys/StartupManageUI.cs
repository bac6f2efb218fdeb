using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;
using LanLib;
using Microsoft.Win32;

namespace OptimizateSys
{
    /// <summary>
    /// The startup items: the values of the Run and RunOnce keys in HKLM and HKCU, the shortcuts in
    /// the user's Startup folder, and what the rows have disabled before (the backup key and the
    /// backup folder); one ListViewAdvStartup row each, six rows a page.
    /// </summary>
    public class StartupManageUI : SSCO.ControlAdv.UserControl
    {
        private const int PageSize = 6;
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        private readonly SSCO.ControlAdv.BasePanTop panTop = new SSCO.ControlAdv.BasePanTop();
        private readonly Label labCount = new Label();
        private readonly SSCO.ControlAdv.BasePanBottom panBottom = new SSCO.ControlAdv.BasePanBottom();
        private readonly SSCO.ControlAdv.ButtonImgAdv btnRefresh = new SSCO.ControlAdv.ButtonImgAdv();
        private readonly VScrollBar scrollBar = new VScrollBar();
        private readonly List<ListViewAdvStartup> items = new List<ListViewAdvStartup>();
        private readonly ControlPosAdjustor adjustor = new ControlPosAdjustor();
        private DataTable table;
        private DataView view;
        private int page = 0;
        private bool mouseOnRows = false;

        public StartupManageUI()
        {
            Name = "StartupManageUI";
            Size = new Size(618, 424);
            BackColor = Color.White;
            labCount.Name = "labCount";
            labCount.AutoSize = true;
            labCount.BackColor = Color.Transparent;
            labCount.Location = new Point(16, 12);
            panTop.Dock = DockStyle.Top;
            panTop.Height = 37;
            panTop.Controls.Add(labCount);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = "刷新";
            btnRefresh.MinimumSize = new Size(69, 28);
            btnRefresh.Size = new Size(80, 28);
            btnRefresh.Location = new Point(528, 8);
            btnRefresh.Click += (s, e) => LoadEntries();
            panBottom.Dock = DockStyle.Bottom;
            panBottom.Height = 45;
            panBottom.Controls.Add(btnRefresh);
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.LargeChange = 1;
            scrollBar.ValueChanged += (s, e) => { page = scrollBar.Value; UpdateData(); };
            for (int i = 0; i < PageSize; i++)
            {
                ListViewAdvStartup item = new ListViewAdvStartup();
                item.Dock = DockStyle.Top;
                item.Visible = false;
                item.MouseEnter += (s, e) => mouseOnRows = true;
                item.MouseLeave += (s, e) => mouseOnRows = false;
                items.Add(item);
            }
            // Docked to the top in reverse, so the first row is on top.
            for (int i = PageSize - 1; i >= 0; i--)
                Controls.Add(items[i]);
            Controls.Add(scrollBar);
            Controls.Add(panTop);
            Controls.Add(panBottom);
            MouseWheel += OnRowsMouseWheel;
        }

        protected override void OnLoad(EventArgs e)
        {
            adjustor.AddControlRightWithAuto(btnRefresh);
            Languager.GetLanTexts(this);
            adjustor.ReSet();
            base.OnLoad(e);
        }

        protected override void StartLoad()
        {
            LoadEntries();
        }

        private void OnRowsMouseWheel(object sender, MouseEventArgs e)
        {
            if (!mouseOnRows || !scrollBar.Visible)
                return;
            int value = scrollBar.Value - e.Delta / 120;
            scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(scrollBar.Maximum, value));
        }

        /// <summary>Lists the entries again, from the registry and the folders.</summary>
        public void LoadEntries()
        {
            table = new DataTable();
            foreach (string column in new[] { "Location", "TypeBySys", "Description", "ExecPath", "Text", "KeyIsDefault", "Survive", "KeyRootName", "Path", "RegistValue", "UserDefinedValue", "savedexepath", "savedpath" })
                table.Columns.Add(column, typeof(string));
            foreach (string key in new[] { RunKey, Resource.runOncePath })
            {
                AddRunValues(Registry.LocalMachine, "HKEY_LOCAL_MACHINE", key);
                AddRunValues(Registry.CurrentUser, "HKEY_CURRENT_USER", key);
            }
            AddStartupFolder();
            AddBackups();
            view = table.DefaultView;
            view.Sort = "Location";
            table.RowDeleted += (s, e) => BeginInvoke(new MethodInvoker(ShowPage));
            page = 0;
            ShowPage();
        }

        private void ShowPage()
        {
            labCount.Text = string.Format(GetStringLanText("Item_Count"), view.Count);
            int last = Math.Max(0, (view.Count - 1) / PageSize);
            scrollBar.Visible = view.Count > PageSize;
            scrollBar.Maximum = last;
            page = Math.Min(page, last);
            if (scrollBar.Value != page)
                scrollBar.Value = page;
            UpdateData();
        }

        private void UpdateData()
        {
            for (int i = 0; i < PageSize; i++)
            {
                int index = page * PageSize + i;
                ListViewAdvStartup item = items[i];
                item.ItemIndex = i;
                if (index >= view.Count)
                {
                    item.Visible = false;
                    continue;
                }
                item.Visible = true;
                item.SetBackColor();
                DataRowView row = view[index];
                Icon icon = CMM.GetFileIcon(row["ExecPath"].ToString(), false);
                item.SetItems(row, icon == null ? null : icon.ToBitmap());
            }
        }

        private DataRow NewRow(string location, string execPath, string description)
        {
            DataRow row = table.NewRow();
            foreach (DataColumn column in table.Columns)
                row[column] = "";
            row["Location"] = location;
            row["ExecPath"] = execPath;
            row["Description"] = description;
            // An entry whose program isn't there gets the link that searches the web for it.
            row["Text"] = File.Exists(execPath) ? "" : "N/A";
            row["TypeBySys"] = "True";
            row["KeyIsDefault"] = Resource.On;
            row["Survive"] = Resource.Alive;
            table.Rows.Add(row);
            return row;
        }

        /// <summary>The program a command line starts: a quoted path, or the text up to ".exe".</summary>
        public static string ProgramOf(string command)
        {
            command = command.Trim();
            if (command.StartsWith("\""))
            {
                int end = command.IndexOf('"', 1);
                return end > 0 ? command.Substring(1, end - 1) : command.Substring(1);
            }
            int exe = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            return exe > 0 ? command.Substring(0, exe + 4) : command;
        }

        private static string DescriptionOf(string file, string fallback)
        {
            try
            {
                if (File.Exists(file))
                {
                    string description = FileVersionInfo.GetVersionInfo(file).FileDescription;
                    if (!string.IsNullOrEmpty(description))
                        return description;
                }
            }
            catch (Exception)
            {
            }
            return fallback;
        }

        private void AddRunValues(RegistryKey root, string rootName, string path)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                if (key == null)
                    return;
                foreach (string name in key.GetValueNames())
                {
                    if (name.Length == 0)
                        continue;
                    string command = Convert.ToString(key.GetValue(name));
                    string program = ProgramOf(command);
                    DataRow row = NewRow(name, program, DescriptionOf(program, command));
                    row["KeyRootName"] = rootName;
                    row["Path"] = path;
                    row["RegistValue"] = command;
                }
            }
        }

        /// <summary>The user's Startup folder, as Windows keeps it under the roaming application data.</summary>
        public static string StartupFolder
        {
            get
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                return string.IsNullOrEmpty(folder) ? CMM.GetUserApplicationDataPath + @"\Microsoft\Windows\Start Menu\Programs\Startup" : folder;
            }
        }

        private void AddStartupFolder()
        {
            if (!Directory.Exists(StartupFolder))
                return;
            foreach (string found in Directory.GetFiles(StartupFolder))
            {
                // Joined as the rows join paths, with a backslash; the rows build the backup key's name from it.
                string file = StartupFolder + "\\" + Path.GetFileName(found);
                string target = LnkFileLib.GetLnkFileInfoTargetPath(file) ?? file;
                DataRow row = NewRow(Path.GetFileNameWithoutExtension(file), target, DescriptionOf(target, target));
                row["TypeBySys"] = "False";
                row["Survive"] = "False";
                row["KeyRootName"] = "Startup";
                row["Path"] = file;
                row["RegistValue"] = file;
            }
        }

        /// <summary>The backup key's subkeys, at any depth, that hold a disabled entry's history (its ExecPath).</summary>
        private static List<string> HistoryKeys(RegistryKey backup, string path)
        {
            List<string> found = new List<string>();
            using (RegistryKey key = path.Length == 0 ? backup.OpenSubKey("") : backup.OpenSubKey(path))
            {
                foreach (string name in key.GetSubKeyNames())
                {
                    string sub = path.Length == 0 ? name : path + "\\" + name;
                    using (RegistryKey entry = backup.OpenSubKey(sub))
                    {
                        if (entry.GetValue(Resource.ExecPath) != null)
                            found.Add(sub);
                    }
                    found.AddRange(HistoryKeys(backup, sub));
                }
            }
            return found;
        }

        /// <summary>What the rows disabled: the backup key's subkeys and values, and the backup folder's other files.</summary>
        private void AddBackups()
        {
            HashSet<string> saved = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The rows keep what they disable under this key, which they expect to find.
            using (RegistryKey backup = Registry.LocalMachine.CreateSubKey(Resource.RunKeyPath))
            {
                {
                    foreach (string name in HistoryKeys(backup, ""))
                    {
                        using (RegistryKey entry = backup.OpenSubKey(name))
                        {
                            string execPath = Convert.ToString(entry.GetValue(Resource.ExecPath));
                            string original = Convert.ToString(entry.GetValue(Resource.UserDefinedValue));
                            DataRow row = NewRow(name, execPath, Convert.ToString(entry.GetValue(Resource.CmdLine)));
                            row["KeyRootName"] = "Startup";
                            row["Path"] = original;
                            row["UserDefinedValue"] = original;
                            row["savedexepath"] = Convert.ToString(entry.GetValue(Resource.savedexepath));
                            row["savedpath"] = Convert.ToString(entry.GetValue(Resource.savedpath));
                            saved.Add(Path.GetFileName(execPath.Replace('\\', '/')));
                        }
                    }
                    foreach (string name in backup.GetValueNames())
                    {
                        if (name.Length == 0)
                            continue;
                        string command = Convert.ToString(backup.GetValue(name));
                        DataRow row = NewRow(name, ProgramOf(command), command);
                        row["Survive"] = "False";
                        row["KeyRootName"] = "HKEY_CURRENT_USER";
                        row["RegistValue"] = command;
                        row["savedexepath"] = name;
                        row["savedpath"] = command;
                    }
                }
            }
            string folder = CMM.GetWinDirectory + Resource.logoffHistory;
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder))
            {
                if (saved.Contains(Path.GetFileName(file)))
                    continue;
                DataRow row = NewRow(Path.GetFileName(file), file, file);
                row["KeyIsDefault"] = Resource.Off;
                row["Survive"] = "False";
                row["KeyRootName"] = "Startup";
                row["Path"] = file;
            }
        }
    }
}
