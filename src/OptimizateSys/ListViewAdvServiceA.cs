/*
 * A WinForms row control that shows one Windows service taken from a bound DataRowView and lets
 * the user start or stop it and change its start type. The host calls SetServiceInfo to bind the
 * row and icon; until then the constructor hides the texts, icon and status button at run time.
 * The status button keeps the raw status string in its Tag and uses it to choose between
 * StartService and StopService. Both methods update the row, the labels and the text colour
 * together. The context menu ticks the item matching the row's start type, and on click writes the
 * new value to the service's registry Start value before copying it into the row.
 */
namespace OptimizateSys
{
    using Common;
    using LanLib;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.ServiceProcess;
    using System.Windows.Forms;

    public partial class ListViewAdvServiceA : SSCO.ControlAdv.UserControl
    {
        private PictureBox PictureBoxServiceIcon;
        private Label LabelServiceName;
        private Label LabelDescriptionE;
        private Label LabelDescriptionD;
        private Label LabelStatus;
        private ContextMenuStrip ContextMenuStrip1;
        private ToolStripMenuItem MenuItemTimer;
        private ToolStripMenuItem MenuItemManual;
        private ToolStripMenuItem MenuItemDiable;
        private SSCO.ControlAdv.ButtonImgAdvB ButtonImgAdvServiceStatus;
        private ToolTip ToolTip1;
        private Panel PanelMain;
        private Common.ControlPosAdjustor ControlPosAdjustor;
        /// <summary>
        /// Set by SetServiceInfo from a row column compared with "True"; LabelDescriptionDClick
        /// does nothing unless it is set.
        /// </summary>
        private bool isLinkEnabled;
        /// <summary>
        /// Starts as Color.Empty and becomes White in OnLoad, which then applies it to the control
        /// and the panel.
        /// </summary>
        private Color BdColorWhite = Color.Empty;
        /// <summary>
        /// Bound by SetServiceInfo; the menu handlers, ModifyRegedit, StartService and StopService
        /// all read it, so it must be set before any of them run.
        /// </summary>
        private DataRowView rowView;
        /// <summary>
        /// Backs ItemIndex; SetBackColor uses its parity for striping.
        /// </summary>
        private int iIndex;
        private string sServiceName;
        private IContainer components;

        public event SelectedItemDelegate SelectedItem;

        public ListViewAdvServiceA()
        {
            this.InitializeComponent();
            // The clearing runs only when there is no designer host and the license mode is not
            // design time, so the designer still shows the texts set in InitializeComponent.
            if (this.GetService(typeof(IDesignerHost)) == null)
            {
                if (!LicenseManager.UsageMode.Equals(LicenseUsageMode.Designtime))
                {
                    this.LabelServiceName.Text = null;
                    this.LabelDescriptionD.Text = null;
                    this.LabelDescriptionE.Text = null;
                    this.LabelStatus.Text = null;
                    // Kept hidden until SetServiceInfo makes the button and icon visible again.
                    this.ButtonImgAdvServiceStatus.Visible = false;
                    this.PictureBoxServiceIcon.Visible = false;
                }
            }
        }

