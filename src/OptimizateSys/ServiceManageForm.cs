/*
 * Lists installed Windows services as a paged view of five rows per page. Each row is built from
 * the service controller list and from that service's key under the registry Services branch.
 * OnLoad opens that branch, caches its subkey names, wires the five row controls and the scroll
 * bar, and creates the backing table. OnShown starts a timer whose first tick unhooks itself and
 * calls OnInit, so the slow scan runs once the form is on screen. OnInit fills and sorts the
 * table, replaces the IsSystem text from services.xml and sets the scroll range; scrolling then
 * sets the page that FillContent shows.
 */
using SSCO.ControlAdv;
using System.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Linq.Expressions;
using System.Security.Principal;

namespace OptimizateSys
{
    public class ServiceManageForm : BaseDialogForm
    {
        /// <summary>
        /// Subkey names under the Services branch, read once in OnLoad. GetInfoFromReg only reads
        /// services whose name appears in this list, so services added later are skipped.
        /// </summary>
        private string[] m_strKeyNames = null;

        /// <summary>
        /// Open handle to the Services branch, kept while the form lives and closed in Dispose.
        /// </summary>
        private RegistryKey m_keyLocalKey = null;

        /// <summary>
        /// One row per listed service; all reads and writes go through m_dvSource so that the
        /// ProcessName sort set in OnInit decides the row order.
        /// </summary>
        private DataTable m_dtSource = null;

        private DataView m_dvSource = null;

        private List<ListViewAdvService> m_lstListViewAdvServices = null;

        /// <summary>
        /// Stays false until OnInit has set up the scroll bar for more than five rows, so the
        /// ValueChanged raised while setting Maximum and Value there doesn't refill the rows early.
        /// </summary>
        private bool m_bValueChangedToggle = false;

        /// <summary>
        /// True while the pointer is over a row, the scroll bar or panMain; wheel scrolling acts
        /// only then.
        /// </summary>
        private bool m_bIsMouseInMainPanel = false;

        /// <summary>
        /// Zero-based page shown; page n covers view rows n*5 to n*5+4.
        /// </summary>
        private int m_intPageNo = 0;

        private int m_intMaxPageNo = 0;

 

        public ServiceManageForm()
        {
            this.InitializeComponent();

            this.panTop.Size = new System.Drawing.Size(795, 37);

            // Hidden until OnInit has a service count to show.
            this.laState.Text = null;
            this.laState.Visible = false;
        }

        #region Override Events

