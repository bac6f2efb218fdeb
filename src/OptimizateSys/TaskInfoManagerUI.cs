/*
 * Shows scheduled tasks as a paged list of eight fixed row controls over a sortable DataTable.
 * StartLoad and the optimize button both call ProduceRecommendedTaskInfo, which clears the table
 * and refills it, either from the scheduler API on Vista or by scanning two folders for files
 * whose embedded target path is pulled from their UTF-16 contents. Rows go through the table's
 * DefaultView, so a sort set by a header click changes which rows land in which slot. Scroll bar,
 * mouse wheel and row deletion all update currentPage and then call RefreshVisibleItems, which
 * binds page rows currentPage*8 to currentPage*8+7 to the eight slots. OnLoad must run before any
 * loading, because it creates the table, the view and the slot list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using App.Scheduling;
using MemoryAccess;
using TaskRecords;
namespace OptimizateSys
{
    public partial class TaskInfoManagerUI : SSCO.ControlAdv.UserControl
    {
        /// <summary>
        /// Only the optimize button is registered with the adjustor; ReSet runs after the language
        /// texts are applied, so the button's final width is known when its position is fixed.
        /// </summary>
        private Common.ControlPosAdjustor posAdjustor= new Common.ControlPosAdjustor();//设置控件的自适应布局

        /// <summary>
        /// Holds one row per task with five columns: an image followed by four strings. All reads
        /// go through taskView, not the table.
        /// </summary>
        private DataTable taskTable = null;//定时任务表
        private DataView taskView = null;
        /// <summary>
        /// The eight slot controls in on-screen order; OnItemSelected walks this list, so it stays
        /// null until OnLoad fills it.
        /// </summary>
        private List<ListViewAdvTaskInfo> taskItems = null;
        /// <summary>
        /// These three values fill the second to fourth placeholders of the summary text; nothing
        /// in this class changes them from zero.
        /// </summary>
        private int summaryValue1 = 0;
        private int summaryValue2 = 0;
        private int summaryValue3 = 0;

        /// <summary>
        /// Stays false until the scroll bar is first configured, so ValueChanged raised before that
        /// cannot move currentPage; once set it is never cleared.
        /// </summary>
        bool scrollInitialized = false;
        /// <summary>
        /// Set by the slots and the scroll bar on enter and leave; the wheel only scrolls while it
        /// is true.
        /// </summary>
        bool mouseInside = false;
        /// <summary>
        /// Zero-based page; page p shows view rows p*8 through p*8+7.
        /// </summary>
        int currentPage = 0;
        int maxPage = 0;

        public TaskInfoManagerUI()
        {
            InitializeComponent();
            // These widths repeat the designer sizes, so the name and status columns span 500 of
            // the 601-pixel header, and the filler header gets the rest.
            taskNameColumnHeader.Width = 390;
            statusColumnHeader.Width = 110;
            summaryLabel.Visible = false;
        }
        protected override void OnLoad(EventArgs e)
        {
            // 自适应窗体布局
            posAdjustor.AddControlRightWithAuto(optimizeButton, null);
            LanLib.Languager.GetLanTexts(this);
            posAdjustor.ReSet();

            // The order added here is the slot order that RefreshVisibleItems and OnItemSelected
            // depend on.
            taskItems = new List<ListViewAdvTaskInfo>();
            taskItems.Add(taskItem1);
            taskItems.Add(taskItem2);
            taskItems.Add(taskItem3);
            taskItems.Add(taskItem4);
            taskItems.Add(taskItem5);
            taskItems.Add(taskItem6);
            taskItems.Add(taskItem7);
            taskItems.Add(taskItem8);

            taskItem1.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem1.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem1.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            taskItem2.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem2.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem2.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            taskItem3.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem3.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem3.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            taskItem4.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem4.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem4.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            taskItem5.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem5.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem5.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            taskItem6.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem6.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem6.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            taskItem7.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem7.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem7.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            taskItem8.SelectedItem += new ListViewAdvTaskInfo.SelectedItemDelegate(this.OnItemSelected);
            taskItem8.MouseEnter += new EventHandler(this.OnItemMouseEnter);
            taskItem8.MouseLeave += new EventHandler(this.OnItemMouseLeave);

            // The table and its view are created here rather than in the constructor, so StartLoad
            // and the button handler must not run before OnLoad.
            taskTable = new DataTable();
            taskTable.Columns.Add(MemoryPatcher.DecryptResourceString(25002), typeof(System.Drawing.Image));
            taskTable.Columns.Add(MemoryPatcher.DecryptResourceString(25018), typeof(string));
            taskTable.Columns.Add(MemoryPatcher.DecryptResourceString(25038), typeof(string));
            taskTable.Columns.Add(MemoryPatcher.DecryptResourceString(25060), typeof(string));
            taskTable.Columns.Add(MemoryPatcher.DecryptResourceString(25088), typeof(string));
            // DefaultView is the live view of the table; its Sort and row order decide what every
            // slot shows.
            taskView = taskTable.DefaultView;
            taskTable.RowDeleted += new DataRowChangeEventHandler(this.OnTaskRowDeleted);

            // Only the task name header is connected to sorting here, though the status header
            // also has an OrderName set in the designer.
            taskNameColumnHeader.Click += new EventHandler(this.OnColumnHeaderClick);

            scrollBar.ValueChanged += new EventHandler(this.OnScrollValueChanged);
            scrollBar.ValueChanged += new EventHandler(this.OnScrollValueChanged);
            scrollBar.MouseEnter += new EventHandler(this.OnScrollMouseEnter);
            scrollBar.MouseLeave += new EventHandler(this.OnScrollMouseLeave);
            this.MouseWheel += new MouseEventHandler(this.OnMouseWheelScroll);
            base.OnLoad(e);
        }
        protected override void StartLoad()
        {
            ProduceRecommendedTaskInfo();
        }
        #region//排序                    
        private void OnColumnHeaderClick(object sender, EventArgs e)
        {
            SSCO.ControlAdv.ColumnHeaderAdv header = sender as SSCO.ControlAdv.ColumnHeaderAdv;
            // A header with no OrderName leaves the current sort alone.
            if (header.OrderName == null) return;

            // The sort string is the column name, a fixed separator and the header's chosen order
            // type. The visible slots are refreshed, but currentPage is kept as it is.
            taskView.Sort = header.OrderName + MemoryPatcher.DecryptResourceString(25128) + header.OrderTypeSet;
            RefreshVisibleItems();
        }
        #endregion
        #region//按键实现
        private void OnTaskRowDeleted(object sender, DataRowChangeEventArgs e)
        {
            string summaryFormat = null;
            // Uses a different text key from the one used after loading, and does not change the
            // label's visibility.
            LanLib.Languager.GetLanText(ref summaryFormat, this.Name, MemoryPatcher.DecryptResourceString(25134));
            // The summary is rewritten before the empty check, so the count is shown even when it
            // drops to zero; with no row left, every slot is hidden.
            summaryLabel.Text = string.Format(summaryFormat, taskView.Count.ToString(), summaryValue1.ToString(), summaryValue2.ToString(), summaryValue3.ToString());
            if (!(taskView.Count >= 1))
            {
                HideAllItems();
                return;
            }

            // Integer division gives the last zero-based page, e.g. 17 rows gives (17-1)/8 = 2, so
            // pages 0, 1 and 2, and the last page shows one row.
            maxPage = (taskView.Count - 1) / 8;
            if (taskView.Count > 7)
            {
                // With LargeChange 1, the highest value the user can reach equals Maximum, so
                // every page up to maxPage can be reached.
                scrollBar.Enabled = true;
                scrollBar.Maximum = maxPage;
                scrollBar.LargeChange = 1;
                scrollBar.SmallChange = 1;
                // Setting Value may raise ValueChanged, which refreshes once already; currentPage
                // is then set to 0 and refreshed again, so the result is the same either way.
                scrollBar.Value = 0;
                scrollInitialized = true;
            }
            else
            {
                scrollBar.Enabled = false;
            }
            // After a deletion the list always goes back to the first page.
            currentPage = 0;
            RefreshVisibleItems();
        }
        private void OnItemMouseLeave(object sender, EventArgs e)
        {
            mouseInside = false;
        }
        private void OnItemMouseEnter(object sender, EventArgs e)
        {
            mouseInside = true;
        }
        /// <summary>
        /// Every slot except the one just selected hides its buttons and resets its back colour, so
        /// at most one slot shows its buttons.
        /// </summary>
        private void OnItemSelected(ListViewAdvTaskInfo selectedItem)
        {
            foreach (ListViewAdvTaskInfo lviLstV in taskItems)
            {
                if (lviLstV == selectedItem) continue;
                lviLstV.SetButtonVisible(false);//设置隐藏选择项上的按钮
                lviLstV.SetBackColor();
            }
        }
        private void OnScrollValueChanged(object sender, EventArgs e)
        {
            // Ignores changes until a load or deletion has set Maximum for the current row count.
            if (!scrollInitialized) return;//是否初始化滚动条,true为已初始化了
            currentPage = scrollBar.Value;
            RefreshVisibleItems();
        }
        private void OnScrollMouseEnter(object sender, EventArgs e)
        {
            mouseInside = true;
        }
        private void OnScrollMouseLeave(object sender, EventArgs e)
        {
            mouseInside = false;
        }
        private void OnMouseWheelScroll(object sender, MouseEventArgs e)
        {
            // The wheel is handled on the control itself but only acts while the pointer is over a
            // slot or the scroll bar, and only when there is more than one page to scroll.
            if (!mouseInside || !scrollBar.Enabled) return;

            // One notch is 120 units, and scrolling up gives a positive Delta: Delta 120 gives
            // step -1 (previous page), Delta -240 gives step 2; values are then clamped to the
            // scroll bar range.
            int step = -e.Delta / 120;
            int newValue = scrollBar.Value + step;
            newValue = newValue > scrollBar.Maximum ? scrollBar.Maximum : newValue;
            newValue = newValue < scrollBar.Minimum ? scrollBar.Minimum : newValue;
            // Setting Value raises ValueChanged, and OnScrollValueChanged does the refresh.
            scrollBar.Value = newValue;
        }
        #endregion

        #region//内部功能函数集
        #region//实现数据的滚动变化
        private void RefreshVisibleItems()
        {
            // Page 1 starts at row 8, so the slots bind rows 8 to 15. ItemIndex is the slot
            // position 0 to 7, not the row index.
            int rowIndex = currentPage * 8;
            BindItem(taskItem1, rowIndex); taskItem1.ItemIndex = 0;
            BindItem(taskItem2, ++rowIndex); taskItem2.ItemIndex = 1;
            BindItem(taskItem3, ++rowIndex); taskItem3.ItemIndex = 2;
            BindItem(taskItem4, ++rowIndex); taskItem4.ItemIndex = 3;
            BindItem(taskItem5, ++rowIndex); taskItem5.ItemIndex = 4;
            BindItem(taskItem6, ++rowIndex); taskItem6.ItemIndex = 5;
            BindItem(taskItem7, ++rowIndex); taskItem7.ItemIndex = 6;
            BindItem(taskItem8, ++rowIndex); taskItem8.ItemIndex = 7;
        }
        private void BindItem(ListViewAdvTaskInfo item, int rowIndex)
        {
            // Slots past the last row are hidden, so a short last page shows only as many slots as
            // it has rows.
            if (rowIndex >= taskView.Count)
            {
                item.Visible = false;
                return;
            }

            item.Visible = true;
            DataRowView rowView = taskView[rowIndex];
            // The icon is read from the row itself rather than from the slot; a row without one
            // shows none.
            item.LoadItem(rowView, rowView.Row[MemoryPatcher.DecryptResourceString(25156)] as Image);
        }
        #endregion
        #region//去除占位怪物
        /// <summary>
        /// 去除占位怪物
        /// </summary>
        private void HideAllItems()
        {
            // Only hides the slots; their bound data and the table are left as they are.
            taskItem1.Visible = false;
            taskItem2.Visible = false;
            taskItem3.Visible = false;
            taskItem4.Visible = false;
            taskItem5.Visible = false;
            taskItem6.Visible = false;
            taskItem7.Visible = false;
            taskItem8.Visible = false;
        }
        #endregion
        void ProduceRecommendedTaskInfo()
        {
            try
            {
                // Slots are hidden and rows removed before reloading, so repeated clicks do not
                // duplicate entries.
                HideAllItems();
                taskTable.Clear();

                // On Vista and later, tasks come from the scheduler; otherwise they come from
                // files in two folders, and each source is given its own type text.
                if (Common.CMM.IsVista)
                {
                    ScheduledTaskManager taskManager = new ScheduledTaskManager();
                    // A null list adds no rows and is treated the same as an empty one.
                    List<FileTarget> targets = taskManager.ListTasks();
                    if (targets != null)
                    {
                        foreach (FileTarget tki in targets)
                        {
                            // Disabled and enabled tasks differ only in the type text stored with
                            // the row.
                            if (tki.IsDisabled)
                            {
                                ProduceTaskListView(tki.TaskName, MemoryPatcher.DecryptResourceString(25172));

                            }
                            else
                            {
                                ProduceTaskListView(tki.TaskName, MemoryPatcher.DecryptResourceString(25194));

                            }

                        }
                    }

                }
                else
                {
                    string filePattern = null;
                    string folderPath = null;
                    // The first folder is under the Windows directory and the second is under the
                    // program's own folder; each scan stores a different type text with its rows.
                    folderPath = Common.CMM.GetWinDirectory + MemoryPatcher.DecryptResourceString(25220);
                    filePattern = MemoryPatcher.DecryptResourceString(25236);
                    LoadTaskFiles(folderPath, filePattern, MemoryPatcher.DecryptResourceString(25250));
                    folderPath = Common.CMM.GetOptimizeSysFolder + MemoryPatcher.DecryptResourceString(25272);
                    filePattern = MemoryPatcher.DecryptResourceString(25300);
                    LoadTaskFiles(folderPath, filePattern, MemoryPatcher.DecryptResourceString(25318));
                }

                // With no rows, the method returns before the summary label and scroll bar are
                // touched, so they keep whatever state they had before.
                if (taskView.Count < 1) return;

                string summaryFormat = null;
                LanLib.Languager.GetLanText(ref summaryFormat, this.Name, MemoryPatcher.DecryptResourceString(25344));
                summaryLabel.Text = string.Format(summaryFormat, taskView.Count.ToString(), summaryValue1.ToString(), summaryValue2.ToString(), summaryValue3.ToString());
                summaryLabel.Visible = true;

                // Same paging as in OnTaskRowDeleted, e.g. 8 rows give maxPage 0 and 9 rows give
                // maxPage 1.
                maxPage = (taskView.Count - 1) / 8;
                if (taskView.Count > 7)
                {
                    scrollBar.Enabled = true;
                    scrollBar.Maximum = maxPage;
                    scrollBar.LargeChange = 1;
                    scrollBar.SmallChange = 1;
                    scrollBar.Value = 0;
                    scrollInitialized = true;
                }
                else
                {
                    scrollBar.Enabled = false;
                }
                currentPage = 0;
                RefreshVisibleItems();

            }
            catch (Exception ex)
            {

                // Any failure during loading is passed to the shared exception handler; rows added
                // before the failure stay in the table.
                Common.ExceptionAdv.SetException(ex);
            }
        }
        private void LoadTaskFiles(string folderPath, string searchPattern, string taskType)
        {
            // A missing folder adds nothing; subfolders are not searched.
            if (!Directory.Exists(folderPath)) return;

            DirectoryInfo folder = new DirectoryInfo(folderPath);

            FileInfo[] files = folder.GetFiles(searchPattern, SearchOption.TopDirectoryOnly);
            string targetPath = null;

            foreach (FileInfo file in files)
            {
                // The target may be null when the file cannot be read or has no matching segment;
                // the row is still added.
                targetPath = ExtractJobTarget(file.FullName);
                // While the new row is being edited, DataView.AddNew places it at the end of the
                // view, so Count-1 addresses it; after EndEdit a sorted view may move it.
                taskView.AddNew();
                int rowIndex = taskView.Count - 1;

                Icon fileIcon = Common.CMM.GetFileIcon(targetPath, false);
                Bitmap iconBitmap = null;
                if (fileIcon != null)
                {
                    // The icon is turned into a bitmap and then disposed; the row keeps only the
                    // bitmap. With no icon, the image cell is null.
                    iconBitmap = fileIcon.ToBitmap();
                    fileIcon.Dispose();
                }

                taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25366)] = iconBitmap;
                taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25382)] = file.FullName;

                taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25410)] = targetPath;
                taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25450)] = file.Name;
                taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25470)] = taskType;
                // Commits the row; without EndEdit it would stay a pending row of the view.
                taskView[rowIndex].EndEdit();
            }
        }
        /// <summary>
        /// Despite its parameter name, this receives a task name, which goes into the fourth
        /// column; the second and third columns are set to empty text.
        /// </summary>
        private void ProduceTaskListView(string filePath, string taskType)
        {
            taskView.AddNew();
            int rowIndex = taskView.Count - 1;
            // Every scheduler task gets the same embedded icon, unlike file rows, which get the
            // target file's icon.
            Image taskIcon = OptimizateSys.Properties.Resources.TaskIcon;
            taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25492)] = taskIcon;
            taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25508)] = "";

            taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25536)] = "";

            taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25576)] = filePath;
            taskView[rowIndex].Row[MemoryPatcher.DecryptResourceString(25596)] = taskType;
            taskView[rowIndex].EndEdit();
        }

        private string ExtractJobTarget(string jobFilePath)
        {
            string result = null;
            string content = ReadUnicodeFile(jobFilePath);

            if (content == null)
                return null;

            string[] parts;
            // The file text is split on NUL characters, and the first segment that is at least
            // four characters long and contains the marker is used.
            parts = content.Split(new char[] { '\0' });

            content = null;

            foreach (string part in parts)
            {
                if (part.Length < 4) continue;

                int extensionIndex = part.IndexOf(MemoryPatcher.DecryptResourceString(25618));
                if (extensionIndex < 0)
                {
                    continue;
                }
                // Keeps everything up to four characters past the marker's start, e.g. a marker
                // found at index 10 keeps the first 14 characters.
                content = part.Substring(0, extensionIndex + 4);
                break;

            }


            if (content == null)
                return null;

            // A leading character that is not a letter is dropped, so only the first character is
            // checked and at most one is removed.
            if (char.IsLetter(content, 0))
            {
                result = content;
            }
            else
            {
                result = content.Substring(1);
            }
            return result;
        }

        private string ReadUnicodeFile(string filePath)
        {
            string text = null;
            StreamReader reader = null;
            try
            {
                // The file is read as UTF-16 little-endian. ReadLine drops line breaks, so the
                // lines are joined with no separator.
                reader = new StreamReader(filePath, Encoding.Unicode);
                StringBuilder builder = new StringBuilder();
                string line = reader.ReadLine();
                while (line != null)
                {
                    builder.Append(line);
                    line = reader.ReadLine();
                }
                text = builder.ToString();
            }
            catch (IOException)
            {

            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return text;
        }

        private void ScanShortcutFolder(string folderPath, string taskType)
        {
            string[] files = Directory.GetFiles(folderPath);
            string linkTarget = null;
            foreach (string file in files)
            {
                // One file name is skipped, compared ignoring case under the current culture.
                if (Path.GetFileName(file).Equals(MemoryPatcher.DecryptResourceString(25630), StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                linkTarget = Common.LnkFileLib.GetLnkFileInfoTargetPath(file);
                LoadTaskFiles(file, MemoryPatcher.DecryptResourceString(25656), taskType);
            }
        }
        #endregion
        #region//一键优化
        private void OnOptimizeButtonClick(object sender, EventArgs e)
        {
            // Runs the same full reload as the initial load, so the list and summary are rebuilt
            // from scratch.
            ProduceRecommendedTaskInfo();
        }
        #endregion
    }


}

#pragma warning restore 1591