        private void LabelDescriptionDClick(object sender, EventArgs e)
        {
            if (this.isLinkEnabled)
            {
                // Builds the Process.Start argument from two resource strings placed around the
                // displayed service name.
                Process.Start(MemoryAccess.MemoryPatcher.DecryptResourceString(7122) + this.LabelServiceName.Text + MemoryAccess.MemoryPatcher.DecryptResourceString(7206));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            this.BdColorWhite = Color.White;
            // The enter and leave handlers go on the control and on every child, so the highlight
            // holds while the pointer moves between children.
            base.MouseEnter += new EventHandler(this.SetColor);
            base.MouseLeave += new EventHandler(this.ResetColor);
            this.PictureBoxServiceIcon.MouseEnter += new EventHandler(this.SetColor);
            this.PictureBoxServiceIcon.MouseLeave += new EventHandler(this.ResetColor);
            this.LabelServiceName.MouseEnter += new EventHandler(this.SetColor);
            this.LabelServiceName.MouseLeave += new EventHandler(this.ResetColor);
            this.LabelDescriptionD.MouseEnter += new EventHandler(this.SetColor);
            this.LabelDescriptionD.MouseLeave += new EventHandler(this.ResetColor);
            this.LabelDescriptionE.MouseEnter += new EventHandler(this.SetColor);
            this.LabelDescriptionE.MouseLeave += new EventHandler(this.ResetColor);
            this.LabelStatus.MouseEnter += new EventHandler(this.SetColor);
            this.LabelStatus.MouseLeave += new EventHandler(this.ResetColor);
            this.ButtonImgAdvServiceStatus.MouseEnter += new EventHandler(this.SetColor);
            this.ButtonImgAdvServiceStatus.MouseLeave += new EventHandler(this.ResetColor);
            this.PanelMain.MouseEnter += new EventHandler(this.SetColor);
            this.PanelMain.MouseLeave += new EventHandler(this.ResetColor);
            // Double click and mouse click are wired only to the control itself and to
            // LabelDescriptionE, which InitializeComponent hides.
            base.DoubleClick += new EventHandler(this.OpenServicePath);
            this.LabelDescriptionE.DoubleClick += new EventHandler(this.OpenServicePath);
            base.MouseClick += new MouseEventHandler(this.OnItemMouseClick);
            this.LabelDescriptionE.MouseClick += new MouseEventHandler(this.OnItemMouseClick);
            // Created here, so GetLanText, which calls ReSet on it, must not run before OnLoad;
            // SetServiceInfo and the menu handlers all go through GetLanText. The status button is
            // kept 10 pixels from the right edge.
            this.ControlPosAdjustor = new Common.ControlPosAdjustor();
            this.ControlPosAdjustor.AddControlRight(this.ButtonImgAdvServiceStatus, null, 10);
            this.ControlPosAdjustor.ReSet();
            this.LabelDescriptionD.Click += new EventHandler(this.LabelDescriptionDClick);
            this.BackColor = this.BdColorWhite;
            this.PanelMain.BackColor = this.BdColorWhite;
            base.OnLoad(e);
        }

        private void ResetColor(object sender, EventArgs e)
        {
            // Sets White directly rather than calling SetBackColor, so any odd-row stripe is
            // replaced after a hover.
            this.BackColor = Color.White;
            this.PanelMain.BackColor = Color.White;
            // base.MouseLeave is itself wired to this handler, so raising it from a child's event
            // re-enters with sender equal to this; the check stops that second call from raising
            // it again.
            if (!ReferenceEquals(sender, this))
            {
                base.OnMouseLeave(e);
            }
        }

        private void SetColor(object sender, EventArgs e)
        {
            // Every hover takes focus, which also happens when the pointer crosses a child.
            this.Focus();
            this.BackColor = Color.FromArgb(0xc1, 0xe4, 0xf8);
            // The panel sits at (1,1) inside the control, so the darker control colour shows as a
            // one-pixel edge around the lighter panel.
            this.PanelMain.BackColor = Color.FromArgb(0xeb, 0xf7, 250);
            if (!ReferenceEquals(sender, this))
            {
                base.OnMouseEnter(e);
            }
        }

        private void OpenServicePath(object sender, EventArgs e)
        {
            // Opens the location of the path held in the bound row. It needs SetServiceInfo to
            // have set rowView first.
            CMM.SelectFile(this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(7254)].ToString());
        }

        public void SetButtonVisible(bool bVisible)
        {
        }

        private void SetForeColor(bool enabled)
        {
            // Callers pass false for a running service, so running services show in dark grey and
            // all other statuses in this blue.
            Color c = Color.FromArgb(0x36, 0xa5, 0xd1);
            if (!enabled)
            {
                c = Color.DarkGray;
            }
            this.LabelDescriptionE.ForeColor = c;
            this.LabelStatus.ForeColor = c;
            this.LabelDescriptionD.ForeColor = c;
            this.LabelServiceName.ForeColor = c;
        }

        public void SetBackColor()
        {
            // Example: ItemIndex 3 gives 3 % 2 = 1 and the pale colour, and ItemIndex 4 gives
            // white. A negative odd index gives -1, which is not 0, so it is also pale.
            if ((this.ItemIndex % 2) == 0)
            {
                this.BackColor = Color.White;
            }
            else
            {
                this.BackColor = Color.FromArgb(0xf7, 0xfd, 0xfe);
            }
        }