        protected override void OnLoad(EventArgs e)
        {
            LanLib.Languager.GetLanTexts(this);
            
            const string keylocation = "SYSTEM\\CurrentControlSet\\Services";
            // If the key can't be opened the form closes, and the return skips the rest,
            // base.OnLoad included.
            m_keyLocalKey = OperateReg.GetRegKey(OperateReg.RegType.LocalMachine, keylocation);
            if (m_keyLocalKey == null)
            {
                MessageBoxX.ShowErrorSmall(LanParas.GetOpenRegErrorInfo);
                this.Close();
                return;
            }

            m_strKeyNames = m_keyLocalKey.GetSubKeyNames();

            m_lstListViewAdvServices = new List<ListViewAdvService>();
            m_lstListViewAdvServices.Add(this.listViewAdvService1);
            m_lstListViewAdvServices.Add(this.listViewAdvService2);
            m_lstListViewAdvServices.Add(this.listViewAdvService3);
            m_lstListViewAdvServices.Add(this.listViewAdvService4);
            m_lstListViewAdvServices.Add(this.listViewAdvService5);
           
            // Each row reports selection to OnUiSelectedItem; entering a row also focuses panMain
            // so wheel events reach panMain_MouseWheel.
            this.listViewAdvService1.SelectedItem += new ListViewAdvService.SelectedItemDelegate(this.OnUiSelectedItem);
            this.listViewAdvService1.MouseEnter += new EventHandler(this.panelClick_MouseEnter);
            this.listViewAdvService1.MouseLeave += new EventHandler(this.panelClick_MouseLeave);

            this.listViewAdvService2.SelectedItem += new ListViewAdvService.SelectedItemDelegate(this.OnUiSelectedItem);
            this.listViewAdvService2.MouseEnter += new EventHandler(this.panelClick_MouseEnter);
            this.listViewAdvService2.MouseLeave += new EventHandler(this.panelClick_MouseLeave);

            this.listViewAdvService3.SelectedItem += new ListViewAdvService.SelectedItemDelegate(this.OnUiSelectedItem);
            this.listViewAdvService3.MouseEnter += new EventHandler(this.panelClick_MouseEnter);
            this.listViewAdvService3.MouseLeave += new EventHandler(this.panelClick_MouseLeave);

            this.listViewAdvService4.SelectedItem += new ListViewAdvService.SelectedItemDelegate(this.OnUiSelectedItem);
            this.listViewAdvService4.MouseEnter += new EventHandler(this.panelClick_MouseEnter);
            this.listViewAdvService4.MouseLeave += new EventHandler(this.panelClick_MouseLeave);

            this.listViewAdvService5.SelectedItem += new ListViewAdvService.SelectedItemDelegate(this.OnUiSelectedItem);
            this.listViewAdvService5.MouseEnter += new EventHandler(this.panelClick_MouseEnter);
            this.listViewAdvService5.MouseLeave += new EventHandler(this.panelClick_MouseLeave);

            ServiceName.Width = 486;
            Description.Width = 103;
            DisplayName.Width = 94;

            // Create a datatable
            m_dtSource = new DataTable();
            // Column mapping: Icon holds the bitmap that FillRow passes separately to ShowRow,
            // Description gets the registry DisplayName, and IsSystem first gets the registry
            // Description, which OnInit may later replace from services.xml.
            m_dtSource.Columns.Add("Icon", typeof(Image));
            m_dtSource.Columns.Add("DisplayName", typeof(string));
            m_dtSource.Columns.Add("ProcessName", typeof(string));
            m_dtSource.Columns.Add("ServiceName", typeof(string));
            m_dtSource.Columns.Add("Description", typeof(string));
            m_dtSource.Columns.Add("Status", typeof(string));
            m_dtSource.Columns.Add("StartType", typeof(string));
            m_dtSource.Columns.Add("IsSystem", typeof(string));
            m_dtSource.Columns.Add("FilePath", typeof(string));
            m_dvSource = m_dtSource.DefaultView;

            //pannelEvent
            this.vScrollBar1.ValueChanged += new EventHandler(vScrollBar1_ValueChanged);
            this.vScrollBar1.ValueChanged += new EventHandler(vScrollBar1_ValueChanged);
            this.vScrollBar1.MouseEnter += new System.EventHandler(this.vScrollBar1_MouseEnter);
            this.vScrollBar1.MouseLeave += new System.EventHandler(this.vScrollBar1_MouseLeave);
            this.panMain.MouseEnter += new System.EventHandler(this.vScrollBar1_MouseEnter);
            this.panMain.MouseLeave += new System.EventHandler(this.vScrollBar1_MouseLeave);
            this.panMain.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.panMain_MouseWheel);

            // Base load runs last, after the rows and table exist.
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // 100 ms here replaces the designer's 300 ms interval.
            m_tmrInit.Tick += new EventHandler(m_tmrInit_Tick);
            m_tmrInit.Interval = 100;
            m_tmrInit.Start();

            base.OnShown(e);
        }

        private void m_tmrInit_Tick(object sender, EventArgs e)
        {
            // Stopping and unhooking the timer makes OnInit run once per Show; without it the
            // table would be refilled with duplicate rows on every tick.
            m_tmrInit.Stop();
            m_tmrInit.Tick -= new EventHandler(m_tmrInit_Tick);
            OnInit();
        }

        #endregion

        #region Private Events

        private void panelClick_MouseEnter(object sender, EventArgs e)
        {
            m_bIsMouseInMainPanel = true;
          
            this.panMain.Focus();
        }

        private void panelClick_MouseLeave(object sender, EventArgs e)
        {
            m_bIsMouseInMainPanel = false;
        }

        /// <summary>
        /// Hides the buttons and resets the back color of every row except the selected one, which
        /// stays as it is.
        /// </summary>
        private void OnUiSelectedItem(ListViewAdvService item)
        {
            foreach (ListViewAdvService o in m_lstListViewAdvServices)
            {
                if (object.ReferenceEquals(o, item))
                    continue;

                o.SetButtonVisible(false);
                o.SetBackColor();
            }
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            if (!m_bValueChangedToggle) return;

            // The scroll value equals the page number because OnInit sets Maximum to the last page
            // and both step sizes to 1.
            m_intPageNo = this.vScrollBar1.Value;
            FillContent();
          
        }

