/*
 * Lets the user choose where to scan and which files to match, then opens FDScanFileForm with the
 * gathered paths and pattern. Paths come either from checked nodes in a shell folder tree or from
 * a hand-made list of scan and skip paths. OnLoad applies localised texts, fills the file
 * categories and starts a one-shot timer that builds the folder tree about a second later.
 * OnScanClick collects paths through CollectTreePaths or CollectListPaths into one StringBuilder
 * and builds the search pattern from the checked extensions. It stops with an error box when no
 * path or no extension is chosen. The category combo box and _FileTypes are kept parallel by
 * index, and checkBoxUseTree decides which path source is shown and read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Threading;

namespace RubCleaner
{
    public class FDFileDifferFounder : System.Windows.Forms.UserControl
    {
        #region Private Enums
        /// <summary>
        /// States for a scan in progress; _State starts at StandBy.
        /// </summary>
        private enum ScanMode
        {
            StandBy,
            ScaningFile,
            CopyingFile,
        }
        #endregion

        #region Private Fields
        FileInfo[] _PrevFileInfos;
        long _GoalTotalFileSize = 0;
        long _ProcedFileSize = 0;
        List<CleanupListItems.CleanupListItem> _PrevItems = null;
        ScanMode _State = ScanMode.StandBy;

        Thread _ScanThread = null;

        Common.ControlPosAdjustor _ShiftRight = null;
        Common.ControlPosAdjustor _AddBut = null;
        Common.ControlPosAdjustor _AutoSet = null;

        /// <summary>
        /// Pattern strings, one per category, added in the same order as comboBoxFileCategory items
        /// so SelectedIndex can index this list; each entry is a ';'-separated pattern list.
        /// </summary>
        List<String> _FileTypes = null;
        #endregion

        #region Constructer
        public FDFileDifferFounder()
            : base()
        {
            this.InitializeComponent();

            // CheckForIllegalCrossThreadCalls is a static Control property, so this setting
            // applies process-wide, not just to this control.
            CheckForIllegalCrossThreadCalls = false;
        }
        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            _ShiftRight = new Common.ControlPosAdjustor();
            _AddBut = new Common.ControlPosAdjustor();
            _AutoSet = new Common.ControlPosAdjustor();

            // The controls are registered with the adjustors before GetLanTexts swaps in localised
            // texts, and ReSet runs only afterwards, so it sees the final text sizes.
            _ShiftRight.AddControlRightWithAuto(buttonLabelRemovePath, buttonLabelAddPath);
            _AddBut.AddControlRightWithAuto(buttonScan);
            _AutoSet.AddControlRightWithAuto(buttonLabelOptions);
            LanLib.Languager.GetLanTexts(this);

            _ShiftRight.ReSet();
            _AddBut.ReSet();
            _AutoSet.ReSet();

            String temp = null;
            // Column titles are looked up separately by this control's name and replace the texts
            // set in InitializeComponent.
            LanLib.Languager.GetLanText(ref temp,this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(2968));
            columnHeaderPath.Text = temp;
            temp = null;
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(2986));
            columnHeaderType.Text = temp;
		
            // Both path views fill the same area; OnUseTreeCheckedChanged keeps exactly one of
            // them visible.
            treeViewFolders.Dock = DockStyle.Fill;
            listViewPaths.Dock = DockStyle.Fill;

            treeViewFolders.BringToFront();
            // Reading Handle forces the tree's native window to be created before it is passed on.
            App.NativeInterop.NativeHandleGuard.ApplyOperation(treeViewFolders.Handle);

            // Tree loading is deferred to the timer tick (1000 ms interval) so the control can
            // finish loading and show before the shell enumeration runs.
            this.timerLoadTree.Tick += this.OnLoadTreeTimerTick;
            this.timerLoadTree.Start();
         
            this.InitFileTypes();

            // The designer leaves this box checked, but its handler is attached only after that,
            // so nothing has run yet. Unchecking it here fires OnUseTreeCheckedChanged, which
            // hides the tree and shows the path list and its add and remove buttons.
            this.checkBoxUseTree.Checked = false;
            base.OnLoad(e);
        }

        /// <summary>
        /// Runs once. The handler stops the timer and unsubscribes itself before doing any work, so
        /// a slow tree load cannot trigger a second tick.
        /// </summary>
        private void OnLoadTreeTimerTick(object sender, EventArgs e)
        {
            this.timerLoadTree.Stop();
            this.timerLoadTree.Tick -= this.OnLoadTreeTimerTick;

            // Lets pending paint and input messages run before the blocking tree load.
            System.Windows.Forms.Application.DoEvents();
            this.LoadFolderTree();
        }

        /// <summary>
        /// Builds the category combo box and the parallel _FileTypes list. A combo item is added
        /// only when its localised text is found, but the pattern entry is always added.
        /// </summary>
        private void InitFileTypes()
        {
            _FileTypes = new List<string>();
            LanLib.Languager.GetLanTexts(this);
            String temp = null;
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(3004));
            if (temp != null)
                this.comboBoxFileCategory.Items.Add(temp);
			_FileTypes.Add(Patching.ProcessMemoryPatcher.DecryptStringAt(3042));
            temp = null;
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(3732));
            if (temp != null)
                this.comboBoxFileCategory.Items.Add(temp);
			_FileTypes.Add(Patching.ProcessMemoryPatcher.DecryptStringAt(3770));
            temp = null;
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(4398));
            if (temp != null)
                this.comboBoxFileCategory.Items.Add(temp);
			_FileTypes.Add(Patching.ProcessMemoryPatcher.DecryptStringAt(4436));
            temp = null;
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(4912));
            if (temp != null)
                this.comboBoxFileCategory.Items.Add(temp);
			_FileTypes.Add(Patching.ProcessMemoryPatcher.DecryptStringAt(4950));
			temp = null;
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(5122));
            if (temp != null)
                this.comboBoxFileCategory.Items.Add(temp);
			_FileTypes.Add(Patching.ProcessMemoryPatcher.DecryptStringAt(5160));
            temp = null;
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(5232));
            if (temp != null)
                this.comboBoxFileCategory.Items.Add(temp);
			_FileTypes.Add(Patching.ProcessMemoryPatcher.DecryptStringAt(5270));
            LanLib.Languager.GetLanText(ref temp, this.Name, Patching.ProcessMemoryPatcher.DecryptStringAt(5408));
            if (temp != null)
                this.comboBoxFileCategory.Items.Add(temp);
			_FileTypes.Add(App.Paths.AppPathSettings.OptionValue);

            // The handler is attached before SelectedIndex is set, so setting index 3 fires it at
            // once and fills listViewExtensions with the fourth category's patterns.
            this.comboBoxFileCategory.SelectedIndexChanged += this.OnFileCategoryChanged;
            this.comboBoxFileCategory.SelectedIndex = 3;
        }

        /// <summary>
        /// Replaces the extension list with the patterns of the selected category, all checked. For
        /// example, an entry "a;b" yields two checked items, "a" and "b".
        /// </summary>
        private void OnFileCategoryChanged(object sender, EventArgs e)
        {
            this.listViewExtensions.Items.Clear();

            String fileTypes = this._FileTypes[comboBoxFileCategory.SelectedIndex];

			String[] pa;
			pa = fileTypes.Split(';');
			foreach(String pattern in pa)
			{
				ListViewItem item = new ListViewItem(pattern);
				item.Checked = true;
				listViewExtensions.Items.Add(item);
			}
        }


        /// <summary>
        /// Builds a fresh tree: a root node for the desktop wrapper and one level of its children,
        /// each carrying its WindowWrapper in Tag. CollectTreePaths later casts Tag back to read
        /// the path.
        /// </summary>
        private void LoadFolderTree()
        {
            this.Cursor = Cursors.WaitCursor;

            WindowEnumeration.WindowWrapper desktop = new WindowEnumeration.WindowWrapper();

            DirectoryTreeNode rootNode = new DirectoryTreeNode();
            rootNode.Text = desktop.GetDisplayName();
            rootNode.ImageIndex = desktop.GetIconIndex();
            rootNode.SelectedImageIndex = desktop.GetIconIndex();
            rootNode.Tag = desktop;

            System.Collections.ArrayList list = desktop.GetChildren();
            foreach (WindowEnumeration.WindowWrapper child in list)
            {
                DirectoryTreeNode node = new DirectoryTreeNode();
                node.Text = child.GetDisplayName();
                node.ImageIndex = child.GetIconIndex();
                node.SelectedImageIndex = child.GetIconIndex();
                child.SetLevel(0);
                node.Tag = child;

                // Containers that have children get one dummy child, so the node shows an expand
                // box without enumerating its contents now.
                if (child.IsContainer() && child.HasChildren())
                    node.Nodes.Add(Patching.ProcessMemoryPatcher.DecryptStringAt(5446));

                rootNode.Nodes.Add(node);
            }

            // Old nodes are cleared only after the new tree is built. The root is expanded before
            // it is added, so its first level is visible at once.
            treeViewFolders.Nodes.Clear();
            rootNode.Expand();
            treeViewFolders.Nodes.Add(rootNode);
            this.Cursor = this.DefaultCursor;
        }

        /// <summary>
        /// Adds one row to the path list from FDAddPathForm. Tag 1 marks a path to scan and Tag 0 a
        /// path to skip; CollectListPaths reads this value back.
        /// </summary>
        private void OnAddPathClick(object sender, EventArgs e)
        {
            FDAddPathForm form = new FDAddPathForm();

            if (form.ShowDialog() == DialogResult.OK)
            {
                CleanupListItems.CleanupListItem item = new CleanupListItems.CleanupListItem();
                item.Tag = 1;
                String temp = form.GetPath;
                String pathType = "";
                // Starts with the scan-path label; the skip branch below overwrites both the label
                // and the Tag.
                LanLib.Languager.GetLanText(ref pathType, this, Patching.ProcessMemoryPatcher.DecryptStringAt(5454));

                if (form.GetIsSkipPath)
                {
                    item.Tag = 0;
                    LanLib.Languager.GetLanText(ref pathType, this, Patching.ProcessMemoryPatcher.DecryptStringAt(5476));
                }

                item.ImageIndex = 0;
                item.Text = temp;
                item.Name = temp;
                item.SubItems.Add(pathType);
                listViewPaths.Items.Add(item);
            }

            // Disposed whether the dialog was accepted or not.
            form.Dispose();
        }

        private void OnRemovePathClick(object sender, EventArgs e)
        {
            if (listViewPaths.SelectedItems.Count < 1)
                return;
            foreach (CleanupListItems.CleanupListItem item in listViewPaths.SelectedItems)
                item.Remove();
        }

        /// <summary>
        /// Switches between tree mode and list mode; the add and remove buttons only act on the
        /// list, so they follow its visibility.
        /// </summary>
        private void OnUseTreeCheckedChanged(object sender, EventArgs e)
        {
            this.treeViewFolders.Visible = this.checkBoxUseTree.Checked;
            this.listViewPaths.Visible = !this.checkBoxUseTree.Checked;
            this.buttonLabelAddPath.Visible = !this.checkBoxUseTree.Checked;
            this.buttonLabelRemovePath.Visible = !this.checkBoxUseTree.Checked;
        }

        #endregion

        #region FileTreeViewControl

        /// <summary>
        /// Both path sources fill one StringBuilder with strings that each begin with a prefix. An
        /// empty result means no usable path, and the method shows an error and returns before
        /// opening the scan form.
        /// </summary>
        private void OnScanClick(object sender, EventArgs e)
        {
            StringBuilder Scan = null;
            String str = "";
            if (checkBoxUseTree.Checked)
            {
                // In tree mode only the root node's check state is tested here; unchecked
                // descendants are filtered later in CollectTreePaths.
                if (treeViewFolders.Nodes[0].Checked == false)
                {
                    LanLib.Languager.GetLanText(ref str, this, Patching.ProcessMemoryPatcher.DecryptStringAt(5498));
                    Common.MessageBoxX.ShowErrorSmall(str, this.FindForm());
                    return;
                }
                else
                {
                    Scan = new StringBuilder();

                    this.CollectTreePaths(treeViewFolders.Nodes[0], Scan);
                }
            }
            else
            {
                Scan = new StringBuilder();

                this.CollectListPaths(Scan);
            }

            // Covers list mode with no Tag-1 item, since CollectListPaths then appends nothing.
            if (Scan.Length < 1)
            {
                LanLib.Languager.GetLanText(ref str, this, Patching.ProcessMemoryPatcher.DecryptStringAt(5530));
                Common.MessageBoxX.ShowErrorSmall(str, this.FindForm());
                return;
            }

            // Drops the first character of the joined text, which comes from the first appended
            // prefix.
            String PathSource = Scan.ToString().Remove(0, 1);


            String SearchPattern = null;

            if (radioButtonFileTypes.Checked)
            {
                // With no checked extension this returns before GetCheckedExtensions, which needs
                // at least one item to avoid calling Remove on null.
                if (listViewExtensions.CheckedItems.Count < 1)
                {
                    LanLib.Languager.GetLanText(ref str, this, Patching.ProcessMemoryPatcher.DecryptStringAt(5562));
                    Common.MessageBoxX.ShowErrorSmall(str, this.FindForm());
                    return;
                }
                String temp = GetCheckedExtensions();
                if (radioButtonListPattern.Checked)
                {
                    SearchPattern = temp;
                }
                else
                {
                    // In split mode the joined extension text is cut on ';' and '|', each part is
                    // given a fixed prefix, and the first character of the rebuilt string is
                    // dropped, the same way as for the paths.
                    string[] parts = temp.Split(new Char[2] { ';', '|' });
                    String Scan2 = null;
                    foreach (String part in parts)
                        Scan2 = Scan2 + Patching.ProcessMemoryPatcher.DecryptStringAt(5602) + part;

                    if (Scan2 != null)
                        Scan2 = Scan2.Remove(0, 1);
                    SearchPattern = Scan2;
                }
            }
            else
            {
                // When the file-types option is not selected, a fixed pattern is used and the
                // extension list is ignored.
                SearchPattern = Patching.ProcessMemoryPatcher.DecryptStringAt(5610);
            }

            // Shown modally; this method returns only after the scan form closes, and the form is
            // then disposed.
            FDScanFileForm form = new FDScanFileForm(PathSource, SearchPattern);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Joins the texts of the checked extension items, each preceded by a fixed prefix, then
        /// drops the leading character. The caller must ensure at least one item is checked.
        /// </summary>
        private String GetCheckedExtensions()
        {
            String Scan = null;

            foreach (ListViewItem temp in this.listViewExtensions.CheckedItems)
            {
                Scan = Scan + Patching.ProcessMemoryPatcher.DecryptStringAt(5620) + temp.Text;
            }

            Scan = Scan.Remove(0, 1);
            return Scan;
        }


        /// <summary>
        /// The node's own path is appended unless it is partly checked; checked children with
        /// their own children are walked recursively, and checked leaves are appended directly.
        /// </summary>
        private void CollectTreePaths(TreeNode node, StringBuilder Scan)
        {
            // Tag must hold the WindowWrapper set in LoadFolderTree. A partly checked node adds
            // nothing itself and is represented only through its checked children.
            if (node.StateImageIndex != DirectoryTreeView.PartlyChecked)
                Scan.Append(Patching.ProcessMemoryPatcher.DecryptStringAt(5626) + ((WindowEnumeration.WindowWrapper)node.Tag).GetPath());

            foreach (TreeNode node2 in node.Nodes)
            {
                if (node2.Checked == false)
                    continue;
                // A child whose text equals this fixed string is skipped before its Tag is read.
                if (node2.Text == Patching.ProcessMemoryPatcher.DecryptStringAt(5632))
                    continue;
                if (node2.Nodes.Count > 0)
                    CollectTreePaths(node2, Scan);
                else
                    Scan.Append(Patching.ProcessMemoryPatcher.DecryptStringAt(5640) + ((WindowEnumeration.WindowWrapper)node2.Tag).GetPath());

            }
        }

        /// <summary>
        /// Appends nothing unless at least one row is a scan path (Tag 1). Otherwise every row is
        /// appended, with one prefix for scan rows and another for skip rows, so skip paths are
        /// sent along with the scan paths.
        /// </summary>
        private void CollectListPaths(StringBuilder Scan)
        {
            bool hasScanPath = false;
            foreach (ListViewItem item in listViewPaths.Items)
            {
                // Tag holds a boxed int, 1 or 0, set in OnAddPathClick; Convert.ToInt16 unboxes
                // and compares it.
                if (Convert.ToInt16(item.Tag) == 1)
                {
                    hasScanPath = true;
                    break;
                }
            }

            if (!hasScanPath)
                return;


            foreach (ListViewItem item in listViewPaths.Items)
            {
                if (Convert.ToInt16(item.Tag) == 1)
                    Scan.Append(Patching.ProcessMemoryPatcher.DecryptStringAt(5646) + item.Text);
                else
                    Scan.Append(Patching.ProcessMemoryPatcher.DecryptStringAt(5652) + item.Text);
            }
        }


        #endregion
        #region ControlEvents

        /// <summary>
        /// Shows FDOptionForm modally and disposes it once it is closed.
        /// </summary>
        private void OnOptionsClick(object sender, EventArgs e)
        {
            FDOptionForm form = new FDOptionForm();

            if (form.ShowDialog() == DialogResult.OK)
            {
               
            }
            form.Dispose();
        }

        /// <summary>
        /// panelFileTypes starts disabled in the designer, to match radioButtonAllFiles being
        /// checked by default.
        /// </summary>
        private void OnAllFilesCheckedChanged(object sender, EventArgs e)
        {
            this.panelFileTypes.Enabled = false;
        }

        /// <summary>
        /// Enables the category combo box, the pattern-style radios and the extension list for the
        /// file-types option.
        /// </summary>
        private void OnFileTypesCheckedChanged(object sender, EventArgs e)
        {
            this.panelFileTypes.Enabled = true;
        }

        #endregion

        #region Component Designer generated code

        private System.Windows.Forms.Panel panelHeader;
        private SSCO.ControlAdv.ButtonImgAdv buttonScan;
        private System.Windows.Forms.ListView listViewPaths;
        private System.Windows.Forms.ColumnHeader columnHeaderPath;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Label labelOptionsTitle;
        private SSCO.ControlAdv.ShowHider showHiderOptions;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.RadioButton radioButtonAllFiles;
        private System.Windows.Forms.RadioButton radioButtonFileTypes;
        private System.Windows.Forms.Panel panelFileTypes;
        private System.Windows.Forms.ContextMenuStrip contextMenuPaths;
        private System.Windows.Forms.ToolStripMenuItem menuItemRemove;
        private System.Windows.Forms.ToolStripMenuItem menuItemAdd;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.CheckBox checkBoxUseTree;
        /// <summary>
        /// Checkbox tree whose root node's Checked flag and per-node StateImageIndex are read by
        /// OnScanClick and CollectTreePaths.
        /// </summary>
        private DirectoryTreeView treeViewFolders;
        private System.Windows.Forms.RadioButton radioButtonListPattern;
        private System.Windows.Forms.RadioButton radioButtonSplitPattern;
        private System.Windows.Forms.ComboBox comboBoxFileCategory;
        private SSCO.ControlAdv.ButtonLabel buttonLabelRemovePath;
        private SSCO.ControlAdv.ButtonLabel buttonLabelAddPath;
        private System.Windows.Forms.ListView listViewExtensions;
        private System.Windows.Forms.ColumnHeader columnHeaderExtension;
        private SSCO.ControlAdv.BasePanBottom panelBottom;
        /// <summary>
        /// One-shot timer armed in OnLoad with a 1000 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer timerLoadTree;
        private SSCO.ControlAdv.ButtonLabel buttonLabelOptions;

        /// <summary>
        /// Owns the context menu, image list and timer; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only on explicit disposal, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. listViewPaths and the add and remove labels start hidden,
        /// checkBoxUseTree starts checked before its handler is attached, panelFileTypes starts
        /// disabled, and showHiderOptions is bound to panelOptions so it can collapse the options
        /// pane.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDFileDifferFounder));
            this.listViewPaths = new System.Windows.Forms.ListView();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.contextMenuPaths = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelOptions = new System.Windows.Forms.Panel();
            this.radioButtonFileTypes = new System.Windows.Forms.RadioButton();
            this.panelFileTypes = new System.Windows.Forms.Panel();
            this.listViewExtensions = new System.Windows.Forms.ListView();
            this.columnHeaderExtension = new System.Windows.Forms.ColumnHeader();
            this.comboBoxFileCategory = new System.Windows.Forms.ComboBox();
            this.radioButtonSplitPattern = new System.Windows.Forms.RadioButton();
            this.radioButtonListPattern = new System.Windows.Forms.RadioButton();
            this.radioButtonAllFiles = new System.Windows.Forms.RadioButton();
            this.labelOptionsTitle = new System.Windows.Forms.Label();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.buttonLabelRemovePath = new SSCO.ControlAdv.ButtonLabel();
            this.buttonLabelAddPath = new SSCO.ControlAdv.ButtonLabel();
            this.checkBoxUseTree = new System.Windows.Forms.CheckBox();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.showHiderOptions = new SSCO.ControlAdv.ShowHider();
            this.panelBottom = new SSCO.ControlAdv.BasePanBottom();
            this.buttonScan = new SSCO.ControlAdv.ButtonImgAdv();
            this.timerLoadTree = new System.Windows.Forms.Timer(this.components);
            this.buttonLabelOptions = new SSCO.ControlAdv.ButtonLabel();
            this.treeViewFolders = new DirectoryTreeView();
            this.contextMenuPaths.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.panelFileTypes.SuspendLayout();
            this.panelToolbar.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewPaths
            // 
            this.listViewPaths.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPath,
            this.columnHeaderType});
            this.listViewPaths.ContextMenuStrip = this.contextMenuPaths;
            this.listViewPaths.Font = new System.Drawing.Font(Patching.ProcessMemoryPatcher.DecryptStringAt(5660), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewPaths.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.listViewPaths.FullRowSelect = true;
            this.listViewPaths.GridLines = true;
            this.listViewPaths.HideSelection = false;
            this.listViewPaths.Location = new System.Drawing.Point(-5, 177);
            this.listViewPaths.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(5676);
            this.listViewPaths.ShowItemToolTips = true;
            this.listViewPaths.Size = new System.Drawing.Size(401, 154);
            this.listViewPaths.SmallImageList = this.imageListIcons;
            this.listViewPaths.TabIndex = 56;
            this.listViewPaths.UseCompatibleStateImageBehavior = false;
            this.listViewPaths.View = System.Windows.Forms.View.Details;
            this.listViewPaths.Visible = false;
            // 
            // columnHeaderPath
            // 
            this.columnHeaderPath.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(5702);
            this.columnHeaderPath.Width = 294;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(5714);
            this.columnHeaderType.Width = 110;
            // 
            // contextMenuPaths
            // 
            this.contextMenuPaths.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAdd,
            this.menuItemRemove});
            this.contextMenuPaths.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(5722);
            this.contextMenuPaths.Size = new System.Drawing.Size(125, 48);
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(5758);
            this.menuItemAdd.Size = new System.Drawing.Size(124, 22);
            this.menuItemAdd.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(5798);
            this.menuItemAdd.Click += new System.EventHandler(this.OnAddPathClick);
            // 
            // menuItemRemove
            // 
            this.menuItemRemove.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(5810);
            this.menuItemRemove.Size = new System.Drawing.Size(124, 22);
            this.menuItemRemove.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(5848);
            this.menuItemRemove.Click += new System.EventHandler(this.OnRemovePathClick);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(Patching.ProcessMemoryPatcher.DecryptStringAt(5860))));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, Patching.ProcessMemoryPatcher.DecryptStringAt(5914));
            // 
            // panelOptions
            // 
            this.panelOptions.BackColor = System.Drawing.Color.White;
            this.panelOptions.Controls.Add(this.radioButtonFileTypes);
            this.panelOptions.Controls.Add(this.panelFileTypes);
            this.panelOptions.Controls.Add(this.radioButtonAllFiles);
            this.panelOptions.Controls.Add(this.labelOptionsTitle);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelOptions.Location = new System.Drawing.Point(420, 37);
            this.panelOptions.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(5932);
            this.panelOptions.Size = new System.Drawing.Size(198, 342);
            this.panelOptions.TabIndex = 57;
            // 
            // radioButtonFileTypes
            // 
            this.radioButtonFileTypes.AutoSize = true;
            this.radioButtonFileTypes.Location = new System.Drawing.Point(15, 60);
            this.radioButtonFileTypes.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(5952);
            this.radioButtonFileTypes.Size = new System.Drawing.Size(85, 18);
            this.radioButtonFileTypes.TabIndex = 54;
            this.radioButtonFileTypes.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(5990);
            this.radioButtonFileTypes.UseVisualStyleBackColor = true;
            this.radioButtonFileTypes.CheckedChanged += new System.EventHandler(this.OnFileTypesCheckedChanged);
            // 
            // panelFileTypes
            // 
            this.panelFileTypes.Controls.Add(this.listViewExtensions);
            this.panelFileTypes.Controls.Add(this.comboBoxFileCategory);
            this.panelFileTypes.Controls.Add(this.radioButtonSplitPattern);
            this.panelFileTypes.Controls.Add(this.radioButtonListPattern);
            this.panelFileTypes.Enabled = false;
            this.panelFileTypes.Location = new System.Drawing.Point(3, 53);
            this.panelFileTypes.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6004);
            this.panelFileTypes.Size = new System.Drawing.Size(193, 286);
            this.panelFileTypes.TabIndex = 59;
            // 
            // listViewExtensions
            // 
            this.listViewExtensions.CheckBoxes = true;
            this.listViewExtensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderExtension});
            this.listViewExtensions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewExtensions.HoverSelection = true;
            this.listViewExtensions.Location = new System.Drawing.Point(47, 115);
            this.listViewExtensions.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6034);
            this.listViewExtensions.Size = new System.Drawing.Size(125, 162);
            this.listViewExtensions.TabIndex = 57;
            this.listViewExtensions.UseCompatibleStateImageBehavior = false;
            this.listViewExtensions.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderExtension
            // 
            this.columnHeaderExtension.Width = 110;
            // 
            // comboBoxFileCategory
            // 
            this.comboBoxFileCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFileCategory.FormattingEnabled = true;
            this.comboBoxFileCategory.Location = new System.Drawing.Point(47, 87);
            this.comboBoxFileCategory.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6070);
            this.comboBoxFileCategory.Size = new System.Drawing.Size(125, 22);
            this.comboBoxFileCategory.TabIndex = 56;
            // 
            // radioButtonSplitPattern
            // 
            this.radioButtonSplitPattern.AutoSize = true;
            this.radioButtonSplitPattern.Location = new System.Drawing.Point(27, 55);
            this.radioButtonSplitPattern.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6106);
            this.radioButtonSplitPattern.Size = new System.Drawing.Size(145, 18);
            this.radioButtonSplitPattern.TabIndex = 54;
            this.radioButtonSplitPattern.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6144);
            this.radioButtonSplitPattern.UseVisualStyleBackColor = true;
            // 
            // radioButtonListPattern
            // 
            this.radioButtonListPattern.AutoSize = true;
            this.radioButtonListPattern.Checked = true;
            this.radioButtonListPattern.Location = new System.Drawing.Point(27, 31);
            this.radioButtonListPattern.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6168);
            this.radioButtonListPattern.Size = new System.Drawing.Size(145, 18);
            this.radioButtonListPattern.TabIndex = 54;
            this.radioButtonListPattern.TabStop = true;
            this.radioButtonListPattern.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6206);
            this.radioButtonListPattern.UseVisualStyleBackColor = true;
            // 
            // radioButtonAllFiles
            // 
            this.radioButtonAllFiles.AutoSize = true;
            this.radioButtonAllFiles.Checked = true;
            this.radioButtonAllFiles.Location = new System.Drawing.Point(15, 36);
            this.radioButtonAllFiles.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6230);
            this.radioButtonAllFiles.Size = new System.Drawing.Size(85, 18);
            this.radioButtonAllFiles.TabIndex = 54;
            this.radioButtonAllFiles.TabStop = true;
            this.radioButtonAllFiles.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6268);
            this.radioButtonAllFiles.UseVisualStyleBackColor = true;
            this.radioButtonAllFiles.CheckedChanged += new System.EventHandler(this.OnAllFilesCheckedChanged);
            // 
            // labelOptionsTitle
            // 
            this.labelOptionsTitle.AutoSize = true;
            this.labelOptionsTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelOptionsTitle.Font = new System.Drawing.Font(Patching.ProcessMemoryPatcher.DecryptStringAt(6282), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptionsTitle.ForeColor = System.Drawing.Color.FromArgb(117, 117, 117);
            this.labelOptionsTitle.Location = new System.Drawing.Point(15, 14);
            this.labelOptionsTitle.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6298);
            this.labelOptionsTitle.Size = new System.Drawing.Size(98, 14);
            this.labelOptionsTitle.TabIndex = 53;
            this.labelOptionsTitle.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6332);
            // 
            // panelToolbar
            // 
            this.panelToolbar.BackColor = System.Drawing.Color.White;
            this.panelToolbar.Controls.Add(this.buttonLabelRemovePath);
            this.panelToolbar.Controls.Add(this.buttonLabelAddPath);
            this.panelToolbar.Controls.Add(this.checkBoxUseTree);
            this.panelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolbar.Location = new System.Drawing.Point(0, 37);
            this.panelToolbar.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6350);
            this.panelToolbar.Size = new System.Drawing.Size(415, 28);
            this.panelToolbar.TabIndex = 61;
            // 
            // buttonLabelRemovePath
            // 
            this.buttonLabelRemovePath.AutoSize = true;
            this.buttonLabelRemovePath.BackColor = System.Drawing.Color.Transparent;
            this.buttonLabelRemovePath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLabelRemovePath.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
            this.buttonLabelRemovePath.Location = new System.Drawing.Point(310, 7);
            this.buttonLabelRemovePath.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6366);
            this.buttonLabelRemovePath.Size = new System.Drawing.Size(77, 19);
            this.buttonLabelRemovePath.TabIndex = 76;
            this.buttonLabelRemovePath.TabStop = true;
            this.buttonLabelRemovePath.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6396);
            this.buttonLabelRemovePath.UseCompatibleTextRendering = true;
            this.buttonLabelRemovePath.Visible = false;
            this.buttonLabelRemovePath.Click += new System.EventHandler(this.OnRemovePathClick);
            // 
            // buttonLabelAddPath
            // 
            this.buttonLabelAddPath.AutoSize = true;
            this.buttonLabelAddPath.BackColor = System.Drawing.Color.Transparent;
            this.buttonLabelAddPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLabelAddPath.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
            this.buttonLabelAddPath.Location = new System.Drawing.Point(246, 7);
            this.buttonLabelAddPath.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6422);
            this.buttonLabelAddPath.Size = new System.Drawing.Size(54, 19);
            this.buttonLabelAddPath.TabIndex = 76;
            this.buttonLabelAddPath.TabStop = true;
            this.buttonLabelAddPath.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6446);
            this.buttonLabelAddPath.UseCompatibleTextRendering = true;
            this.buttonLabelAddPath.Visible = false;
            this.buttonLabelAddPath.Click += new System.EventHandler(this.OnAddPathClick);
            // 
            // checkBoxUseTree
            // 
            this.checkBoxUseTree.AutoSize = true;
            this.checkBoxUseTree.Checked = true;
            this.checkBoxUseTree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseTree.Location = new System.Drawing.Point(18, 7);
            this.checkBoxUseTree.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6466);
            this.checkBoxUseTree.Size = new System.Drawing.Size(134, 18);
            this.checkBoxUseTree.TabIndex = 0;
            this.checkBoxUseTree.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6490);
            this.checkBoxUseTree.UseVisualStyleBackColor = true;
            this.checkBoxUseTree.CheckedChanged += new System.EventHandler(this.OnUseTreeCheckedChanged);
            // 
            // panelHeader
            // 
            this.panelHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Patching.ProcessMemoryPatcher.DecryptStringAt(6512))));
            this.panelHeader.Controls.Add(this.buttonLabelOptions);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6560);
            this.panelHeader.Size = new System.Drawing.Size(618, 37);
            this.panelHeader.TabIndex = 54;
            // 
            // showHiderOptions
            // 
            this.showHiderOptions.BackColor = System.Drawing.Color.FromArgb(171, 171, 169);
            this.showHiderOptions.ControlState = default(SSCO.ControlAdv.ShowHider.State);
            this.showHiderOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.showHiderOptions.Location = new System.Drawing.Point(415, 37);
            this.showHiderOptions.MaximumSize = new System.Drawing.Size(5, 0);
            this.showHiderOptions.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6576);
            this.showHiderOptions.SetupControl = this.panelOptions;
            this.showHiderOptions.Size = new System.Drawing.Size(5, 342);
            this.showHiderOptions.TabIndex = 58;
            // 
            // panelBottom
            // 
            this.panelBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Patching.ProcessMemoryPatcher.DecryptStringAt(6596))));
            this.panelBottom.Controls.Add(this.buttonScan);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 379);
            this.panelBottom.MaximumSize = new System.Drawing.Size(0, 45);
            this.panelBottom.MinimumSize = new System.Drawing.Size(0, 45);
            this.panelBottom.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6660);
            this.panelBottom.Size = new System.Drawing.Size(618, 45);
            this.panelBottom.TabIndex = 63;
            // 
            // buttonScan
            // 
            this.buttonScan.BackColor = System.Drawing.Color.Transparent;
            this.buttonScan.Checked = false;
            this.buttonScan.Font = new System.Drawing.Font(Patching.ProcessMemoryPatcher.DecryptStringAt(6692), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonScan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonScan.Location = new System.Drawing.Point(498, 8);
            this.buttonScan.MaximumSize = new System.Drawing.Size(0, 28);
            this.buttonScan.MinimumSize = new System.Drawing.Size(69, 28);
            this.buttonScan.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6708);
            this.buttonScan.Object1 = null;
            this.buttonScan.Object2 = null;
            this.buttonScan.Size = new System.Drawing.Size(84, 28);
            this.buttonScan.TabIndex = 52;
            this.buttonScan.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6736);
            this.buttonScan.UTextFont = new System.Drawing.Font(Patching.ProcessMemoryPatcher.DecryptStringAt(6748), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonScan.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.buttonScan.Click += new System.EventHandler(this.OnScanClick);
            // 
            // timerLoadTree
            // 
            this.timerLoadTree.Interval = 1000;
            // 
            // buttonLabelOptions
            // 
            this.buttonLabelOptions.AutoSize = true;
            this.buttonLabelOptions.BackColor = System.Drawing.Color.Transparent;
            this.buttonLabelOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLabelOptions.ForeColor = System.Drawing.Color.FromArgb(4, 126, 203);
            this.buttonLabelOptions.Location = new System.Drawing.Point(563, 10);
            this.buttonLabelOptions.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6764);
            this.buttonLabelOptions.Size = new System.Drawing.Size(41, 19);
            this.buttonLabelOptions.TabIndex = 78;
            this.buttonLabelOptions.TabStop = true;
            this.buttonLabelOptions.Text = Patching.ProcessMemoryPatcher.DecryptStringAt(6786);
            this.buttonLabelOptions.UseCompatibleTextRendering = true;
            this.buttonLabelOptions.Click += new System.EventHandler(this.OnOptionsClick);
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewFolders.CheckBoxes = true;
            this.treeViewFolders.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.treeViewFolders.HotTracking = true;
            this.treeViewFolders.ImageIndex = 0;
            this.treeViewFolders.ImageList = this.imageListIcons;
            this.treeViewFolders.ItemHeight = 16;
            this.treeViewFolders.Location = new System.Drawing.Point(59, 90);
            this.treeViewFolders.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6802);
            this.treeViewFolders.SelectedImageIndex = 0;
            this.treeViewFolders.ShowRootLines = false;
            this.treeViewFolders.Size = new System.Drawing.Size(225, 76);
            this.treeViewFolders.TabIndex = 62;
            // 
            // FDFileDifferFounder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.listViewPaths);
            this.Controls.Add(this.panelToolbar);
            this.Controls.Add(this.showHiderOptions);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.treeViewFolders);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font(Patching.ProcessMemoryPatcher.DecryptStringAt(6830), 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.Name = Patching.ProcessMemoryPatcher.DecryptStringAt(6846);
            this.Size = new System.Drawing.Size(618, 424);
            this.contextMenuPaths.ResumeLayout(false);
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.panelFileTypes.ResumeLayout(false);
            this.panelFileTypes.PerformLayout();
            this.panelToolbar.ResumeLayout(false);
            this.panelToolbar.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
