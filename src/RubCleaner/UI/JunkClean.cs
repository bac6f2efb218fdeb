/*
 * Shows junk-file categories as top-level check-box nodes, scans the checked ones with a
 * RubbishCleaner on a background thread, then deletes what was found on a second background thread
 * and reports the totals. Control flows from StartLoad or btnClean_Click into ScanRubbish, and
 * from btnScan_Click into CleanRubbish, which needs the cleaner built by an earlier scan. The
 * shared state field drives both btnClean_Click's start, pause or resume choice and the button and
 * tree enabling in UpdateControlState. A finished clean adds its size to a total stored in user
 * options and raises ClearRubbish with the new total, while CleanFail merges failed paths into an
 * XML table file.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Common;
using LanLib;
using SSCO.Core;

namespace RubCleaner.UI
{
    public partial class JunkClean : SSCO.ControlAdv.UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JunkClean));
            this.lbClearAll = new SSCO.ControlAdv.ButtonLabel();
            this.lbSelAll = new SSCO.ControlAdv.ButtonLabel();
            this.lbSelNon = new SSCO.ControlAdv.ButtonLabel();
            this.btnClean = new SSCO.ControlAdv.ButtonImgAdv();
            this.btnStop = new SSCO.ControlAdv.ButtonImgAdv();
            this.btnScan = new SSCO.ControlAdv.ButtonImgAdv();
            this.loadingCircle = new SSCO.ControlAdv.LoadingCircle();
            this.lbRubTip = new System.Windows.Forms.Label();
            this.basePanBottom = new SSCO.ControlAdv.BasePanBottom();
            this.basePanTop = new SSCO.ControlAdv.BasePanTop();
            this.tvRubbish = new SSCO.ControlAdv.TreeViewAdv();
            this.basePanBottom.SuspendLayout();
            this.basePanTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbClearAll
            // 
            this.lbClearAll.BackColor = System.Drawing.Color.Transparent;
            this.lbClearAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbClearAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(126)))), ((int)(((byte)(203)))));
            this.lbClearAll.Location = new System.Drawing.Point(78, 18);
            this.lbClearAll.Name = "lbClearAll";
            this.lbClearAll.Size = new System.Drawing.Size(69, 16);
            this.lbClearAll.TabIndex = 75;
            this.lbClearAll.TabStop = true;
            this.lbClearAll.Text = "取消全选";
            this.lbClearAll.UseCompatibleTextRendering = true;
            this.lbClearAll.Click += new System.EventHandler(this.lbClearAll_Click);
            // 
            // lbSelAll
            // 
            this.lbSelAll.BackColor = System.Drawing.Color.Transparent;
            this.lbSelAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSelAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(126)))), ((int)(((byte)(203)))));
            this.lbSelAll.Location = new System.Drawing.Point(16, 18);
            this.lbSelAll.Name = "lbSelAll";
            this.lbSelAll.Size = new System.Drawing.Size(54, 16);
            this.lbSelAll.TabIndex = 75;
            this.lbSelAll.TabStop = true;
            this.lbSelAll.Text = "全部选中";
            this.lbSelAll.UseCompatibleTextRendering = true;
            this.lbSelAll.Click += new System.EventHandler(this.lbSelAll_Click);
            // 
            // lbSelNon
            // 
            this.lbSelNon.BackColor = System.Drawing.Color.Transparent;
            this.lbSelNon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSelNon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(126)))), ((int)(((byte)(203)))));
            this.lbSelNon.Location = new System.Drawing.Point(155, 18);
            this.lbSelNon.Name = "lbSelNon";
            this.lbSelNon.Size = new System.Drawing.Size(72, 16);
            this.lbSelNon.TabIndex = 75;
            this.lbSelNon.TabStop = true;
            this.lbSelNon.Text = "推荐默认项";
            this.lbSelNon.UseCompatibleTextRendering = true;
            this.lbSelNon.Click += new System.EventHandler(this.lbSelNon_Click);
            // 
            // btnClean
            // 
            this.btnClean.BackColor = System.Drawing.Color.Transparent;
            this.btnClean.Checked = false;
            this.btnClean.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClean.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnClean.Location = new System.Drawing.Point(380, 12);
            this.btnClean.MaximumSize = new System.Drawing.Size(0, 28);
            this.btnClean.MinimumSize = new System.Drawing.Size(69, 28);
            this.btnClean.Name = "btnClean";
            this.btnClean.Object1 = null;
            this.btnClean.Object2 = null;
            this.btnClean.Size = new System.Drawing.Size(69, 28);
            this.btnClean.TabIndex = 20;
            this.btnClean.Text = "清理";
            this.btnClean.UTextFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClean.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.Checked = false;
            this.btnStop.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnStop.Location = new System.Drawing.Point(455, 12);
            this.btnStop.MaximumSize = new System.Drawing.Size(0, 28);
            this.btnStop.MinimumSize = new System.Drawing.Size(69, 28);
            this.btnStop.Name = "btnStop";
            this.btnStop.Object1 = null;
            this.btnStop.Object2 = null;
            this.btnStop.Size = new System.Drawing.Size(69, 28);
            this.btnStop.TabIndex = 72;
            this.btnStop.Text = "停";
            this.btnStop.UTextFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnScan
            // 
            this.btnScan.BackColor = System.Drawing.Color.Transparent;
            this.btnScan.Checked = false;
            this.btnScan.Enabled = false;
            this.btnScan.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnScan.Location = new System.Drawing.Point(530, 12);
            this.btnScan.MaximumSize = new System.Drawing.Size(0, 28);
            this.btnScan.MinimumSize = new System.Drawing.Size(69, 28);
            this.btnScan.Name = "btnScan";
            this.btnScan.Object1 = null;
            this.btnScan.Object2 = null;
            this.btnScan.Size = new System.Drawing.Size(69, 28);
            this.btnScan.TabIndex = 20;
            this.btnScan.Text = "扫描";
            this.btnScan.UTextFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScan.UTextForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(131)))), ((int)(((byte)(208)))));
            this.loadingCircle.InnerCircleRadius = 5;
            this.loadingCircle.Location = new System.Drawing.Point(10, 7);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 6;
            this.loadingCircle.OuterCircleRadius = 6;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(23, 23);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.TabIndex = 9;
            this.loadingCircle.Text = "loadingStatus";
            // 
            // lbRubTip
            // 
            this.lbRubTip.AutoSize = true;
            this.lbRubTip.BackColor = System.Drawing.Color.Transparent;
            this.lbRubTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRubTip.Location = new System.Drawing.Point(40, 10);
            this.lbRubTip.Name = "lbRubTip";
            this.lbRubTip.Size = new System.Drawing.Size(44, 14);
            this.lbRubTip.TabIndex = 8;
            this.lbRubTip.Text = "label1";
            // 
            // basePanBottom
            // 
            this.basePanBottom.BackColor = System.Drawing.Color.White ;
            this.basePanBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("basePanBottom.BackgroundImage")));
            this.basePanBottom.Controls.Add(this.btnClean);
            this.basePanBottom.Controls.Add(this.lbClearAll);
            this.basePanBottom.Controls.Add(this.btnStop);
            this.basePanBottom.Controls.Add(this.lbSelAll);
            this.basePanBottom.Controls.Add(this.btnScan);
            this.basePanBottom.Controls.Add(this.lbSelNon);
            this.basePanBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.basePanBottom.Location = new System.Drawing.Point(0, 379);
            this.basePanBottom.MaximumSize = new System.Drawing.Size(0, 45);
            this.basePanBottom.MinimumSize = new System.Drawing.Size(0, 45);
            this.basePanBottom.Name = "basePanBottom";
            this.basePanBottom.Size = new System.Drawing.Size(618, 45);
            this.basePanBottom.TabIndex = 12;
            // 
            // basePanTop
            // 
            this.basePanTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("basePanTop.BackgroundImage")));
            this.basePanTop.Controls.Add(this.loadingCircle);
            this.basePanTop.Controls.Add(this.lbRubTip);
            this.basePanTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.basePanTop.Location = new System.Drawing.Point(0, 0);
            this.basePanTop.MaximumSize = new System.Drawing.Size(0, 37);
            this.basePanTop.MinimumSize = new System.Drawing.Size(0, 37);
            this.basePanTop.Name = "basePanTop";
            this.basePanTop.Size = new System.Drawing.Size(618, 37);
            this.basePanTop.TabIndex = 13;
            // 
            // tvRubbish
            // 
            this.tvRubbish.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvRubbish.CheckBoxes = true;
            this.tvRubbish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvRubbish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.tvRubbish.Location = new System.Drawing.Point(0, 37);
            this.tvRubbish.Name = "tvRubbish";
            this.tvRubbish.Size = new System.Drawing.Size(618, 342);
            this.tvRubbish.TabIndex = 14;
            this.tvRubbish.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvRubbish_AfterCheck);
            // 
            // JunkClean
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tvRubbish);
            this.Controls.Add(this.basePanBottom);
            this.Controls.Add(this.basePanTop);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(67)))), ((int)(((byte)(72)))));
            this.Name = "JunkClean";
            this.Size = new System.Drawing.Size(618, 424);
            this.basePanBottom.ResumeLayout(false);
            this.basePanTop.ResumeLayout(false);
            this.basePanTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbRubTip;
        private SSCO.ControlAdv.BasePanBottom basePanBottom;
        private SSCO.ControlAdv.ButtonImgAdv btnScan;
        private SSCO.ControlAdv.BasePanTop basePanTop;
        private SSCO.ControlAdv.LoadingCircle loadingCircle;
        private SSCO.ControlAdv.TreeViewAdv tvRubbish;
        private SSCO.ControlAdv.ButtonImgAdv btnClean;
        private SSCO.ControlAdv.ButtonLabel lbClearAll;
        private SSCO.ControlAdv.ButtonLabel lbSelAll;
        private SSCO.ControlAdv.ButtonLabel lbSelNon;
        private SSCO.ControlAdv.ButtonImgAdv btnStop;

        /// <summary>
        /// Raised only from the CleanFinished branch of UpdateControlState, with the stored running
        /// total plus the size cleaned in this run.
        /// </summary>
        public event ClearRubbishDeleage ClearRubbish;

        /// <summary>
        /// Read and written both on the UI thread and by the scan and clean worker threads.
        /// </summary>
        private CleanState state = CleanState.Idle;
        /// <summary>
        /// Scratch value, reused for each of the two directory checks in InitRubbishNodes.
        /// </summary>
        private string checkPath = null;
        private string appDataPath = null;
        private string localAppDataPath = null;
        /// <summary>
        /// Null until the first scan starts; btnStop_Click and the pause and resume branches of
        /// btnClean_Click dereference it, and btnStop stays disabled until UpdateControlState
        /// enters Scanning.
        /// </summary>
        private Thread scanThread = null;
        private Thread cleanThread = null;
        /// <summary>
        /// Reset at the start of each scan and summed per node during cleaning from the node's
        /// scanned FileSize, so it reports what the scan found rather than counting each deletion.
        /// </summary>
        private long cleanedSize = 0L;
        private long cleanedCount = 0L;
        private ControlPosAdjustor leftAdjustor = null;
        private ControlPosAdjustor rightAdjustor = null;
        /// <summary>
        /// Replaced by a new instance on every scan; CleanRubbish reads the totals this instance
        /// gathered.
        /// </summary>
        private RubbishCleaner cleaner = null;
        /// <summary>
        /// Node whose category the cleaner is computing now; UpdateCurrentNode copies the cleaner's
        /// current counters into it.
        /// </summary>
        private DirectoryTreeNode currentNode = null;

        public JunkClean()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The adjustors must exist before InitControlLan runs, because it calls methods on
            // leftAdjustor and would throw a NullReferenceException if they were still null.
            leftAdjustor = new ControlPosAdjustor();
            rightAdjustor = new ControlPosAdjustor();
            leftAdjustor.AddControlLeftWithAuto(lbSelAll, new Control[] { lbClearAll, lbSelNon });
            rightAdjustor.AddControlRightWithAuto(btnScan, new Control[] { btnClean, btnStop });
            // Also rebuilds the tree nodes, so it must come after the adjustors are set up.
            InitControlLan();
            base.OnLoad(e);
        }

        /// <summary>
        /// Restores the default checks and starts a scan at once by calling the click handler
        /// directly; btnScan stays disabled so deletion cannot start before a scan has created the
        /// cleaner.
        /// </summary>
        protected override void StartLoad()
        {
            SelectDefaultItems();
            btnClean.Enabled = true;
            btnStop.Enabled = false;
            btnScan.Enabled = false;
            btnClean_Click(null, null);
        }

        /// <summary>
        /// Looks only at top-level nodes, and as a side effect shows a tip each time it is read
        /// while nothing is checked.
        /// </summary>
        private bool HasCheckedItem
        {
            get
            {
                foreach (DirectoryTreeNode node in tvRubbish.Nodes)
                {
                    if (node.Checked)
                    {
                        return true;
                    }
                }
                string title = null;
                string message = null;
                Languager.GetLanText(ref title, Name, "");
                Languager.GetLanText(ref message, Name, "");
                CMM.ShowTip(title, message, false, this);
                return false;
            }
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            if (!HasCheckedItem)
            {
                return;
            }
            // A new scan can start from any resting state; it replaces the cleaner and resets the
            // cleaned counters.
            if (state == CleanState.Idle || state == CleanState.ScanFinished || state == CleanState.CleanFinished || state == CleanState.CleanStopped)
            {
                state = CleanState.Scanning;
                scanThread = new Thread(new ThreadStart(ScanRubbish));
                scanThread.IsBackground = true;
                scanThread.Start();
                // The spinner is switched on only if the worker is still running right after
                // Start.
                if (scanThread.IsAlive)
                {
                    loadingCircle.Active = true;
                }
            }
            else if (state == CleanState.Scanning)
            {
                // A click during a scan pauses it: the thread is suspended and the cleaner's timer
                // stopped until the next click.
                loadingCircle.Active = false;
                scanThread.Suspend();
                cleaner.StopTimer();
                state = CleanState.ScanPaused;
            }
            else
            {
                // Reached from ScanPaused (btnClean is disabled while Cleaning); if the worker has
                // already ended it returns without changing the state or the controls.
                loadingCircle.Active = true;
                if (scanThread.ThreadState == ThreadState.Stopped)
                {
                    return;
                }
                scanThread.Resume();
                state = CleanState.Scanning;
                cleaner.StartTimer();
            }
            UpdateControlState();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Returns quietly once the scan thread has ended.
            if (scanThread.ThreadState != ThreadState.Stopped)
            {
                loadingCircle.Active = false;
                // The thread is a background thread, so while suspended its state is exactly
                // Background plus Suspended; it is resumed first because Thread.Abort throws
                // ThreadStateException on a suspended thread.
                if (scanThread.ThreadState == (ThreadState.Background | ThreadState.Suspended))
                {
                    scanThread.Resume();
                }
                scanThread.Abort();
                cleaner.StopTimer();
                // Marked ScanFinished so the results gathered so far can still be deleted.
                state = CleanState.ScanFinished;
                UpdateControlState();
            }
        }

        /// <summary>
        /// Starts deletion on a background thread; the button is enabled only in the ScanFinished
        /// branch of UpdateControlState or in ScanRubbish, so a cleaner already exists when this
        /// runs.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            if (!HasCheckedItem)
            {
                return;
            }
            loadingCircle.Active = true;
            cleanThread = new Thread(new ThreadStart(CleanRubbish));
            cleanThread.IsBackground = true;
            cleanThread.Start();
        }

        public void InitControlLan()
        {
            // The left group is hidden while language texts load and both groups are re-laid out
            // afterwards, since new texts can change the buttons' widths.
            leftAdjustor.SetControlVisible(false);
            Languager.GetLanTexts(this);
            leftAdjustor.ReSet();
            rightAdjustor.ReSet();
            leftAdjustor.SetControlVisible(true);
            // Rebuilding the tree clears any scan counts and resets the checks to the defaults.
            InitRubbishNodes();
        }

        /// <summary>
        /// Maps state to the enabled flags of the buttons, the tree and the selection labels, and
        /// sets btnClean's caption; ScanPaused changes only the caption.
        /// </summary>
        private void UpdateControlState()
        {
            if (state == CleanState.Scanning)
            {
                btnStop.Enabled = true;
                btnScan.Enabled = false;
                tvRubbish.Enabled = false;
                lbSelAll.Enabled = false;
                lbSelNon.Enabled = false;
                lbClearAll.Enabled = false;
                GetControlLanText(btnClean, btnClean.Name + "");
            }
            else if (state == CleanState.ScanPaused)
            {
                GetControlLanText(btnClean, btnClean.Name + "");
            }
            else if (state == CleanState.ScanFinished)
            {
                btnClean.Enabled = true;
                btnStop.Enabled = false;
                btnScan.Enabled = true;
                tvRubbish.Enabled = true;
                lbSelAll.Enabled = true;
                lbSelNon.Enabled = true;
                lbClearAll.Enabled = true;
                GetControlLanText(btnClean, btnClean.Name);
            }
            else if (state == CleanState.Cleaning)
            {
                btnClean.Enabled = false;
                btnStop.Enabled = false;
                btnScan.Enabled = false;
                tvRubbish.Enabled = false;
                lbSelAll.Enabled = false;
                lbSelNon.Enabled = false;
                lbClearAll.Enabled = false;
                GetControlLanText(btnClean, btnClean.Name);
            }
            else if (state == CleanState.CleanFinished)
            {
                btnClean.Enabled = true;
                btnStop.Enabled = false;
                btnScan.Enabled = false;
                tvRubbish.Enabled = true;
                lbSelAll.Enabled = true;
                lbSelNon.Enabled = true;
                lbClearAll.Enabled = true;
                // Zeroes each node's counts and strips the count suffix, so a later clean without
                // a new scan skips every node.
                foreach (DirectoryTreeNode node in tvRubbish.Nodes)
                {
                    node.FileNum = 0L;
                    node.FileSize = 0L;
                    node.Text = node.Caption;
                }
                string title = GetStringLanText("");
                string message = GetStringLanText("");
                // The message takes the file count and the formatted size, e.g. 12 files and 3 MB
                // become the two format arguments.
                message = string.Format(message, cleanedCount.ToString(), CMM.ConvertFileSizeToString(cleanedSize));
                lbRubTip.Text = message;
                CMM.ShowTip(title, message, true, this);
                long savedTotal = 0L;
                // If the stored value is missing or does not parse, TryParse leaves savedTotal at
                // 0; e.g. stored 1000 plus cleanedSize 500 writes 1500, and the event receives
                // 1500.
                long.TryParse(CMM.ReadOptionUser("", ""), out savedTotal);
                CMM.WriteOptionUser("", "", savedTotal + cleanedSize);
                if (ClearRubbish != null)
                {
                    ClearRubbish(cleanedSize + savedTotal);
                }
            }
        }

        /// <summary>
        /// The name doubles as the language key for the node text, and Caption keeps that plain
        /// text so count suffixes added later can be removed.
        /// </summary>
        private void AddRubbishNode(string name, RubbishCleaner.RubType type)
        {
            DirectoryTreeNode node = new DirectoryTreeNode();
            node.Name = name;
            node.Text = GetStringLanText(name);
            node.Caption = node.Text;
            node.RubbishType = type;
            tvRubbish.Nodes.Add(node);
        }

        /// <summary>
        /// Seven categories are always added; the two app-cache categories appear only when their
        /// directory exists.
        /// </summary>
        private void InitRubbishNodes()
        {
            tvRubbish.Nodes.Clear();
            localAppDataPath = CMM.GetUserLocalApplicationDataPath;
            appDataPath = CMM.GetUserApplicationDataPath;
            AddRubbishNode("", RubbishCleaner.RubType.TempFiles);
            AddRubbishNode("", RubbishCleaner.RubType.InternetCache);
            AddRubbishNode("", RubbishCleaner.RubType.RecycleBin);
            AddRubbishNode("", RubbishCleaner.RubType.SystemLog);
            AddRubbishNode("", RubbishCleaner.RubType.RecentFiles);
            AddRubbishNode("", RubbishCleaner.RubType.Thumbnails);
            AddRubbishNode("", RubbishCleaner.RubType.UpdateCache);
            checkPath = appDataPath + "";
            if (Directory.Exists(checkPath))
            {
                AddRubbishNode("", RubbishCleaner.RubType.RoamingAppCache);
            }
            checkPath = localAppDataPath + "";
            if (Directory.Exists(checkPath))
            {
                AddRubbishNode("", RubbishCleaner.RubType.LocalAppCache);
            }
            SelectDefaultItems();
        }

        /// <summary>
        /// Runs on scanThread. For each checked node, UpdateCurrentNode first writes the final
        /// counts of the previous category into the previous node, then currentNode moves on; e.g.
        /// with A and B checked, A's counts are written when B starts and B's after the loop.
        /// </summary>
        private void ScanRubbish()
        {
            cleanedCount = 0L;
            cleanedSize = 0L;
            cleaner = new RubbishCleaner();
            cleaner.DeleteFileSuccess += new RubbishCleaner.DeleteFileSuccessDelegate(cleaner_DeleteFileSuccess);
            cleaner.RecycleReader += new RubbishCleaner.RecycleReaderDelegate(cleaner_RecycleReader);
            cleaner.StartTimer();
            foreach (DirectoryTreeNode node in tvRubbish.Nodes)
            {
                if (node.Checked)
                {
                    // Set again on each checked node, so the state reads Scanning for the whole
                    // loop.
                    state = CleanState.Scanning;
                    UpdateCurrentNode();
                    currentNode = node;
                    cleaner.ComputeRubbish(node.RubbishType);
                }
            }
            cleaner.StopTimer();
            UpdateCurrentNode();
            state = CleanState.ScanFinished;
            // On the panel's thread, after the click that started the scan has set its controls.
            BeginInvoke(new MethodInvoker(UpdateControlState));
            string title = null;
            Languager.GetLanText(ref title, this, "");
            // Found files enable deletion and show the found totals; none found shows a plain
            // message instead.
            if (cleaner.GetFileNumTotal > 0L)
            {
                btnScan.Enabled = true;
                GetControlLanText(btnClean, btnClean.Name);
                currentNode.FileNum = cleaner.GetFileNumCur;
                currentNode.FileSize = cleaner.GetFileSizeCur;
                string message = null;
                Languager.GetLanText(ref message, this, "");
                CMM.ShowTip(title, string.Format(message, cleaner.GetFileNumTotal.ToString(), CMM.ConvertFileSizeToString(cleaner.GetFileSizeTotal)), false, this);
            }
            else
            {
                string message = null;
                Languager.GetLanText(ref message, this, "");
                lbRubTip.Text = message;
                CMM.ShowTip(title, message, true, this);
            }
            loadingCircle.Active = false;
        }

        /// <summary>
        /// Raised by the cleaner; refreshes the current node's text and the tip with the latest
        /// counts.
        /// </summary>
        private void cleaner_RecycleReader(RubbishCleaner sender)
        {
            UpdateCurrentNode();
        }

        /// <summary>
        /// Runs on cleanThread. With no files found it only stops the spinner and leaves state
        /// unchanged.
        /// </summary>
        private void CleanRubbish()
        {
            if (cleaner.GetFileNumTotal < 1L)
            {
                loadingCircle.Active = false;
            }
            else
            {
                state = CleanState.Cleaning;
                UpdateControlState();
                foreach (DirectoryTreeNode node in tvRubbish.Nodes)
                {
                    // Only checked nodes that the scan gave at least one file are deleted, so a
                    // node checked after the scan has FileNum 0 and is skipped; e.g. A with 3
                    // files and B with 0 adds 3 to cleanedCount.
                    if (node.Checked && node.FileNum >= 1L)
                    {
                        cleaner.DeleteRubbish(node.RubbishType);
                        cleanedSize += node.FileSize;
                        cleanedCount += node.FileNum;
                    }
                }
                state = CleanState.CleanFinished;
                UpdateControlState();
                loadingCircle.Active = false;
            }
        }

        /// <summary>
        /// Splits the failed paths, drops empty entries, merges each path into the XML table, then
        /// shows the failure count; an empty list does nothing.
        /// </summary>
        public void CleanFail(string fileList)
        {
            string[] files = fileList.Split(new string[] { "" }, StringSplitOptions.RemoveEmptyEntries);
            if (files.Length > 0)
            {
                int failCount = 0;
                string xmlPath = CMM.GetProductApplicationDataPath + "";
                DataTable table = new DataTable("");
                CMM.CreateDataColumn(table, "", CMM.DataColumnType.String);
                // The first call creates the file from the empty table so the read below finds it.
                if (!File.Exists(xmlPath))
                {
                    table.WriteXml(xmlPath);
                }
                // A record that can't be read is not written over, so the failures it holds stay.
                bool loaded = false;
                try
                {
                    // DTD processing is prohibited and no resolver is set, so no external entities
                    // are resolved while the file is read.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(xmlPath, settings))
                    {
                        table.ReadXml(reader);
                    }
                    loaded = true;
                    foreach (string file in files)
                    {
                        // Single quotes are doubled for the Select filter literal, e.g. it's
                        // becomes it''s.
                        DataRow[] rows = table.Select(string.Format("", file.Replace("'", "''")));
                        if (rows.Length > 0)
                        {
                            // A path already recorded is counted once per matching row and not
                            // added again.
                            failCount += rows.Length;
                        }
                        else
                        {
                            DataRow row = table.NewRow();
                            row[""] = file;
                            table.Rows.Add(row);
                            failCount++;
                        }
                    }
                }
                catch
                {
                }
                if (loaded)
                    table.WriteXml(xmlPath);
                // If reading fails partway, failCount holds only the paths handled before the
                // exception.
                if (failCount > 0)
                {
                    string tipText = string.Empty;
                    Languager.GetLanText(ref tipText, this, "");
                    lbRubTip.Text = string.Format(tipText, failCount);
                    string errorText = string.Empty;
                    Languager.GetLanText(ref errorText, this, "");
                    MessageBoxX.ShowErrorSmall(string.Format(errorText, failCount), FindForm());
                }
                else
                {
                    string tipText = string.Empty;
                    Languager.GetLanText(ref tipText, this, "");
                    lbRubTip.Text = tipText;
                }
            }
        }

        /// <summary>
        /// Restores the caption of the first node of the deleted category, dropping its count
        /// suffix.
        /// </summary>
        private void cleaner_DeleteFileSuccess(RubbishCleaner.RubType type)
        {
            foreach (DirectoryTreeNode node in tvRubbish.Nodes)
            {
                if (node.RubbishType == type)
                {
                    node.Text = node.Caption;
                    break;
                }
            }
        }

        /// <summary>
        /// Clears every check, then checks five categories; RecentFiles, UpdateCache and both
        /// app-cache categories stay unchecked.
        /// </summary>
        private void SelectDefaultItems()
        {
            foreach (DirectoryTreeNode node in tvRubbish.Nodes)
            {
                node.Checked = false;
            }
            foreach (DirectoryTreeNode node in tvRubbish.Nodes)
            {
                switch (node.RubbishType)
                {
                    case RubbishCleaner.RubType.TempFiles:
                    case RubbishCleaner.RubType.InternetCache:
                    case RubbishCleaner.RubType.RecycleBin:
                    case RubbishCleaner.RubType.SystemLog:
                    case RubbishCleaner.RubType.Thumbnails:
                        node.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing before the first category is assigned; otherwise builds the node text from
        /// its caption, file count and formatted size and puts the running totals into the tip.
        /// </summary>
        private void UpdateCurrentNode()
        {
            if (currentNode != null)
            {
                currentNode.FileNum = cleaner.GetFileNumCur;
                currentNode.FileSize = cleaner.GetFileSizeCur;
                string format = null;
                currentNode.Text = string.Concat(new string[]
                {
                    currentNode.Caption,
                    "",
                    currentNode.FileNum.ToString(),
                    GetStringLanText(""),
                    CMM.ConvertFileSizeToString(currentNode.FileSize),
                    ""
                });
                Languager.GetLanText(ref format, this, "");
                lbRubTip.Text = string.Format(format, cleaner.GetFileNumTotal.ToString(), CMM.ConvertFileSizeToString(cleaner.GetFileSizeTotal));
            }
        }

        private void lbSelNon_Click(object sender, EventArgs e)
        {
            SelectDefaultItems();
        }

        private void lbSelAll_Click(object sender, EventArgs e)
        {
            foreach (DirectoryTreeNode node in tvRubbish.Nodes)
            {
                node.Checked = true;
            }
        }

        private void lbClearAll_Click(object sender, EventArgs e)
        {
            foreach (DirectoryTreeNode node in tvRubbish.Nodes)
            {
                node.Checked = false;
            }
        }

        private void tvRubbish_AfterCheck(object sender, TreeViewEventArgs e)
        {
        }
    }
}

#pragma warning restore 1591