        private void OnItemMouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Column names come from DecryptResourceString; each indexer throws if the row lacks that
        /// column.
        /// </summary>
        internal void SetServiceInfo(DataRowView row, Image icon)
        {
            this.ButtonImgAdvServiceStatus.Visible = true;
            this.PictureBoxServiceIcon.Visible = true;
            this.rowView = row;
            this.PictureBoxServiceIcon.Image = icon;
            this.LabelServiceName.Text = row[MemoryAccess.MemoryPatcher.DecryptResourceString(7282)].ToString();
            this.LabelDescriptionE.Text = row[MemoryAccess.MemoryPatcher.DecryptResourceString(7308)].ToString();
            // The untranslated status goes into the button Tag below, while the label shows its
            // translation.
            string status = row[MemoryAccess.MemoryPatcher.DecryptResourceString(7334)].ToString();
            this.LabelStatus.Text = this.GetLanText(status);
            this.LabelDescriptionD.Text = this.GetLanText(row[MemoryAccess.MemoryPatcher.DecryptResourceString(7364)].ToString());
            this.isLinkEnabled = false;
            this.LabelDescriptionD.Cursor = Cursors.Default;
            // The exact-case comparison matches the ToString of a boolean true, so the column can
            // be bool or string.
            if (row[MemoryAccess.MemoryPatcher.DecryptResourceString(7380)].ToString().Equals("True"))
            {
                this.LabelDescriptionD.Cursor = Cursors.Hand;
                this.isLinkEnabled = true;
            }
            this.ButtonImgAdvServiceStatus.Tag = status;
            // Only the exact string "Running" counts as running. A status such as "Paused" gets
            // the start text and blue colour, yet its Tag is not "Stopped", so clicking the button
            // calls StopService.
            if (status.Equals("Running"))
            {
                this.ButtonImgAdvServiceStatus.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ButtonImgAdvServiceStatus_Text");
                this.SetForeColor(false);
            }
            else
            {
                this.ButtonImgAdvServiceStatus.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ButtonImgAdvStart_Text");
                this.SetForeColor(true);
            }
            // The tooltip shows the LabelDescriptionE text, because that label itself stays
            // hidden.
            this.ToolTip1.SetToolTip(this.LabelServiceName, this.LabelDescriptionE.Text);
        }

        /// <summary>
        /// Setting this does not repaint; call SetBackColor afterwards to apply the stripe.
        /// </summary>
        public int ItemIndex
        {
            get
            {
                return this.iIndex;
            }
            set
            {
                this.iIndex = value;
            }
        }

        public string ServiceName
        {
            get
            {
                return this.sServiceName;
            }
            set
            {
                this.sServiceName = value;
            }
        }

        private void ContextMenuOpening(object sender, CancelEventArgs e)
        {
            string startType = this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(7492)].ToString();
            // These values follow the Windows service Start values 2 (automatic), 3 (manual) and 4
            // (disabled). Any other value leaves the ticks as the previous opening set them.
            if (startType.Equals("2"))
            {
                this.MenuItemTimer.Checked = true;
                this.MenuItemManual.Checked = false;
                this.MenuItemDiable.Checked = false;
            }
            else if (startType.Equals("3"))
            {
                this.MenuItemTimer.Checked = false;
                this.MenuItemManual.Checked = true;
                this.MenuItemDiable.Checked = false;
            }
            else if (startType.Equals("4"))
            {
                this.MenuItemTimer.Checked = false;
                this.MenuItemManual.Checked = false;
                this.MenuItemDiable.Checked = true;
            }
            // Texts are looked up again on each opening, so a language change shows the next time
            // the menu opens.
            this.MenuItemTimer.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ContextMenuStrip1_MenuItemTimer_Text");
            this.MenuItemManual.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ContextMenuStrip1_MenuItemManual_Text");
            this.MenuItemDiable.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ContextMenuStrip1_MenuItemDiable_Text");
        }

