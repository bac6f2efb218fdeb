/*
 * A dialog that finds duplicate files under one folder and then moves, recycles or deletes the
 * copies the user checks. One second after the form is shown, a background thread runs a
 * DirectoryCrawler over the path and extension list given to the constructor. When the crawl ends,
 * files whose size no other file shares are dropped and each remaining file is hashed with MD5
 * over its full length. Rows whose hash occurs once are then discarded, and the rest are listed on
 * the UI thread grouped by hash. formState is written from both threads and read by
 * RefreshFormStateShow to enable buttons and word the status line. The Operations menu then acts
 * on checked rows and strikes out each one it handled.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Globalization;
using LanLib;
using SSCO.ControlAdv;
using Common;
using App.Paths;

namespace RubCleaner
{
    public class FDScanFileForm : BaseDialogForm
    {
        #region designer

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labMain;
        private System.Windows.Forms.ListView lv_Results;
        private System.Windows.Forms.ColumnHeader colHeadPath;
        private System.Windows.Forms.ColumnHeader colHead_FileExtName;
        private System.Windows.Forms.ColumnHeader colHead_FileSize;
        /// <summary>
        /// Column for subitem 3, the MD5 text; its width is 0 so the hash is carried in each row
        /// but not seen.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colHead_Md5;
        private System.Windows.Forms.ColumnHeader colHead_Attr;
        private System.Windows.Forms.ImageList imgListFileIcons;
        /// <summary>
        /// One-shot delay timer (1000 ms) that starts the scan thread after the form is shown; its
        /// tick handler unhooks itself.
        /// </summary>
        private System.Windows.Forms.Timer tmrOnShown;
        private ButtonLabel labSelectNone;
        private ButtonLabel labSelectAll;
        private System.Windows.Forms.ContextMenuStrip lvmnu;
        private System.Windows.Forms.ToolStripMenuItem TSMIMoveSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmRecycleSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmRemoveSelect;
        private System.Windows.Forms.ToolStripSeparator tsSeparator;
        /// <summary>
        /// Despite its name, this item is captioned Options and opens FDOptionForm.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ttsmRewriteAllFile;
        /// <summary>
        /// Pause/Resume button; its drop-down optionMenu holds the Abort item.
        /// </summary>
        private ButtonImgAdvB btn_Option;
        /// <summary>
        /// Operations button; its drop-down is lvmnu, the same menu of move, recycle and delete
        /// actions on checked rows.
        /// </summary>
        private ButtonImgAdvB btn_Show;
        private LoadingCircle loadingCircle;
        private BasePanTop panTop;
        private System.Windows.Forms.ContextMenuStrip optionMenu;
        private System.Windows.Forms.ToolStripMenuItem ttsmPause;

        /// <summary>
        /// Disposes the designer container, which owns the image list, both context menus and the
        /// timer, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; lv_Results columns are ordered to match the six-string rows built
        /// in ComputeMd5ToAddItemInfos: name, formatted size, extension, MD5, folder (the sixth,
        /// raw byte count, has no column).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDScanFileForm));
            this.labMain = new System.Windows.Forms.Label();
            this.lv_Results = new System.Windows.Forms.ListView();
            this.colHeadPath = new System.Windows.Forms.ColumnHeader();
            this.colHead_FileExtName = new System.Windows.Forms.ColumnHeader();
            this.colHead_FileSize = new System.Windows.Forms.ColumnHeader();
            this.colHead_Md5 = new System.Windows.Forms.ColumnHeader();
            this.colHead_Attr = new System.Windows.Forms.ColumnHeader();
            this.imgListFileIcons = new System.Windows.Forms.ImageList(this.components);
            this.lvmnu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMIMoveSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRecycleSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemoveSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ttsmRewriteAllFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrOnShown = new System.Windows.Forms.Timer(this.components);
            this.labSelectNone = new ButtonLabel();
            this.labSelectAll = new ButtonLabel();
            this.loadingCircle = new LoadingCircle();
            this.btn_Option = new ButtonImgAdvB();
            this.optionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ttsmPause = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Show = new ButtonImgAdvB();
            this.panTop = new BasePanTop();
            this.panBottom.SuspendLayout();
            this.panMain.SuspendLayout();
            this.lvmnu.SuspendLayout();
            this.optionMenu.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Size = new System.Drawing.Size(59, 14);
            this.labTitle.Text = "Scan Files";
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btn_Show);
            this.panBottom.Controls.Add(this.btn_Option);
            this.panBottom.Controls.Add(this.labSelectNone);
            this.panBottom.Controls.Add(this.labSelectAll);
            this.panBottom.Size = new System.Drawing.Size(637, 52);
            this.panBottom.Controls.SetChildIndex(this.labSelectAll, 0);
            this.panBottom.Controls.SetChildIndex(this.labSelectNone, 0);
            this.panBottom.Controls.SetChildIndex(this.btn_Option, 0);
            this.panBottom.Controls.SetChildIndex(this.btn_Show, 0);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panTop);
            this.panMain.Controls.Add(this.lv_Results);
            this.panMain.Size = new System.Drawing.Size(628, 342);
            // 
            // labMain
            // 
            this.labMain.AutoEllipsis = true;
            this.labMain.BackColor = System.Drawing.Color.Transparent;
            this.labMain.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labMain.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.labMain.Location = new System.Drawing.Point(38, 10);
            this.labMain.Name = "labMain";
            this.labMain.Size = new System.Drawing.Size(473, 19);
            this.labMain.TabIndex = 113;
            this.labMain.Text = "Scanning...";
            // 
            // lv_Results
            // 
            this.lv_Results.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_Results.CheckBoxes = true;
            this.lv_Results.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeadPath,
            this.colHead_FileExtName,
            this.colHead_FileSize,
            this.colHead_Md5,
            this.colHead_Attr});
            this.lv_Results.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.lv_Results.FullRowSelect = true;
            this.lv_Results.Location = new System.Drawing.Point(0, 35);
            this.lv_Results.Name = "lv_Results";
            this.lv_Results.ShowItemToolTips = true;
            this.lv_Results.Size = new System.Drawing.Size(628, 307);
            this.lv_Results.SmallImageList = this.imgListFileIcons;
            this.lv_Results.TabIndex = 114;
            this.lv_Results.UseCompatibleStateImageBehavior = false;
            this.lv_Results.View = System.Windows.Forms.View.Details;
            // 
            // colHeadPath
            // 
            this.colHeadPath.Text = "File Name";
            this.colHeadPath.Width = 129;
            // 
            // colHead_FileExtName
            // 
            this.colHead_FileExtName.Text = "Size";
            this.colHead_FileExtName.Width = 70;
            // 
            // colHead_FileSize
            // 
            this.colHead_FileSize.Text = "Type";
            this.colHead_FileSize.Width = 70;
            // 
            // colHead_Md5
            // 
            this.colHead_Md5.Text = "MD5";
            this.colHead_Md5.Width = 0;
            // 
            // colHead_Attr
            // 
            this.colHead_Attr.Text = "Folder";
            this.colHead_Attr.Width = 270;
            // 
            // imgListFileIcons
            // 
            this.imgListFileIcons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgListFileIcons.ImageStream");
            this.imgListFileIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListFileIcons.Images.SetKeyName(0, "Image0");
            this.imgListFileIcons.Images.SetKeyName(1, "Image1");
            this.imgListFileIcons.Images.SetKeyName(2, "Image2");
            this.imgListFileIcons.Images.SetKeyName(3, "Image3");
            this.imgListFileIcons.Images.SetKeyName(4, "Image4");
            this.imgListFileIcons.Images.SetKeyName(5, "Image5");
            this.imgListFileIcons.Images.SetKeyName(6, "Image6");
            this.imgListFileIcons.Images.SetKeyName(7, "Image7");
            this.imgListFileIcons.Images.SetKeyName(8, "Image8");
            // 
            // lvmnu
            // 
            this.lvmnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMIMoveSelect,
            this.tsmRecycleSelect,
            this.tsmRemoveSelect,
            this.tsSeparator,
            this.ttsmRewriteAllFile});
            this.lvmnu.Name = "lvmnu";
            this.lvmnu.Size = new System.Drawing.Size(161, 98);
            this.lvmnu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.lvmnu_ItemClicked);
            this.lvmnu.Opening += new System.ComponentModel.CancelEventHandler(this.lvmnu_Opening);
            // 
            // TSMIMoveSelect
            // 
            this.TSMIMoveSelect.Name = "TSMIMoveSelect";
            this.TSMIMoveSelect.Size = new System.Drawing.Size(160, 22);
            this.TSMIMoveSelect.Text = "Move Selected";
            // 
            // tsmRecycleSelect
            // 
            this.tsmRecycleSelect.Name = "tsmRecycleSelect";
            this.tsmRecycleSelect.Size = new System.Drawing.Size(160, 22);
            this.tsmRecycleSelect.Text = "Recycle Selected";
            // 
            // tsmRemoveSelect
            // 
            this.tsmRemoveSelect.Name = "tsmRemoveSelect";
            this.tsmRemoveSelect.Size = new System.Drawing.Size(160, 22);
            this.tsmRemoveSelect.Text = "Delete Selected";
            // 
            // tsSeparator
            // 
            this.tsSeparator.Name = "tsSeparator";
            this.tsSeparator.Size = new System.Drawing.Size(157, 6);
            // 
            // ttsmRewriteAllFile
            // 
            this.ttsmRewriteAllFile.Name = "ttsmRewriteAllFile";
            this.ttsmRewriteAllFile.Size = new System.Drawing.Size(160, 22);
            this.ttsmRewriteAllFile.Text = "Options";
            // 
            // tmrOnShown
            // 
            this.tmrOnShown.Interval = 1000;
            this.tmrOnShown.Tick += new System.EventHandler(this.tmrOnShown_Tick);
            // 
            // labSelectNone
            // 
            this.labSelectNone.AutoSize = true;
            this.labSelectNone.BackColor = System.Drawing.Color.Transparent;
            this.labSelectNone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labSelectNone.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
            this.labSelectNone.Location = new System.Drawing.Point(53, 20);
            this.labSelectNone.Name = "labSelectNone";
            this.labSelectNone.Size = new System.Drawing.Size(32, 19);
            this.labSelectNone.TabIndex = 77;
            this.labSelectNone.TabStop = true;
            this.labSelectNone.Text = "None";
            this.labSelectNone.UseCompatibleTextRendering = true;
            this.labSelectNone.Click += new System.EventHandler(this.ttsmSelectNone_Click);
            // 
            // labSelectAll
            // 
            this.labSelectAll.AutoSize = true;
            this.labSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.labSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labSelectAll.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
            this.labSelectAll.Location = new System.Drawing.Point(10, 20);
            this.labSelectAll.Name = "labSelectAll";
            this.labSelectAll.Size = new System.Drawing.Size(32, 19);
            this.labSelectAll.TabIndex = 76;
            this.labSelectAll.TabStop = true;
            this.labSelectAll.Text = "All";
            this.labSelectAll.UseCompatibleTextRendering = true;
            this.labSelectAll.Click += new System.EventHandler(this.ttsmSelectAll_Click);
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.InnerCircleRadius = 5;
            this.loadingCircle.Location = new System.Drawing.Point(6, 6);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 6;
            this.loadingCircle.OuterCircleRadius = 6;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new System.Drawing.Size(26, 23);
            this.loadingCircle.SpokeThickness = 4;
            this.loadingCircle.TabIndex = 116;
            this.loadingCircle.Text = "loadingCircle";
            // 
            // btn_Option
            // 
            this.btn_Option.BackColor = System.Drawing.Color.Transparent;
            this.btn_Option.Checked = false;
            this.btn_Option.ContextMenuStrip = this.optionMenu;
            this.btn_Option.DragContextMenu = this.optionMenu;
            this.btn_Option.Location = new System.Drawing.Point(395, 9);
            this.btn_Option.MainButtonEnabled = true;
            this.btn_Option.Name = "btn_Option";
            this.btn_Option.Object1 = null;
            this.btn_Option.Object2 = null;
            this.btn_Option.Size = new System.Drawing.Size(69, 28);
            this.btn_Option.TabIndex = 78;
            this.btn_Option.Text = "Pause";
            this.btn_Option.UTextFont = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F);
            this.btn_Option.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.btn_Option.Click += new System.EventHandler(this.btn_Option_ButtonClicked);
            // 
            // optionMenu
            // 
            this.optionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ttsmPause});
            this.optionMenu.Name = "optionMenu";
            this.optionMenu.Size = new System.Drawing.Size(104, 26);
            // 
            // ttsmPause
            // 
            this.ttsmPause.Name = "ttsmPause";
            this.ttsmPause.Size = new System.Drawing.Size(103, 22);
            this.ttsmPause.Text = "Abort";
            this.ttsmPause.Click += new System.EventHandler(this.ttsmRead_Click);
            // 
            // btn_Show
            // 
            this.btn_Show.BackColor = System.Drawing.Color.Transparent;
            this.btn_Show.Checked = false;
            this.btn_Show.ContextMenuStrip = this.lvmnu;
            this.btn_Show.DragContextMenu = this.lvmnu;
            this.btn_Show.Location = new System.Drawing.Point(491, 9);
            this.btn_Show.MainButtonEnabled = true;
            this.btn_Show.Name = "btn_Show";
            this.btn_Show.Object1 = null;
            this.btn_Show.Object2 = null;
            this.btn_Show.Size = new System.Drawing.Size(125, 28);
            this.btn_Show.TabIndex = 79;
            this.btn_Show.Text = "Operations";
            this.btn_Show.UTextFont = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F);
            this.btn_Show.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.btn_Show.Click += new System.EventHandler(this.btn_Show_Click);
            // 
            // panTop
            // 
            this.panTop.BackgroundImage = (System.Drawing.Image)resources.GetObject("panTop.BackgroundImage");
            this.panTop.Controls.Add(this.loadingCircle);
            this.panTop.Controls.Add(this.labMain);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(628, 37);
            this.panTop.TabIndex = 117;
            // 
            // FDScanFileForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(646, 422);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FDScanFileForm";
            this.Text = "Scan Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FDScanFileForm_FormClosing);
            this.Controls.SetChildIndex(this.panMain, 0);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.panMain.ResumeLayout(false);
            this.lvmnu.ResumeLayout(false);
            this.optionMenu.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region global params

        /// <summary>
        /// Current phase; set from the scan thread and from UI handlers, and consumed by
        /// RefreshFormStateShow and FormClosing.
        /// </summary>
        private ScanState formState = ScanState.NULL;

        /// <summary>
        /// Null until the timer tick creates the scan thread; the pause and abort handlers check
        /// this to tell whether scanning has begun.
        /// </summary>
        private Thread formThread = null;
        /// <summary>
        /// Crawler's first path, lowercased so PopulateResultsList can match folders with
        /// StartsWith after lowercasing them too.
        /// </summary>
        private string strStartPath = null;
        /// <summary>
        /// One row per candidate file, six strings each: name, size with thousands separators,
        /// extension, MD5, folder, size in bytes.
        /// </summary>
        private List<string[]> lstFilesListBase = null;
        private string strPath = null;

        private FileInfo[] fileInfosList;
        /// <summary>
        /// Grows by one for each extra occurrence of a hash in RemoveNonDuplicateItems;
        /// SetFilesAmountDescription overwrites it with a checked-item count.
        /// </summary>
        private long lRepeatCount;
        private long lCheckedSize;
        /// <summary>
        /// Filled by SearchForItems with the checked rows whose icon key is "Error".
        /// </summary>
        private List<ListViewItem> FilesListViewItems;

        //自适应坐标
        private ControlPosAdjustor cPosAdjRefreshContinue = null;      //（全选\全不选）
        /// <summary>
        /// Keeps btn_Show and btn_Option laid out from the right edge when localized texts change
        /// their widths.
        /// </summary>
        private ControlPosAdjustor cPosAdjOptionListView = null;  //（选项\查看）

        //扫描 与 筛选 用的参数
        private String strExtNameList = null;

        //扫描 与 筛选 阶段的变量
        long lFilesFound = 0;  //扫描得到的文件总数(刷新得出的)
        /// <summary>
        /// Counts rows checked while listing, that is, every row after the first of its hash group.
        /// </summary>
        long lFilesShowed = 0;  //筛选出的重复文件个数
        /// <summary>
        /// Sum of the byte sizes (row column 5) of those checked rows; shown through ByteFormatter
        /// in the status line.
        /// </summary>
        long lFilesSizeFilterd = 0;  //筛选出的重复文件总尺寸

        //END:global params
        #endregion

        public FDScanFileForm(string strPath, string strExtNameList)
        { 
            // Nothing is scanned here; the work starts only after OnShown and the timer.
            InitializeComponent();

            // Cleared so the designer's "Scanning..." text is not shown before the first status
            // update.
            labMain.Text = null;

            //扫描 与 筛选 用的参数
            this.strPath = strPath;
            // Passed unchanged to DirectoryCrawler; how it is parsed is up to the crawler.
            this.strExtNameList = strExtNameList;
        }

        /// <summary>
        /// Loads localized texts for the form, then sets column and menu captions by key and
        /// re-lays out both button pairs for their new widths.
        /// </summary>
        private void ResetTexts()
        {
            // Runs first so the per-control captions set below take precedence over whatever it
            // assigns.
            Languager.GetLanTexts(this);

            colHeadPath.Text = GetStringLanText("colHeadPath");
            colHead_FileExtName.Text = GetStringLanText("colHead_FileExtName");
            colHead_FileSize.Text = GetStringLanText("colHead_FileSize");
            colHead_Attr.Text = GetStringLanText("colHead_Attr");
            ttsmPause.Text = GetStringLanText("ttsmPause");
            TSMIMoveSelect.Text = GetStringLanText("TSMIMoveSelect");
            tsmRecycleSelect.Text = GetStringLanText("tsmRecycleSelect");
            tsmRemoveSelect.Text = GetStringLanText("tsmRemoveSelect");
            ttsmRewriteAllFile.Text = GetStringLanText("ttsmRewriteAllFile");

            // Needs both adjustors to exist; OnShown creates them before calling here, so calling
            // this earlier would fail on null.
            cPosAdjRefreshContinue.ReSet();
            cPosAdjOptionListView.ReSet();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // The adjustors must be built before ResetTexts, which calls ReSet on each.
            cPosAdjRefreshContinue = new ControlPosAdjustor();
            cPosAdjRefreshContinue.AddControlLeftWithAuto(labSelectAll, labSelectNone);//（全选\全不选）

            cPosAdjOptionListView = new ControlPosAdjustor();
            cPosAdjOptionListView.AddControlRightWithAuto(btn_Show, btn_Option);//（选项\查看）

            ResetTexts();

            // Scanning is deferred one timer interval so the form is painted and responsive before
            // the crawl starts.
            tmrOnShown.Start();

            base.OnShown(e);
        }

        private void tmrOnShown_Tick(object sender, EventArgs e)
        {
            //停止计时
            tmrOnShown.Stop();
            // Unhooking makes the tick a one-shot even if the timer is started again.
            tmrOnShown.Tick -= tmrOnShown_Tick;

            formThread = new Thread(scanFiles);
            // A background thread does not keep the process alive, so closing the app does not
            // wait for a running scan.
            formThread.IsBackground = true;
            formThread.Start();
        }

        //暂停/继续
        private void btn_Option_ButtonClicked(object sender, EventArgs e)
        {
            // During the one-second delay there is no thread to pause, so the click does nothing.
            if (formThread == null)
            {
                return;
            }
            // ThreadState is a flag set, so the Suspended bit is masked out; a suspended thread is
            // resumed, anything else is suspended.
            if ((formThread.ThreadState & ThreadState.Suspended) == ThreadState.Suspended)
            {
                this.formThread.Resume();

                formState = ScanState.Running;
                this.RefreshFormStateShow();
            }
            else
            {
                this.formThread.Suspend();

                formState = ScanState.Paused;
                this.RefreshFormStateShow();
            }
        }


        //中断
        private void ttsmRead_Click(object sender, EventArgs e)
        {
            // Before the timer has started the scan, stopping the timer is the abort.
            if (this.formThread == null)
                tmrOnShown.Stop();
            else
                this.formThread.Abort();

            // The state change and refresh happen in both branches, so the UI shows Aborted even
            // when only the timer was stopped.
            formState = ScanState.Aborted;
            this.RefreshFormStateShow();
        }

        /// <summary>
        /// 扫描局部的文件
        /// </summary>
        private void scanFiles()
        {
            // Minimum 0 and maximum long.MaxValue, so the size limits handed to Crawl admit a file
            // of any size.
            long[] LimitValue = new long[2] { 0, long.MaxValue };
            //限制的满足范围的文件大小（以字节为单位）
            long LimitFileSize_Min = LimitValue[0];
            long LimitFileSize_Max = LimitValue[1];

            String sPath = strPath;

            lstFilesListBase = new List<string[]>();
            // The crawler gets the raw path and extension list; its PathOne supplies the start
            // path used for marking.
            DirectoryCrawler dc = new DirectoryCrawler(sPath, strExtNameList);

            strStartPath = dc.PathOne.ToLower();

            dc.DeleteToFolder = AppPathSettings.ProductDataPath;

            // All three handlers are attached before Crawl is called so they are in place for its
            // events.
            dc.FolderChaged += new EventHandler(dc_FolderChaged);
            dc.FoldersDone += new EventHandler(dc_FoldersDone);
            dc.StartScanFolder += new DirectoryCrawler.StartScanFolderDelegate(dc_StartScanFolder);

            // The results arrive through dc_FoldersDone, which does the size filter, hashing and
            // listing.
            dc.Crawl(LimitFileSize_Min, LimitFileSize_Max);
        }

        /// <summary>
        /// //开始扫描目录
        /// </summary>
        /// <param name="LimitFileSize_Min"></param>
        void dc_StartScanFolder(long LimitFileSize_Min)
        {
            //启动显示 Loading... 的按钮并禁用下一步控件
            this.BeginInvoke(new Action<string>(SetMainText), GetStringLanText("strScanStarting"));
            // Set before the refresh is queued, so the refresh on the UI thread reads Running.
            formState = ScanState.Running;

            // The crawler events run on the scan thread, so the label and the screen refresh are
            // marshalled to the UI thread.
            this.BeginInvoke(new MethodInvoker(this.RefreshFormStateShow));
        }

        void dc_FolderChaged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 收集所有的扫描结果
        /// </summary>
        void dc_FoldersDone(object sender, EventArgs e)
        {
            // Total files the crawler reported, kept for the status line as lFilesFound.
            int filesFound = ((DirectoryCrawler)sender).FilesFound;

            lFilesFound = filesFound;

            // Files with a size no other file has cannot be copies of anything, so they are
            // dropped before the costly hashing; e.g. sizes 10, 10 and 20 leave only the two
            // 10-byte files.
            fileInfosList = RemoveUniqueSizeFileFromArray(((DirectoryCrawler)sender).FileInfos);
            // Hashes the candidates and, through mnuItemBeginSearchEnd, filters and lists them
            // before the state becomes Finished.
            ComputeMd5ToAddItemInfos(fileInfosList);

            formState = ScanState.Finished;

            // When the event is raised on the scan thread the refresh is marshalled; raised on the
            // UI thread, no refresh is queued here.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(this.RefreshFormStateShow));
            }
        }

        /// <summary>
        /// Builds one six-string row per file and appends it to lstFilesListBase, then hands off to
        /// the filtering and listing step.
        /// </summary>
        private void ComputeMd5ToAddItemInfos(FileInfo[] fileInfos)
        {
            string strFilePath = string.Empty;
            string strFileMd5 = string.Empty;

            FileInfo fi;
            string[] itemInfo = null;
            for (int i = 0; i < fileInfos.Length; i++)
            {
                fi = fileInfos[i];
                strFilePath = fi.FullName;
                // The whole file is hashed: files of one size that differ anywhere, even after the
                // first megabytes, are no copies.
                long nMd5CheckLength = fi.Length;
                strFileMd5 = MD5.MD5HashFile(strFilePath, nMd5CheckLength);

                // Extension loses its dot and is uppercased, so ".txt" becomes "TXT" and a file
                // without an extension gets an empty string; column 5 keeps the raw length for
                // later sums.
                itemInfo = new string[6] { fi.Name, FormattedFileSize(fi.Length), fi.Extension.Replace(".", string.Empty).ToUpper(), strFileMd5, fi.DirectoryName, fi.Length.ToString() };

                lstFilesListBase.Add(itemInfo);
            }

            // Called directly with null arguments; it uses neither.
            mnuItemBeginSearchEnd(null, null);
        }

        private string GetMd5String(string md5Str)
        {
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bResult = md5.ComputeHash(Encoding.Default.GetBytes(md5Str));

            string strMD5 = Encoding.Default.GetString(bResult);
            return strMD5;
        }
        /// <summary>
        /// 整数为单位的尺寸格式化为千分方式
        /// </summary>
        private string FormattedFileSize(long iFileSize)
        {
            NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
            nfi.NumberGroupSeparator = ",";
            nfi.NumberDecimalDigits = 0;
            string FormattedFileSize = iFileSize.ToString("N", nfi);
            return FormattedFileSize;
        }

        /// <summary>
        /// 从这些扫描的结果中去除大小独一无二的文件
        /// </summary>
        private FileInfo[] RemoveUniqueSizeFileFromArray(FileInfo[] fileInfos)
        {
            int totalCount = fileInfos.Length;

            List<long> lstRepeatNumbersRemoved = new List<long>();

            //检查一遍，目的在于已知所有的大小不同的文件，这些文件可以排除处理
            //先检查排列好的文件大小，排列好的目的在于对文件按照类型的集中化处理
            Hashtable hasher = new Hashtable();
            // Queued to the UI thread because this runs on the scan thread.
            this.BeginInvoke(new Action<string>(SetMainText), GetStringLanText("strCheckingSize"));
            foreach (FileInfo fi in fileInfos)
            {
                ReadByte(fi.FullName);
                if (!hasher.Contains(fi.Length))
                {
                    hasher.Add(fi.Length, 1);
                }
                else
                {
                    hasher[fi.Length] = (int)hasher[fi.Length] + 1;
                }
            }

            foreach (System.Collections.DictionaryEntry j in hasher)
            {
                // A count of 1 marks a size no other file shares.
                if (((int)j.Value) == 1)
                {
                    lstRepeatNumbersRemoved.Add((long)j.Key);
                }
            }

            // Exact size: each unique length stands for exactly one file, so the remaining files
            // fill the array with no gaps.
            FileInfo[] fileInfosRemoved = new FileInfo[totalCount - lstRepeatNumbersRemoved.Count];
            int count = 0;
            for (int i = 0; i < totalCount; i++)
            {
                if (!lstRepeatNumbersRemoved.Contains(fileInfos[i].Length))
                {
                    fileInfosRemoved[count++] = fileInfos[i];
                }
            }

            return fileInfosRemoved;
        }

        /// <summary>
        /// 获取文件
        /// 
        /// 参数:
        ///     strPath:文件路径
        /// 
        /// 返回值:
        ///     获得的文件字节
        /// </summary>
        public int ReadByte(string strPath)
        {
            int firstByte = 0;
            try
            {
                using (FileStream fs = new FileStream(strPath, FileMode.Open))
                {
                    firstByte = fs.ReadByte();
                    fs.Dispose();
                }
            }
            catch
            {
            }
            return firstByte;
        }

        /// <summary>
        /// 仅仅返回条目，而不是真正的文件-->原来的方法效率太低，爆内存了
        /// </summary>
        private void PopulateItemInfosOld()
        {
            FileInfoProvider provider = new FileInfoProvider();
            provider.FileProgressed += new FileInfoEventHandler(provider_FileProgressed);
            provider.FileDone += new FileInfoEventHandler(provider_FileDone);
            provider.AllFilesRead += new FileInfoEventHandler(mnuItemBeginSearchEnd);

            provider.PopulateInfos(fileInfosList);
        }

        /// <summary>
        /// 计算md5，同时获得的信息显示在lb上
        /// </summary>
        void provider_FileProgressed(object sender, FileInfoEventArgs e)
        {
            // Paths longer than 100 characters are cut in the middle so both ends stay readable in
            // the status label.
            SetMainText(ShortenMiddleText(e.CurrentFile, 100));
        }

        private void provider_FileDone(object sender, FileInfoEventArgs e)
        {
            // Copies the first six strings of the provider's item, matching the row layout of
            // lstFilesListBase.
            string[] itemInfo = new string[6];
            e.Items.CopyTo(itemInfo, 0);

            lstFilesListBase.Add(itemInfo);
        }

        /// <summary>
        /// 完成搜索后，提示用户，且调整界面
        /// </summary>
        void mnuItemBeginSearchEnd(object sender, FileInfoEventArgs e)
        {
            RemoveNonDuplicateItems();

            // Priority is lowered for the listing only, and restored after it.
            if (lstFilesListBase.Count != 0)
            {
                System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.BelowNormal;
                Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

                // The list and its groups are filled on the form's own thread.
                this.Invoke(new MethodInvoker(PopulateResultsList));

                Thread.CurrentThread.Priority = ThreadPriority.Normal;
                try
                {
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.Normal;
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // Raising a priority again needs rights a user may not have (on Linux); the
                    // scan still finishes.
                }
            }
            else
            {
                // Nothing duplicated was found, so the file array is emptied.
                fileInfosList = new FileInfo[0];

                this.BeginInvoke(new Action<string>(SetMainText), string.Empty);
            }
        }

        private void CursorType(Cursor ctObject)
        {
            this.Cursor = ctObject;
        }

        private void SetMainText(string strShow)
        {
            labMain.Text = strShow;
        }

        /// <summary>
        /// 设置控件的文本
        /// </summary>
        private void SetSubItemText(Control ctrlParent, string strText)
        {
            ctrlParent.Text = strText;
        }

        /// <summary>
        /// 过长的文件名只需要中显示
        /// </summary>
        private string ShortenMiddleText(string strText, int MinTextLength)
        {
            //截断长度
            int len = strText.Length;
            //list最小显示的
            if (len <= MinTextLength)
            {
                return strText;
            }
            else
            {
                int lenSubtracted = len - MinTextLength;

                int middle = (int)(len / 2.0f);
                int subStart = middle - (lenSubtracted / 2) - 2;
                int subEnd = middle + (lenSubtracted / 2) + 2;

                // If the cut points fall outside the text, the text is returned whole.
                if (subStart > 0 && subEnd < len && subStart * subEnd > 0)
                {
                    string sub1 = strText.Substring(0, subStart) + "...";
                    string sub2 = strText.Substring(subEnd);

                    return sub1 + sub2;
                }
                else
                {
                    return strText;
                }
            }
        }

        /// <summary>
        /// Counts rows per MD5, drops rows whose hash appears once, and rebuilds lstFilesListBase
        /// in the original order. Example: hashes A, B, A leave the two A rows, and lRepeatCount
        /// grows by 1.
        /// </summary>
        private void RemoveNonDuplicateItems()
        {
            //重新出现可能的条目
            List<string> lstRepeatNumbers = new List<string>();
            int colCount = 6;
            int Count1 = lstFilesListBase.Count;

            Hashtable hasher = new Hashtable();
            foreach (string[] info in lstFilesListBase)
            {
                if (!hasher.Contains(info[3]))//MD5
                {
                    hasher.Add(info[3], 1);//MD5
                }
                else
                {
                    lRepeatCount++;
                    hasher[info[3]] = (int)hasher[info[3]] + 1;//MD5
                }
            }

            foreach (System.Collections.DictionaryEntry j in hasher)
            {
                if (((int)j.Value) == 1)
                {
                    lstRepeatNumbers.Add((string)j.Key);
                }
            }
            // Rows keep their original index in the 2D array; rows of a unique hash stay all null
            // there.
            string[,] StrArrInfos = new string[lstFilesListBase.Count, colCount];

            string[] strArz = new string[colCount];
            for (int i = 0; i < Count1; i++)
            {
                strArz = lstFilesListBase[i];
                if (!lstRepeatNumbers.Contains(strArz[3]))
                {
                    for (int j = 0; j < colCount; j++)
                    {
                        StrArrInfos[i, j] = strArz[j];
                    }
                }
            }

            //初始化
            lstFilesListBase.Clear();
            for (int i = 0; i < StrArrInfos.GetLength(0); i++)
            {
                // A null name marks a dropped row; kept rows always have a name, since it comes
                // from FileInfo.Name.
                if (StrArrInfos[i, 0] != null)
                {
                    strArz = new string[colCount];
                    for (int j = 0; j < colCount; j++)
                    {
                        strArz[j] = StrArrInfos[i, j];
                    }
                    lstFilesListBase.Add(strArz);
                }
            }
        }

        /// <summary>
        /// 将重复的文件按MD5分组显示到列表中
        /// </summary>
        private void PopulateResultsList()
        {
            // With this false, bInStartPath is false for every row, so a row is checked exactly
            // when its hash equals the previous one's.
            bool bMarkStartPath = false;
            string strPrevMd5 = string.Empty;
            string strMd5 = string.Empty;
            FileListComparer comparer = new FileListComparer(strStartPath);
            lstFilesListBase.Sort(new Comparison<string[]>(comparer.FileNameComparer));

            System.Drawing.Font fontMarked = new System.Drawing.Font(SystemFonts.DefaultFont.FontFamily, 9f, FontStyle.Bold);
            System.Drawing.Font fontNormal = new System.Drawing.Font(SystemFonts.DefaultFont.FontFamily, 9f, FontStyle.Regular);
            string strFullName = string.Empty;
            string strImageKey = string.Empty;
            ListViewGroup group = null;
            List<ListViewItem> items = new List<ListViewItem>();

            labMain.Text = GetStringLanText("strListing");

            foreach (string[] info in lstFilesListBase)
            {
                strMd5 = info[3];
                strFullName = info[4] + "\\" + info[0];

                //起始目录中的文件只在需要标记时才突出显示
                bool bInStartPath = info[4].ToLower().StartsWith(strStartPath) && bMarkStartPath;
                // Example: hashes A, A, B, B, B open two groups and check the second A and the
                // last two B rows, so lFilesShowed grows by 3.
                bool bSameAsPrev = strMd5.CompareTo(strPrevMd5) == 0;
                bool bChecked = !bInStartPath && bSameAsPrev;

                ListViewItem item = new ListViewItem(info);
                item.Checked = bChecked;
                if (strMd5.Equals(strPrevMd5))
                {
                    item.BackColor = Color.Beige;
                    item.Tag = "Repeat";
                }
                strPrevMd5 = strMd5;

                // Icons are keyed by the lowercased hash, so each hash group fetches its shell
                // icon at most once.
                if (imgListFileIcons.Images.Keys.Contains(strMd5.ToLower()))
                {
                    strImageKey = strMd5.ToLower();
                }
                else
                {
                    strImageKey = ImageOfFileTypeReturn(strFullName, strMd5);
                }
                if (strImageKey.Equals(""))
                {
                    // Icon lookup failed; SearchForItems later picks out checked rows with this
                    // key.
                    strImageKey = "Error";
                }

                if (bChecked)
                {
                    item.Group = group;
                    item.ImageKey = strImageKey;
                    // Only checked rows add to the shown count and size, in bytes from row column
                    // 5.
                    lFilesSizeFilterd += long.Parse(info[5]);
                    lFilesShowed++;
                }
                else
                {
                    // Group key and header are both the hash.
                    group = new ListViewGroup(strMd5, strMd5);
                    lv_Results.Groups.Add(group);
                    item.Group = group;
                    item.ImageKey = strImageKey;
                }

                if (bInStartPath)
                {
                    item.Font = fontMarked;
                    item.ForeColor = Color.Red;
                }
                else
                {
                    item.Font = fontNormal;
                }

                strImageKey = string.Empty;
                items.Add(item);
            }

            // Items are added while the list is hidden, so it is not redrawn for each one.
            lv_Results.Hide();
            foreach (ListViewItem item in items)
            {
                lv_Results.Items.Add(item);
            }
            lv_Results.Show();
        }

        /// <summary>
        /// Sets a progress value, pinning anything at or above Maximum to Maximum.
        /// </summary>
        private void SetSubItemText(ProgressBar pbarParent, int iValue)
        {
            if (iValue < pbarParent.Maximum)
            {
                pbarParent.Value = iValue;
            }
            else
            {
                pbarParent.Value = pbarParent.Maximum;
            }
        }

        /// <summary>
        /// 获取给定文件名对应的图标
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="smallIcon">是否为小图标</param>
        public static System.Drawing.Icon GetFileIcon(string fileName, bool smallIcon)
        {
            System.Drawing.Icon icon = null;
            try
            {
                FileIconInfo shinfo = new FileIconInfo();

                int ret = SHGetFileInfo(fileName, 100, ref shinfo, 0, (uint)(256 + 16 + (smallIcon ? 1 : 0)));
                // Icon stays null when the shell call fails. ImageOfFileTypeReturn then throws
                // inside its try and returns an empty key. Otherwise the shell's icon handle is
                // copied into an icon of our own and destroyed.
                if (ret > 0)
                {
                    icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shinfo.IconHandle).Clone();
                    DestroyIcon(shinfo.IconHandle);
                }
            }
            catch
            {
            }
            return icon;
        }

        /// <summary>
        /// 获取文件的对应的图形
        /// </summary>
        private string ImageOfFileTypeReturn(string fileName, string strKey)
        {
            System.Drawing.Icon imgFile = GetFileIcon(fileName, true);

            System.Drawing.Image img;
            string newKey = "";
            try
            {
                img = imgFile.ToBitmap();
                System.Drawing.Graphics gpc = System.Drawing.Graphics.FromImage(img);

                gpc.DrawImage(img, 0, 0);
                newKey = strKey;
                newKey = newKey.ToLower();
                imgListFileIcons.Images.Add(newKey, img);

                imgFile.Dispose();
                img.Dispose();
                gpc.Dispose();
            }
            catch
            {
            }

            return newKey;
        }

        /// <summary>
        /// Sequential layout lets the shell write fields in declared order; only IconHandle is read
        /// here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct FileIconInfo
        {
            public IntPtr IconHandle;                          // out: icon
            public int IconIndex;                              // out: icon index
            public uint Attributes;                            // out: SFGAO_ flags
            public char DisplayName;
            public char TypeName;
        };

        [DllImport("Shell32.dll")]
        private static extern int SHGetFileInfo(string pszPath, uint dwFileAttributes, ref FileIconInfo psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// 以条目的图像键为依据搜索选中的条目
        /// </summary>
        private void SearchForItems()
        {
            FilesListViewItems = new List<ListViewItem>();

            foreach (ListViewItem itemChecked in lv_Results.CheckedItems)
            {
                if (itemChecked.ImageKey.Equals("Error"))
                {
                    FilesListViewItems.Add(itemChecked);
                }
            }

            SetFilesAmountDescription();
        }

        /// <summary>
        /// Maps formState to control states and status text; it touches controls, so the scan
        /// thread reaches it only through BeginInvoke.
        /// </summary>
        private void RefreshFormStateShow()
        {
            string strFormat;
            switch (formState)
            {
                // Before any scan event nothing is changed.
                case ScanState.NULL:
                    break;
                case ScanState.Running:
                    {
                        // While running, the list and Operations button are locked so rows cannot
                        // be acted on mid-scan.
                        GetControlLanText(btn_Option, btn_Option.Name);

                        btn_Option.MainButtonEnabled = true;
                        ttsmPause.Enabled = true;
                        lv_Results.Enabled = false;
                        btn_Show.Enabled = false;

                        loadingCircle.Active = true;

                        labMain.Text = GetStringLanText("strScanning");
                        break;
                    }
                case ScanState.Aborted:
                    {
                        btn_Option.MainButtonEnabled = false;
                        ttsmPause.Enabled = false;
                        lv_Results.Enabled = true;
                        btn_Show.Enabled = true;

                        // A null format string leaves the previous status text in place; the same
                        // holds for Finished.
                        strFormat = GetStringLanText("strScanAborted");
                        if (strFormat != null)
                        {
                            // Arguments in order: files found, copies checked for action, and
                            // their total size as ByteFormatter text.
                            labMain.Text = string.Format(strFormat, lFilesFound.ToString(), lFilesShowed.ToString(), Common.ByteFormatter.ToString(lFilesSizeFilterd));
                        }

                        break;
                    }
                case ScanState.Paused:
                    {
                        lv_Results.Enabled = false;
                        ttsmPause.Enabled = false;

                        // The button caption is looked up under its name plus "Resume", so the
                        // same button now offers to resume.
                        GetControlLanText(btn_Option, btn_Option.Name + "Resume");

                        loadingCircle.Active = false;
                        labMain.Text = GetStringLanText("strScanPaused");
                        break;
                    }
                case ScanState.Finished:
                    {
                        btn_Option.MainButtonEnabled = false;
                        ttsmPause.Enabled = false;
                        lv_Results.Enabled = true;
                        btn_Show.Enabled = true;

                        loadingCircle.Active = false;

                        strFormat = GetStringLanText("strScanFinished");
                        if (strFormat != null)
                        {
                            labMain.Text = string.Format(strFormat, lFilesFound.ToString(), lFilesShowed.ToString(), Common.ByteFormatter.ToString(lFilesSizeFilterd));
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// 更新S参数显示
        /// </summary>
        private void SetFilesAmountDescription()
        {
            long[] vars = GetCheckedItemsTotals();
            long lCount = vars[0];
            long lSize = vars[1];
            lCheckedSize = lSize;
            lRepeatCount = lCount;

            //更新参数显示
            UpdateVarDisplaying(lCount, lSize);
        }

        private void UpdateVarDisplaying(long lCount, long lSize)
        {
            // These two fields also feed the Aborted and Finished status text, so the next refresh
            // shows these totals.
            this.lFilesFound = lCount;
            this.lFilesSizeFilterd = lSize;
        }

        /// <summary>
        /// 而此函数用来从全部的Item读取内容
        /// </summary>
        /// <returns></returns>
        private long[] GetCheckedItemsTotals()
        {
            long lTotalSize = 0;
            int Size = FilesListViewItems.Count;
            long lCount = Size;

            for (int i = 0; i < Size; i++)
            {
                lTotalSize += long.Parse(FilesListViewItems[i].SubItems[1].Text.Replace(",", string.Empty));
            }

            long[] vars = new long[2] { lCount, lTotalSize };
            return vars;
        }

        //BG 选择项目与否的操作的子按钮
        private void lvmnu_Opening(object sender, CancelEventArgs e)
        {
            // Stops at the first checked row; only whether any is checked matters.
            int Count = 0;
            foreach (ListViewItem item in lv_Results.Items)
            {
                if (item.Checked)
                {
                    Count++;

                    break;
                }
            }
            // The three file actions are enabled only with at least one checked row; the Options
            // item is never disabled.
            if (Count < 1)
            {
                TSMIMoveSelect.Enabled = false;
                tsmRecycleSelect.Enabled = false;
                tsmRemoveSelect.Enabled = false;
            }
            else
            {
                TSMIMoveSelect.Enabled = true;
                tsmRecycleSelect.Enabled = true;
                tsmRemoveSelect.Enabled = true;
            }
        }

        private void lvmnu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches on the item's Name rather than its localized Text.
            string sClickedName = e.ClickedItem.Name;
            if (sClickedName.Equals(TSMIMoveSelect.Name))
            {
                ProcessCheckedFiles(FileAction.move);
            }
            else if (sClickedName.Equals(tsmRecycleSelect.Name))
            {
                ProcessCheckedFiles(FileAction.recycle);
            }
            else if (sClickedName.Equals(tsmRemoveSelect.Name))
            {
                ProcessCheckedFiles(FileAction.remove);
            }
            else if (sClickedName.Equals(ttsmRewriteAllFile.Name))
            {
                // Opens the options dialog modally; nothing in this form changes on OK.
                FDOptionForm fso = new FDOptionForm();
                if (fso.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }

        /// <summary>
        /// Applies the action to each checked row, rebuilding the path from the Folder subitem and
        /// the file name. On success the row is tagged "Pri", unchecked and struck through; a
        /// failed row stays checked.
        /// </summary>
        private void ProcessCheckedFiles(FileAction action)
        {
            foreach (ListViewItem item in lv_Results.CheckedItems)
            {
                if (action == FileAction.move)
                {
                    // The path is rebuilt from the Folder column and the name. Every moved file
                    // goes straight into the data folder by name; a name already taken there, as by
                    // a same-named copy from another folder, gets a number: "a (2).txt".
                    string strTarget = AppPathSettings.ProductDataPath + "\\" + item.Text;
                    for (int n = 2; File.Exists(strTarget); n++)
                        strTarget = AppPathSettings.ProductDataPath + "\\" + Path.GetFileNameWithoutExtension(item.Text) + " (" + n + ")" + Path.GetExtension(item.Text);
                    if (Common.CMM.MoveFile(item.SubItems[4].Text + "\\" + item.Text, strTarget))
                    {
                        //防止出现重复操作
                        item.Tag = "Pri";
                        item.Checked = false;
                        item.Font = new System.Drawing.Font(item.Font.FontFamily, item.Font.Size, FontStyle.Strikeout);
                    }
                }
                else if (action == FileAction.recycle)
                {
                    if (moveFileToRecycleBin(item.SubItems[4].Text + "\\" + item.Text))
                    {
                        //防止出现重复操作
                        item.Tag = "Pri";
                        item.Checked = false;
                        item.Font = new System.Drawing.Font(item.Font.FontFamily, item.Font.Size, FontStyle.Strikeout);
                    }
                }
                else if (action == FileAction.remove)
                {
                    if (Common.CMM.DeleteFile(item.SubItems[4].Text + "\\" + item.Text))
                    {
                        //防止出现重复操作
                        item.Tag = "Pri";
                        item.Checked = false;
                        item.Font = new System.Drawing.Font(item.Font.FontFamily, item.Font.Size, FontStyle.Strikeout);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the file to the recycle bin, showing only error dialogs; an exception is reported
        /// through ExceptionAdv and yields false.
        /// </summary>
        private bool moveFileToRecycleBin(string filePath)
        {
            bool boolSeen = false;
            try
            {
                Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filePath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                boolSeen = true;
            }
            catch (Exception exc)
            {
                Common.ExceptionAdv.SetException(exc, this); ;
            }

            return boolSeen;
        }

        /// <summary>
        /// Closing by the user while a scan is running or paused asks first; any answer other than
        /// Yes keeps the form open. Closing for other reasons is never asked about.
        /// </summary>
        private void FDScanFileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (formState == ScanState.Paused || formState == ScanState.Running)
                {
                    string strAlert = GetStringLanText("strCloseAlert");
                    if (Common.MessageBoxX.ShowQuestionSmall(strAlert, this) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only rows with a Tag, that is, repeats and rows already processed, are checked; the
        /// first row of each group stays as it is.
        /// </summary>
        private void ttsmSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lv_Results.Items)
            {
                if (item.Tag != null)
                {
                    item.Checked = true;
                }
            }
        }

        /// <summary>
        /// Touches the same tagged rows as Select All, so the first row of each group is left
        /// unchanged.
        /// </summary>
        private void ttsmSelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lv_Results.Items)
            {
                if (item.Tag != null)
                {
                    item.Checked = false;
                }
            }
        }

        private void btn_Show_Click(object sender, EventArgs e)
        {
        }

        #region enums

        private enum FileAction
        {
            move,
            recycle,
            remove
        }

        /// <summary>
        /// NULL is the state before the crawler reports its start; Finished and Aborted end the
        /// scan and unlock the list.
        /// </summary>
        private enum ScanState
        {
            NULL,
            Running,
            Aborted,
            Paused,
            Finished
        }

        #endregion
    }
}