        private void vScrollBar1_MouseLeave(object sender, EventArgs e)
        {
            m_bIsMouseInMainPanel = false;
        }

        private void panMain_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_bIsMouseInMainPanel && this.vScrollBar1.Visible)
            {
                // Each 120-unit wheel notch moves one page, and wheeling up (positive Delta) goes
                // back. For example, Delta -240 gives +2 pages; because of integer division, Delta
                // 60 gives 0 and nothing moves.
                int intDif = -e.Delta / 120;
                int intNewValue = this.vScrollBar1.Value + intDif;
                intNewValue = intNewValue > this.vScrollBar1.Maximum ? this.vScrollBar1.Maximum : intNewValue;
                intNewValue = intNewValue < this.vScrollBar1.Minimum ? this.vScrollBar1.Minimum : intNewValue;
                // The value is clamped into range first; setting it raises ValueChanged, which
                // refills the rows.
                this.vScrollBar1.Value = intNewValue;
              
              
            }
        }

        private void vScrollBar1_MouseEnter(object sender, System.EventArgs e)
        {
            m_bIsMouseInMainPanel = true;
          
            this.panMain.Focus();
        }

        #endregion

        #region Private Methods

        private void FillContent()
        {
            // Example: page 2 starts at view row 10 and fills slots with rows 10 to 14.
            int start_no = m_intPageNo * 5;
            FillRow(listViewAdvService1, start_no);
            // ItemIndex is the slot position 0 to 4, not the view row index.
            listViewAdvService1.ItemIndex = 0;
            FillRow(listViewAdvService2, start_no+1);
            listViewAdvService2.ItemIndex = 1;
            FillRow(listViewAdvService3, start_no+2);
            listViewAdvService3.ItemIndex = 2;
            FillRow(listViewAdvService4, start_no+3);
            listViewAdvService4.ItemIndex = 3;
            FillRow(listViewAdvService5, start_no+4);
            listViewAdvService5.ItemIndex = 4;
        }

        private void FillRow(ListViewAdvService item, int intRowIndex)
        {
            // Slots past the last row are hidden. Example: with 12 rows, page 2 shows rows 10 and
            // 11, and the other three slots are hidden.
            if (intRowIndex >= m_dvSource.Count)
            {
                item.Visible = false;
                return;
            }
            else
            {
                item.Visible = true;
                DataRowView row = m_dvSource[intRowIndex];
                item.ShowRow(row, (Image)row.Row["Icon"]);
            }
        }

      

        private void OnInit()
        {
            ServiceController[] controllers = ServiceController.GetServices();

            foreach (ServiceController item in controllers)
            {
                
                    // Services without a key in the load-time snapshot are left out.
                    if (GetInfoFromReg(item.ServiceName, out string path, out string desc, out string extend))
                    {
                      
                        // Cuts the path after the first ".exe" (case-insensitive), dropping
                        // arguments. Example: "C:\Windows\System32\svchost.exe -k netsvcs" becomes
                        // "C:\Windows\System32\svchost.exe". A missing ImagePath, no ".exe", or
                        // ".exe" at position 0 falls back to the drivers folder under System32, so
                        // that row takes that folder's icon.
                        int index = path == null ? -1 : path.IndexOf(".exe", StringComparison.CurrentCultureIgnoreCase);
                        if (index > 0)
                        {
                            path = path.Substring(0, index + 4);
                        }
                        else
                        {
                            path = Common.CMM.GetSystem32Path + @"\drivers\";
                        }

                        // Quotes are removed after the cut, so "\"C:\x.exe\" -k" first becomes
                        // "\"C:\x.exe" and then C:\x.exe.
                        path = path.Replace(@"""", "");                    

                        Image pic = Common.CMM.GetFileIcon(path, false).ToBitmap();

                      // A row is added only when an icon image was obtained.
                      if(pic == null) continue;

                        m_dvSource.AddNew();
                        // The view is unsorted until after this loop, so the new row is always the
                        // last index; EndEdit commits it.
                        int curRow = m_dvSource.Count - 1;
                        m_dvSource[curRow].Row["Icon"] = pic;
                        m_dvSource[curRow].Row["ProcessName"] = Path.GetFileNameWithoutExtension(path);
                        m_dvSource[curRow].Row["FilePath"] = path;
                     
                        m_dvSource[curRow].Row["DisplayName"] = item.DisplayName;
                        m_dvSource[curRow].Row["ServiceName"] = item.ServiceName;
                        m_dvSource[curRow].Row["Description"] = extend;
                        m_dvSource[curRow].Row["Status"] = item.Status.ToString();
                        m_dvSource[curRow].Row["IsSystem"] = desc;
                        m_dvSource[curRow].EndEdit();                      
                    }                 
            }

            // Sorting waits until every row is added so that the Count - 1 indexing above stays
            // valid.
            m_dvSource.Sort = "ProcessName";

            // With no rows, the label stays hidden and the row slots are never filled.
            if (m_dvSource.Count < 1) return;

            string name = null;
            // The localized text holds a placeholder for the count; the label is shown only when
            // that text is found.
            LanLib.Languager.GetLanText(ref name, this.Name, "ProcessCountInfo");

            if (name != null)
            {
                this.laState.Text = String.Format(name, m_dvSource.Count);
                this.laState.Visible = true;
            }

            //把服务是否为系统服务更新为汉化后的名称
            System.Data.DataSet dt = new System.Data.DataSet();
            // The first table's runName is matched to ServiceName and its runCName replaces
            // IsSystem; unmatched rows get a fixed fallback text. If that table is empty, IsSystem
            // keeps the registry Description.
            dt.ReadXml(CMM.GetAppStartPath + @"\res\conf\services.xml");
            if (dt.Tables[0].Rows.Count > 0)
            {
                foreach (DataRowView rs in m_dvSource)
                {
                    // Single quotes are doubled so that a name containing an apostrophe doesn't
                    // break the filter expression.
                    dt.Tables[0].DefaultView.RowFilter = "runName = '" + rs["ServiceName"].ToString().Trim().Replace("'", "''") + "'";
                    if (dt.Tables[0].DefaultView.Count > 0)
                    {
                        rs["IsSystem"] = dt.Tables[0].DefaultView[0].Row["runCName"];
                        rs.EndEdit();
                    }
                    else
                    {
                        rs["IsSystem"] = "未汉化!";
                        rs.EndEdit();
                    }
                }
            }

            dt.Clear();
            dt.Dispose();

            // Example: 12 rows give (12 - 1) / 5 = 2, that is pages 0 to 2; 5 rows give 0, and the
            // scroll bar stays hidden.
            m_intMaxPageNo = (m_dvSource.Count - 1) / 5;
            if (m_dvSource.Count > 5)
            {
                this.vScrollBar1.Visible = true;
                this.vScrollBar1.Maximum = m_intMaxPageNo;
                this.vScrollBar1.LargeChange = 1;
                this.vScrollBar1.SmallChange = 1;
                this.vScrollBar1.Value = 0;
                // Set only after Value = 0, so that reset doesn't trigger a refill; the explicit
                // FillContent below draws page 0.
                m_bValueChangedToggle = true;
            }
            else
            {
                this.vScrollBar1.Visible = false;
            }

            m_intPageNo = 0;
            FillContent();
        }

        /// <summary>
        /// Reads ImagePath, Description and DisplayName from the service's registry key. Returns
        /// false when the service has no key in the load-time list, or its key can't be opened.
        /// </summary>
        private bool GetInfoFromReg(string svrName, out string path, out string desc, out string customDesc)
        {
            // Outputs start as null, and any registry value that is absent leaves its output null.
            path = null;
            desc = null;
            customDesc = null;

            foreach (string item in m_strKeyNames)
            {
                // Case-insensitive match against the snapshot; the first match is used.
                if (item.Equals(svrName, StringComparison.CurrentCultureIgnoreCase))
                {                  
                    string keyLocation = @"SYSTEM\CurrentControlSet\Services\" + svrName;
                    RegistryKey rk = OperateReg.GetRegKeyReadOnly(OperateReg.RegType.LocalMachine, keyLocation);
                    // A key removed since the load-time list was read (or not readable) leaves the
                    // service out.
                    if (rk == null) return false;
                    string[] values = rk.GetValueNames();
                    // A key with no values still returns true, with all three outputs null.
                    if (values.Length > 0)
                    {
                        //ImagePath
                        if (CheckContainMember(values, "ImagePath"))
                        {
                            path = rk.GetValue("ImagePath").ToString();
                        }

                        //Description
                        if (CheckContainMember(values, "Description"))
                        {
                            desc = rk.GetValue("Description").ToString();
                        }

                        //"DisplayName"
                        if (CheckContainMember(values, ("DisplayName")))
                        {
                            customDesc = rk.GetValue("DisplayName").ToString();
                        }                    
                    }
                  
                    rk.Close();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the value names returned by the key.
        /// </summary>
        private static bool CheckContainMember(string[] arr, string src)
        {
            foreach (string item in arr)
            {
                if (item.Equals(src))
                    return true;
            }
            return false;
        }

        #endregion

        #region Clean Resources

        /// <summary>
        /// Closes the Services key opened in OnLoad together with the designer components, which
        /// include the init timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_keyLocalKey != null))
            {
                m_keyLocalKey.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: five 91-pixel rows docked to the top of panMain under a 22-pixel header
        /// strip, with the scroll bar docked right and hidden until OnInit finds more than five
        /// rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceManageForm));
            this.ServiceName = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.DisplayName = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.Description = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.panTitle = new System.Windows.Forms.Panel();
            this.STState = new SSCO.ControlAdv.ColumnHeaderAdv();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.laState = new System.Windows.Forms.Label();
            this.panTop = new SSCO.ControlAdv.BasePanTop();
            this.m_tmrInit = new System.Windows.Forms.Timer(this.components);
            this.listViewAdvService1 = new ListViewAdvService();
            this.listViewAdvService2 = new ListViewAdvService();
            this.listViewAdvService3 = new ListViewAdvService();
            this.listViewAdvService4 = new ListViewAdvService();
            this.listViewAdvService5 = new ListViewAdvService();
            this.panMain.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.Size = new System.Drawing.Size(804, 52);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.listViewAdvService1);
            this.panMain.Controls.Add(this.listViewAdvService2);
            this.panMain.Controls.Add(this.listViewAdvService3);
            this.panMain.Controls.Add(this.listViewAdvService4);
            this.panMain.Controls.Add(this.listViewAdvService5);
            this.panMain.Controls.Add(this.panTitle);
            this.panMain.Controls.Add(this.vScrollBar1);
            this.panMain.Controls.Add(this.panTop);
            this.panMain.Size = new System.Drawing.Size(795, 513);
            // 
            // ServiceName
            // 
            this.ServiceName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ServiceName.BackgroundImage")));
            this.ServiceName.Dock = System.Windows.Forms.DockStyle.Left;
            this.ServiceName.Location = new System.Drawing.Point(0, 0);
            this.ServiceName.Name = "ServiceName";
            this.ServiceName.Size = new System.Drawing.Size(486, 22);
            this.ServiceName.TabIndex = 1;
            this.ServiceName.Text = "服务名";
            this.ServiceName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DisplayName
            // 
            this.DisplayName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DisplayName.BackgroundImage")));
            this.DisplayName.Dock = System.Windows.Forms.DockStyle.Left;
            this.DisplayName.Location = new System.Drawing.Point(486, 0);
            this.DisplayName.Name = "DisplayName";
            this.DisplayName.Size = new System.Drawing.Size(94, 22);
            this.DisplayName.TabIndex = 1;
            this.DisplayName.Text = "状态";
            this.DisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Description
            // 
            this.Description.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Description.BackgroundImage")));
            this.Description.Dock = System.Windows.Forms.DockStyle.Left;
            this.Description.Location = new System.Drawing.Point(580, 0);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(103, 22);
            this.Description.TabIndex = 1;
            this.Description.Text = "说明";
            this.Description.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panTitle
            // 
            this.panTitle.Controls.Add(this.STState);
            this.panTitle.Controls.Add(this.Description);
            this.panTitle.Controls.Add(this.DisplayName);
            this.panTitle.Controls.Add(this.ServiceName);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 37);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(778, 22);
            this.panTitle.TabIndex = 2;
            // 
            // STState
            // 
            this.STState.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("STState.BackgroundImage")));
            this.STState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.STState.Location = new System.Drawing.Point(683, 0);
            this.STState.Name = "STState";
            this.STState.Size = new System.Drawing.Size(95, 22);
            this.STState.TabIndex = 2;
            this.STState.Text = "是否关键";
            this.STState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(778, 37);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 476);
            this.vScrollBar1.TabIndex = 69;
            this.vScrollBar1.Visible = false;
            // 
            // laState
            // 
            this.laState.AutoSize = true;
            this.laState.BackColor = System.Drawing.Color.Transparent;
            this.laState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laState.Location = new System.Drawing.Point(16, 14);
            this.laState.Name = "laState";
            this.laState.Size = new System.Drawing.Size(44, 14);
            this.laState.TabIndex = 9;
            this.laState.Text = "已扫描";
            this.laState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panTop
            // 
            this.panTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panTop.BackgroundImage")));
            this.panTop.Controls.Add(this.laState);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.MaximumSize = new System.Drawing.Size(0, 37);
            this.panTop.MinimumSize = new System.Drawing.Size(0, 37);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(795, 37);
            this.panTop.TabIndex = 70;
            // 
            // m_tmrInit
            // 
            this.m_tmrInit.Interval = 300;
            // 
            // listViewAdvService1
            // 
            this.listViewAdvService1.BackColor = System.Drawing.Color.White;
            this.listViewAdvService1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewAdvService1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewAdvService1.ItemIndex = 0;
            this.listViewAdvService1.Location = new System.Drawing.Point(0, 423);
            this.listViewAdvService1.Name = "listViewAdvService1";
            this.listViewAdvService1.ServiceName = null;
            this.listViewAdvService1.Size = new System.Drawing.Size(778, 91);
            this.listViewAdvService1.TabIndex = 0;
            // 
            // listViewAdvService2
            // 
            this.listViewAdvService2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.listViewAdvService2.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewAdvService2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewAdvService2.ItemIndex = 0;
            this.listViewAdvService2.Location = new System.Drawing.Point(0, 332);
            this.listViewAdvService2.Name = "listViewAdvService2";
            this.listViewAdvService2.ServiceName = null;
            this.listViewAdvService2.Size = new System.Drawing.Size(778, 91);
            this.listViewAdvService2.TabIndex = 3;
            // 
            // listViewAdvService3
            // 
            this.listViewAdvService3.BackColor = System.Drawing.Color.White;
            this.listViewAdvService3.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewAdvService3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewAdvService3.ItemIndex = 0;
            this.listViewAdvService3.Location = new System.Drawing.Point(0, 241);
            this.listViewAdvService3.Name = "listViewAdvService3";
            this.listViewAdvService3.ServiceName = null;
            this.listViewAdvService3.Size = new System.Drawing.Size(778, 91);
            this.listViewAdvService3.TabIndex = 4;
            // 
            // listViewAdvService4
            // 
            this.listViewAdvService4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.listViewAdvService4.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewAdvService4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewAdvService4.ItemIndex = 0;
            this.listViewAdvService4.Location = new System.Drawing.Point(0, 150);
            this.listViewAdvService4.Name = "listViewAdvService4";
            this.listViewAdvService4.ServiceName = null;
            this.listViewAdvService4.Size = new System.Drawing.Size(778, 91);
            this.listViewAdvService4.TabIndex = 5;
            // 
            // listViewAdvService5
            // 
            this.listViewAdvService5.BackColor = System.Drawing.Color.White;
            this.listViewAdvService5.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewAdvService5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewAdvService5.ItemIndex = 0;
            this.listViewAdvService5.Location = new System.Drawing.Point(0, 59);
            this.listViewAdvService5.Name = "listViewAdvService5";
            this.listViewAdvService5.ServiceName = null;
            this.listViewAdvService5.Size = new System.Drawing.Size(778, 91);
            this.listViewAdvService5.TabIndex = 6;
            // 
            // ServiceManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 593);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ServiceManageForm";
            this.Opacity = 1D;
            this.Text = "服务优化";
            this.panMain.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container owning the init timer; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListViewAdvService listViewAdvService1;
        private ColumnHeaderAdv ServiceName;
        private ColumnHeaderAdv DisplayName;
        private ColumnHeaderAdv Description;
        private System.Windows.Forms.Panel panTitle;
        private ColumnHeaderAdv STState;
        private ListViewAdvService listViewAdvService2;
        private ListViewAdvService listViewAdvService3;
        private ListViewAdvService listViewAdvService4;
        private ListViewAdvService listViewAdvService5;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private BasePanTop panTop;
        private System.Windows.Forms.Label laState;
        private System.Windows.Forms.Timer m_tmrInit;

        #endregion
    }
}