        private void ContextMenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem is ToolStripMenuItem)
            {
                // The menu is hidden and messages are pumped first, so it is gone from the screen
                // before the blocking registry or service call.
                this.ContextMenuStrip1.Hide();
                Application.DoEvents();
                string itemTag = e.ClickedItem.Tag.ToString();
                if (itemTag.Equals("Timer"))
                {
                    // The row changes only when the registry write reports success; EndEdit then
                    // commits the edit to the row.
                    if (this.ModifyRegedit(2))
                    {
                        this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(7734)] = 2;
                        this.rowView.EndEdit();
                    }
                }
                else if (itemTag.Equals("Manual"))
                {
                    if (this.ModifyRegedit(3))
                    {
                        this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(7778)] = 3;
                        this.rowView.EndEdit();
                    }
                }
                else if (itemTag.Equals("Diable"))
                {
                    if (this.ModifyRegedit(4))
                    {
                        this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(7826)] = 4;
                        this.rowView.EndEdit();
                    }
                }
                else if (itemTag.Equals("Start"))
                {
                    this.StartService();
                }
                else if (itemTag.Equals("Stop"))
                {
                    this.StopService();
                }
            }
        }

        /// <summary>
        /// Writes the DWORD Start value under HKLM\SYSTEM\CurrentControlSet\Services\&lt;row
        /// value&gt;. For example, 4 under that key sets the start type the menu shows as Diable.
        /// It returns false both when SetValue returns false and when an exception is reported
        /// through ExceptionAdv.
        /// </summary>
        public bool ModifyRegedit(int iValue)
        {
            bool result = false;
            try
            {
                string regPath = @"SYSTEM\CurrentControlSet\Services\" + this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(7962)].ToString();
                result = OperateReg.SetValue(OperateReg.RegType.HKEY_LOCAL_MACHINE, regPath, "Start", RegistryValueKind.DWord, iValue);
            }
            catch (Exception exception)
            {
                ExceptionAdv.SetException(exception, this.FindForm());
            }
            return result;
        }

        private void StartService()
        {
            string serviceName = this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(8002)].ToString();
            // Takes a snapshot of all services and matches the name case-insensitively; the loop
            // breaks at the first match, and nothing changes if none matches.
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController controller in services)
            {
                if (controller.ServiceName.Equals(serviceName, StringComparison.CurrentCultureIgnoreCase))
                {
                    try
                    {
                        // Start returns without waiting for the service to reach Running, yet the
                        // row is marked "Running" at once. If Start throws, the row and labels
                        // keep their old values.
                        controller.Start();
                        this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(8028)] = "Running";
                        this.rowView.EndEdit();
                        this.LabelStatus.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ButtonImgAdvStop_Text");
                        this.ButtonImgAdvServiceStatus.Tag = "Running";
                        this.ButtonImgAdvServiceStatus.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ButtonImgAdvServiceStatus_Text");
                        this.SetForeColor(false);
                    }
                    catch (Exception exception)
                    {
                        ExceptionAdv.SetException(exception, this.FindForm());
                    }
                    break;
                }
            }
            // Every controller in the snapshot is disposed, including those after the match.
            foreach (ServiceController controller in services)
            {
                controller.Dispose();
            }
        }

        private void StopService()
        {
            string serviceName = this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(8124)].ToString();
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController controller in services)
            {
                if (controller.ServiceName.Equals(serviceName, StringComparison.CurrentCultureIgnoreCase))
                {
                    try
                    {
                        // Stop throws if the service cannot be stopped; the catch then leaves the
                        // row, Tag and labels unchanged.
                        controller.Stop();
                        this.rowView[MemoryAccess.MemoryPatcher.DecryptResourceString(8150)] = "Stopped";
                        this.rowView.EndEdit();
                        this.LabelStatus.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ButtonImgAdvStart_Text");
                        this.ButtonImgAdvServiceStatus.Tag = "Stopped";
                        this.ButtonImgAdvServiceStatus.Text = this.GetLanText("OptimizateSys_ListViewAdvServiceA_ButtonImgAdvStart_Text");
                        this.SetForeColor(true);
                    }
                    catch (Exception exception)
                    {
                        ExceptionAdv.SetException(exception, this.FindForm());
                    }
                    break;
                }
            }
            foreach (ServiceController controller in services)
            {
                controller.Dispose();
            }
        }

        /// <summary>
        /// Text starts null and is filled by reference from the section
        /// "OptimizateSys_ListViewAdvService". ReSet runs before the caller assigns the returned
        /// text.
        /// </summary>
        private string GetLanText(string key)
        {
            string text = null;
            Languager.GetLanText(ref text, "OptimizateSys_ListViewAdvService", key);
            this.ControlPosAdjustor.ReSet();
            return text;
        }

        private void ButtonImgAdvServiceStatusClick(object sender, EventArgs e)
        {
            // Only "Stopped" starts the service; any other Tag, including "Running" and statuses
            // such as "Paused", stops it. The Tag is set in SetServiceInfo, and the button stays
            // hidden until then.
            string state = this.ButtonImgAdvServiceStatus.Tag.ToString();
            if (state.Equals("Stopped"))
            {
                this.StartService();
            }
            else
            {
                this.StopService();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and the tooltip, which are created with it in
            // InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the icon, labels and status button inside PanelMain, wires the menu's Opening
        /// and ItemClicked handlers, and attaches the menu to the status button through
        /// DragContextMenu. The texts set here are cleared by the constructor at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListViewAdvServiceA));
            this.PictureBoxServiceIcon = new PictureBox();
            this.LabelServiceName = new Label();
            this.LabelDescriptionE = new Label();
            this.LabelDescriptionD = new Label();
            this.LabelStatus = new Label();
            this.ContextMenuStrip1 = new ContextMenuStrip(this.components);
            this.MenuItemTimer = new ToolStripMenuItem();
            this.MenuItemManual = new ToolStripMenuItem();
            this.MenuItemDiable = new ToolStripMenuItem();
            this.ButtonImgAdvServiceStatus = new SSCO.ControlAdv.ButtonImgAdvB();
            this.ToolTip1 = new ToolTip(this.components);
            this.PanelMain = new Panel();
            ((ISupportInitialize) this.PictureBoxServiceIcon).BeginInit();
            this.ContextMenuStrip1.SuspendLayout();
            this.PanelMain.SuspendLayout();
            base.SuspendLayout();
            this.PictureBoxServiceIcon.BackColor = Color.Transparent;
            this.PictureBoxServiceIcon.Image = (Image) resources.GetObject("PictureBoxServiceIcon.Image");
            this.PictureBoxServiceIcon.Location = new Point(8, 5);
            this.PictureBoxServiceIcon.Name = "PictureBoxServiceIcon";
            this.PictureBoxServiceIcon.Size = new Size(0x20, 0x20);
            this.PictureBoxServiceIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            this.PictureBoxServiceIcon.TabIndex = 9;
            this.PictureBoxServiceIcon.TabStop = false;
            this.LabelServiceName.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.LabelServiceName.AutoEllipsis = true;
            this.LabelServiceName.BackColor = Color.Transparent;
            this.LabelServiceName.Cursor = Cursors.Default;
            this.LabelServiceName.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelServiceName.ForeColor = Color.FromArgb(0x36, 0xa5, 0xd1);
            this.LabelServiceName.Location = new Point(0x2e, 14);
            this.LabelServiceName.Name = "LabelServiceName";
            this.LabelServiceName.Size = new Size(0x107, 0x12);
            this.LabelServiceName.TabIndex = 11;
            this.LabelServiceName.Text = "Service Name";
            this.LabelDescriptionE.AutoEllipsis = true;
            this.LabelDescriptionE.BackColor = Color.Transparent;
            this.LabelDescriptionE.Font = new Font("Microsoft Sans Serif", 8.75f);
            this.LabelDescriptionE.ForeColor = Color.Black;
            this.LabelDescriptionE.Location = new Point(0x30, 0x21);
            this.LabelDescriptionE.Name = "LabelDescriptionE";
            this.LabelDescriptionE.Size = new Size(0x1b9, 10);
            this.LabelDescriptionE.TabIndex = 10;
            this.LabelDescriptionE.Text = "描述";
            this.LabelDescriptionE.Visible = false;
            this.LabelDescriptionD.BackColor = Color.Transparent;
            this.LabelDescriptionD.Font = new Font("新宋体", 9f, FontStyle.Bold);
            this.LabelDescriptionD.ForeColor = Color.FromArgb(0x36, 0xa5, 0xd1);
            this.LabelDescriptionD.Location = new Point(0x1b6, 0x0e);
            this.LabelDescriptionD.Name = "LabelDescriptionD";
            this.LabelDescriptionD.Size = new Size(0x49, 14);
            this.LabelDescriptionD.TabIndex = 13;
            this.LabelDescriptionD.Text = "自启动";
            this.LabelDescriptionD.TextAlign = ContentAlignment.MiddleCenter;
            this.LabelStatus.BackColor = Color.Transparent;
            this.LabelStatus.Font = new Font("新宋体", 9f, FontStyle.Bold);
            this.LabelStatus.ForeColor = Color.FromArgb(0x36, 0xa5, 0xd1);
            this.LabelStatus.Location = new Point(0x167, 14);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new Size(0x54, 14);
            this.LabelStatus.TabIndex = 13;
            this.LabelStatus.Text = "运行状态";
            this.LabelStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.MenuItemTimer, this.MenuItemManual, this.MenuItemDiable });
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.Size = new Size(0x87, 70);
            this.ContextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.ContextMenuClicked);
            this.ContextMenuStrip1.Opening += new CancelEventHandler(this.ContextMenuOpening);
            this.MenuItemTimer.Name = "MenuItemTimer";
            this.MenuItemTimer.Size = new Size(0x86, 0x16);
            this.MenuItemTimer.Tag = "Timer";
            this.MenuItemTimer.Text = "Timer";
            this.MenuItemManual.Name = "MenuItemManual";
            this.MenuItemManual.Size = new Size(0x86, 0x16);
            this.MenuItemManual.Tag = "Manual";
            this.MenuItemManual.Text = "Manual";
            this.MenuItemDiable.Name = "MenuItemDiable";
            this.MenuItemDiable.Size = new Size(0x86, 0x16);
            this.MenuItemDiable.Tag = "Diable";
            this.MenuItemDiable.Text = "Diable";
            this.ButtonImgAdvServiceStatus.Checked = false;
            this.ButtonImgAdvServiceStatus.DragContextMenu = this.ContextMenuStrip1;
            this.ButtonImgAdvServiceStatus.Location = new Point(0x205, 9);
            this.ButtonImgAdvServiceStatus.MainButtonEnabled = true;
            this.ButtonImgAdvServiceStatus.Name = "ButtonImgAdvServiceStatus";
            this.ButtonImgAdvServiceStatus.Object1 = null;
            this.ButtonImgAdvServiceStatus.Object2 = null;
            this.ButtonImgAdvServiceStatus.Size = new Size(0x45, 0x1c);
            this.ButtonImgAdvServiceStatus.TabIndex = 0x10;
            this.ButtonImgAdvServiceStatus.Text = "启动";
            this.ButtonImgAdvServiceStatus.UTextFont = new Font("新宋体", 9f);
            this.ButtonImgAdvServiceStatus.UTextForeColor = Color.FromArgb(0x36, 0x43, 0x48);
            this.ButtonImgAdvServiceStatus.Click += new EventHandler(this.ButtonImgAdvServiceStatusClick);
            this.PanelMain.BackColor = Color.White;
            this.PanelMain.Controls.Add(this.PictureBoxServiceIcon);
            this.PanelMain.Controls.Add(this.LabelDescriptionE);
            this.PanelMain.Controls.Add(this.LabelStatus);
            this.PanelMain.Controls.Add(this.ButtonImgAdvServiceStatus);
            this.PanelMain.Controls.Add(this.LabelServiceName);
            this.PanelMain.Controls.Add(this.LabelDescriptionD);
            this.PanelMain.Location = new Point(1, 1);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new Size(0x25f, 0x33);
            this.PanelMain.TabIndex = 0x11;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            base.Controls.Add(this.PanelMain);
            this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "ListViewAdvServiceA";
            base.Size = new Size(0x259, 0x35);
            ((ISupportInitialize) this.PictureBoxServiceIcon).EndInit();
            this.ContextMenuStrip1.ResumeLayout(false);
            this.PanelMain.ResumeLayout(false);
            this.PanelMain.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
