/*
 * Lists the services that ServiceController reports and that also have a subkey under the Services
 * registry key, six rows at a time. OnLoad opens that key and keeps its subkey names. On the first
 * load only, it also wires the six row controls and the header and scroll events. It then builds
 * an empty table and starts a timer whose single tick calls AddData. AddData fills and sorts the
 * view, tags each row with a level from an XML file, and sizes the scroll bar in pages of six;
 * UpdateData then copies one page into the rows. Header clicks and scrolling come back to
 * UpdateData, and the refresh button reruns OnLoad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using LanLib;
using Common;
using SSCO.ControlAdv;
using System.ServiceProcess;

namespace OptimizateSys
{
    public partial class ServiceManageUI : SSCO.ControlAdv.UserControl 
    {
        /// <summary>
        /// Subkey names read in OnLoad; ReadKey matches service names against this snapshot, so a
        /// service not in it is skipped until the next refresh.
        /// </summary>
        string[] serKeys = null; 
        /// <summary>
        /// Stays open between loads and is closed at the start of the next one.
        /// </summary>
        RegistryKey rootKey;

        /// <summary>
        /// Replaced with a new table on every load; every row index the rows use is an index into
        /// the view, with its current sort, not into the table.
        /// </summary>
        private DataTable dt; 
        DataView dv;

        /// <summary>
        /// Null until the first load that opens the registry key, which is how OnLoad tells a first
        /// load from a refresh.
        /// </summary>
        List<ListViewAdvServiceA> items;

        ControlPosAdjustor ajustor = new ControlPosAdjustor();

        /// <summary>
        /// Gates vsb_ValueChanged; on the first load it is set only after AddData sets Value to 0,
        /// so that assignment does not redraw before UpdateData is called directly.
        /// </summary>
        bool isEnableScorll = false;
        /// <summary>
        /// True while the pointer is over a row or the scroll bar; mouse-wheel scrolling is ignored
        /// otherwise.
        /// </summary>
        bool isMouseOnScrollV = false;

        /// <summary>
        /// A page number, not a row: the first row shown is drawPos * 6.
        /// </summary>
        int drawPos = 0;
        /// <summary>
        /// Index of the last page, (rows - 1) / 6; 13 rows give 2, so pages 0 to 2.
        /// </summary>
        int listCount = 0;
 
        public ServiceManageUI()
        {
            InitializeComponent();
            // The item-count label stays hidden until AddData finds a count text to show.
            btn_ljk.Text = null;
            btn_ljk.Visible = false;
        }
        protected override void OnLoad(EventArgs e)
        {
            ajustor.AddControlRightWithAuto(btnRefrsh);
            Languager.GetLanTexts(this);
            ajustor.ReSet();
            string key =@"System\CurrentControlSet\Services";
            // A refresh comes through here again: the key of the last load is closed first.
            if (rootKey != null) rootKey.Close();
            rootKey = OperateReg.GetRegKey(OperateReg.RegType.HKEY_LOCAL_MACHINE_SYSTEM, key);
            if (rootKey == null)
            {
                // Returning here leaves everything else undone; on a first load the rows stay
                // unwired and no table exists.
                MessageBoxX.ShowErrorSmall(LanParas.GetOpenRegErrorInfo, this.FindForm());
                return;
            }

            serKeys = rootKey.GetSubKeyNames();

            // The rows and the events are wired on the first load only; a refresh reloads the data.
            bool firstLoad = items == null;
            if (firstLoad)
            {
                items = new List<ListViewAdvServiceA>();
                items.Add(this.list1);
                items.Add(this.list2);
                items.Add(this.list3);
                items.Add(this.list4);
                items.Add(this.list5);
                items.Add(this.list6);

                this.list1.SelectedItem += new ListViewAdvServiceA.SelectedItemDelegate(list_SelectedItem);
                this.list1.MouseEnter += new EventHandler(list_MouseEnter);
                this.list1.MouseLeave += new EventHandler(other_MouseLeave);

                this.list2.SelectedItem += new ListViewAdvServiceA.SelectedItemDelegate(list_SelectedItem);
                this.list2.MouseEnter += new EventHandler(list_MouseEnter);
                this.list2.MouseLeave += new EventHandler(other_MouseLeave);

                this.list3.SelectedItem += new ListViewAdvServiceA.SelectedItemDelegate(list_SelectedItem);
                this.list3.MouseEnter += new EventHandler(list_MouseEnter);
                this.list3.MouseLeave += new EventHandler(other_MouseLeave);

                this.list4.SelectedItem += new ListViewAdvServiceA.SelectedItemDelegate(list_SelectedItem);
                this.list4.MouseEnter += new EventHandler(list_MouseEnter);
                this.list4.MouseLeave += new EventHandler(other_MouseLeave);

                this.list5.SelectedItem += new ListViewAdvServiceA.SelectedItemDelegate(list_SelectedItem);
                this.list5.MouseEnter += new EventHandler(list_MouseEnter);
                this.list5.MouseLeave += new EventHandler(other_MouseLeave);

                this.list6.SelectedItem += new ListViewAdvServiceA.SelectedItemDelegate(list_SelectedItem);
                this.list6.MouseEnter += new EventHandler(list_MouseEnter);
                this.list6.MouseLeave += new EventHandler(other_MouseLeave);

                this.MouseLeave += new EventHandler(other_MouseLeave);
                this.MouseWheel += new MouseEventHandler(uc_ServiceManage_MouseWheel);
            }

            dt = new DataTable();
            dt.Columns.Add("Img", typeof(Image));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Stable", typeof(string));
            dt.Columns.Add("Ext", typeof(string));
            dt.Columns.Add("State", typeof(string));
            dt.Columns.Add("ServieceName", typeof(string));
            dt.Columns.Add("Begin", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("ServiceState", typeof(string));
            dt.Columns.Add("Level", typeof(string));

            dv = dt.DefaultView;

            if (firstLoad)
            {
                this.colHExt.Click += new EventHandler(Header_Click);
                this.colHState.Click += new EventHandler(Header_Click);

                this.yji_VScrollBar.ValueChanged += new EventHandler(vsb_ValueChanged);
                this.yji_VScrollBar.ValueChanged += new EventHandler(vsb_ValueChanged);
                this.yji_VScrollBar.MouseEnter += new EventHandler(vsb_MouseEnter);
                this.yji_VScrollBar.MouseLeave += new EventHandler(vsb_MouseLeave);
            }

            // The handler is added on every load and removes itself on its first tick, so each
            // load runs AddData once, about 100 ms later; this interval replaces the one set in
            // the designer.
            timerLoading.Tick += new EventHandler(timer1_Tick);
            timerLoading.Interval = 100;
            timerLoading.Start();
            base.OnLoad(e);
        }
        void Header_Click(object sender, EventArgs e)
        {
            ColumnHeaderAdv head = sender as ColumnHeaderAdv;
            // Only colHExt and colHState are wired to this handler; a header with no OrderName
            // leaves the sort unchanged.
            if (head.OrderName == null) return;
            
            // Only one header keeps a sort mark: the other is set back to Default.
            if (head == this.colHExt)
            {
                this.colHState.OrderTypeSet = ColumnHeaderAdv.OrderType.Default;
            }
            else if (head == this.colHState)
            {
                this.colHExt.OrderTypeSet = ColumnHeaderAdv.OrderType.Default;
            }

            // The sort expression is the column name followed by the header's current order type
            // name. drawPos is not reset, so the same page number is redrawn with the newly sorted
            // rows.
            dv.Sort = head.OrderName + " " + head.OrderTypeSet.ToString();
            UpdateData();

        }

        void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping and unhooking first makes this a one-shot: otherwise the timer would call
            // AddData every interval and append every service again.
            timerLoading.Stop();
            timerLoading.Tick -= timer1_Tick;
            AddData();
        }

        void other_MouseLeave(object sender, EventArgs e)
        {
            // Leaving a row or the control itself stops wheel scrolling until the pointer enters a
            // row or the scroll bar again.
            isMouseOnScrollV = false;
        }

        void list_MouseEnter(object sender, EventArgs e)
        {
            isMouseOnScrollV = true;
        }

        void list_SelectedItem(ListViewAdvServiceA item)
        {
            // Every other row hides its buttons and resets its back colour, so only the chosen row
            // keeps its selected look.
            foreach (ListViewAdvServiceA it in items)
            {
                if (it == item) continue;
                it.SetButtonVisible(false);
                it.SetBackColor();
            }
        }

        void vsb_ValueChanged(object sender, EventArgs e)
        {
            // Ignored until AddData has enabled scrolling; the bar's value is a page number and
            // maps straight to drawPos.
            if (!isEnableScorll) return;
            drawPos = yji_VScrollBar.Value;
            UpdateData();
        }

        void vsb_MouseLeave(object sender, EventArgs e)
        {
            isMouseOnScrollV = false;
        }

        void uc_ServiceManage_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!isMouseOnScrollV || !yji_VScrollBar.Visible) return;
            // One wheel notch reports 120, so -120 (down) gives +1 page and 240 (two notches up)
            // gives -2; a delta under 120 rounds to 0 and moves nothing.
            int num = -e.Delta / 120;
            int value = yji_VScrollBar.Value + num;
            // Clamped to the bar's range: at page 2 with Maximum 2, another notch down stays at 2.
            // A changed value raises ValueChanged, which redraws through vsb_ValueChanged.
            value = value > yji_VScrollBar.Maximum ? yji_VScrollBar.Maximum : value;
            value = value < yji_VScrollBar.Minimum ? yji_VScrollBar.Minimum : value;
            yji_VScrollBar.Value = value;
        }

        void vsb_MouseEnter(object sender, EventArgs e)
        {
            isMouseOnScrollV = true;
        }
        /// <summary>
        /// Maps one page onto the six rows: list6 gets the first view row of the page and list1 the
        /// sixth, each tagged with its position 0 to 5 as ItemIndex. For drawPos 2 and 14 rows,
        /// list6 and list5 show rows 12 and 13 and the other four are hidden.
        /// </summary>
        void UpdateData()
        {
            int index = drawPos * 6;//当前行列的index
            UpdateItem(this.list6, index);
            this.list6.ItemIndex = 0;
            UpdateItem(this.list5, ++index);
            this.list5.ItemIndex = 1;
            UpdateItem(this.list4, ++index);
            this.list4.ItemIndex = 2;
            UpdateItem(this.list3, ++index);
            this.list3.ItemIndex = 3;
            UpdateItem(this.list2, ++index);
            this.list2.ItemIndex = 4;
            UpdateItem(this.list1, ++index);
            this.list1.ItemIndex = 5;
        }
        void UpdateItem(ListViewAdvServiceA item,int index)
        {
            // Rows past the end of the view are hidden, not cleared, which is how a short last
            // page shows fewer than six rows.
            if(index >= dv.Count)
            {
                item.Visible = false;
                return;
            }
            item.Visible = true;
            DataRowView data = dv[index];
            item.SetServiceInfo(data, (data.Row["Img"] as Image));
        }
        void AddData()
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController serv in services)
            {
                string exe = "", objName = "", des = "";
                if (!ReadKey(serv.ServiceName, out exe, out objName, out des)) continue;
                // Keeps the path up to and including ".exe" and drops any arguments. Index 0 is
                // not accepted, so a path must have at least one character before the extension;
                // anything else, or no ImagePath at all, falls back to svchost.exe.
                int index = exe == null ? -1 : exe.IndexOf(".exe", StringComparison.CurrentCultureIgnoreCase);
                if (index > 0)
                {
                    exe = exe.Substring(0, index + 4);
                }
                else
                {
                    exe = CMM.GetSystem32Path + @"svchost.exe";
                }
                // Quotes are removed after the cut. For "C:\Dir\a.exe" -k x the extension is at
                // index 9, and Substring(0, 13) keeps the opening quote. This step then leaves
                // C:\Dir\a.exe.
                exe = exe.Replace("\"", "");
                Image icon = CMM.GetFileIcon(exe, false).ToBitmap();
                if (icon == null) continue;

                // AddNew puts the row at the end of the view while it is edited, so dv.Count - 1
                // addresses it; EndEdit commits it to the table.
                dv.AddNew();
                int rowIndex = dv.Count - 1;
                dv[rowIndex].Row["Img"] = icon;
                dv[rowIndex].Row["Name"] = Path.GetFileNameWithoutExtension(exe);
                dv[rowIndex].Row["Ext"] = exe;
                dv[rowIndex].Row["Stable"] = serv.DisplayName;
                dv[rowIndex].Row["ServieceName"] = serv.ServiceName;
                // Begin holds the registry DisplayName read by ReadKey and Description holds the
                // ObjectName.
                dv[rowIndex].Row["Begin"] = des;
                dv[rowIndex].Row["State"] = serv.Status.ToString();
                dv[rowIndex].Row["Description"] = objName;
                dv[rowIndex].EndEdit();
            }
            // The sort is set only after all rows are in, so each new row was still last in the
            // view when it was filled.
            dv.Sort = "Name";
            // With no rows the method ends here: the label, levels and scroll bar are untouched
            // and the rows are not redrawn.
            if (dv.Count < 1) return;
            string lanTexts = null;
            Languager.GetLanText(ref lanTexts, this.Name, "Item_Count");
            // If no language text exists for Item_Count the label stays hidden.
            if (lanTexts != null)
            {
                btn_ljk.Text = string.Format(lanTexts, dv.Count);
                btn_ljk.Visible = true;
            }

            DataSet ds = new DataSet();
            // ReadXml throws if the file is missing, and Tables[0] needs at least one table in it;
            // either case ends AddData before the scroll bar is set.
            ds.ReadXml(CMM.GetAppStartPath + "\\config\\ServiceLevel.xml");
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRowView drv in dv)
                {
                    // Looks up the row by its file name; quotes are doubled for the filter syntax,
                    // so O'x becomes 'O''x'. Setting Level does not move rows, since the view is
                    // sorted by Name.
                    ds.Tables[0].DefaultView.RowFilter = "FileName='" + drv["Name"].ToString().Trim().Replace("'", "''") + "'";
                    if (ds.Tables[0].DefaultView.Count > 0)
                    {
                        drv["Level"] = ds.Tables[0].DefaultView[0].Row["Level"];
                        drv.EndEdit();
                    }
                    else
                    {
                        // Services with no entry in the file get this literal default level.
                        drv["Level"] = "低";
                        drv.EndEdit();
                    }
                }
            }
            ds.Clear();
            ds.Dispose();

            // Pages of six: 6 rows give listCount 0 and no scroll bar, 7 give 1. With LargeChange
            // 1, the bar can reach its Maximum, so every page can be shown.
            listCount = (dv.Count - 1) / 6;
            if (dv.Count > 6)
            {
                yji_VScrollBar.Visible = true;
                yji_VScrollBar.Maximum = listCount;
                yji_VScrollBar.LargeChange = 1;
                yji_VScrollBar.SmallChange = 1;
                yji_VScrollBar.Value = 0;
                isEnableScorll = true;
            }
            else
            {
                yji_VScrollBar.Visible = false;
            }
            // Each load starts back at the first page.
            drawPos = 0;
            UpdateData();
        } 
        
        /// <summary>
        /// Returns false when no registry subkey matches the service name, ignoring case, or the
        /// matching key can't be opened; such services are left out of the list. A matched key
        /// with no values still returns true, and its outputs stay null.
        /// </summary>
        bool ReadKey(string key,out string imagePath,out string objName,out string des)
        {
            imagePath = null;
            objName = null;
            des = null;
            foreach (string s in serKeys)
            {
                // Linear, case-insensitive search of the snapshot; the subkey is then opened
                // read-only by its full path rather than through rootKey.
                if (s.Equals(key, StringComparison.CurrentCultureIgnoreCase))
                {
                    string skey = @"System\CurrentControlSet\Services\" + key;
                    RegistryKey sR = OperateReg.GetRegKeyReadOnly(OperateReg.RegType.HKEY_LOCAL_MACHINE_SYSTEM, skey);
                    // A key removed since the list was read (or not readable) leaves the service out.
                    if (sR == null) return false;
                    string[] hasKeys = sR.GetValueNames();
                    if (hasKeys.Length > 0)
                    {
                        if (HasData(hasKeys, "ImagePath"))
                        {
                            // GetValue expands REG_EXPAND_SZ values such as %SystemRoot% by
                            // default.
                            imagePath = sR.GetValue("ImagePath").ToString();
                        }
                        if (HasData(hasKeys, "ObjectName"))
                        {
                            objName = sR.GetValue("ObjectName").ToString();
                        }
                        if (HasData(hasKeys, "DisplayName"))
                        {
                            des = sR.GetValue("DisplayName").ToString();
                        }
                    }
                    sR.Close();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Exact, case-sensitive comparison, unlike the subkey match in ReadKey; a value stored as
        /// imagepath would not be found.
        /// </summary>
        bool HasData(string[] keys,string key)
        {
            foreach (string s in keys)
            {
                if (s.Equals(key))
                {
                    return true;
                }
            }
            return false;
        }
        void updataBtn_Click(object sender, EventArgs e)
        {
            // Rerunning OnLoad rebuilds everything but the wiring. It reopens the registry key,
            // rereads the subkey list, builds a new table and hooks the timer again, so AddData
            // runs once more.
            this.dt = null;
            this.dv = null;
            this.OnLoad(e);
        }
    }
}
