/*
 * Shows one Windows service as an item in a list and lets the user start or stop it or change its
 * start type. ShowRow copies columns from a DataRowView into the labels, icon and start/stop
 * button, and chooses the button caption and text colour from the status value. The start/stop
 * button and its drag context menu act on the service through ServiceController and on its
 * registry Start value, and write the results back into the same row view. ShowRow must therefore
 * run before any click or menu opening. Hover events from the control and all six child controls
 * highlight the whole item.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;

using Common;
using SSCO.ControlAdv;

using Microsoft.Win32; 

namespace OptimizateSys
{
	public partial class ListViewAdvService : SSCO.ControlAdv.UserControl
	{
		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblHint;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ContextMenuStrip contextMenuStartType;
		private System.Windows.Forms.ToolStripMenuItem menuItemAuto;
		private System.Windows.Forms.ToolStripMenuItem menuItemManual;
		private System.Windows.Forms.ToolStripMenuItem menuItemDisabled;
		private SSCO.ControlAdv.ButtonImgAdvB btnStartStop;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components = null;

		public event SelectedItemDelegate SelectedItem;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				{
				components.Dispose();
				}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewAdvService));
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblHint = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.contextMenuStartType = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemAuto = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemManual = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemDisabled = new System.Windows.Forms.ToolStripMenuItem();
			this.btnStartStop = new SSCO.ControlAdv.ButtonImgAdvB();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.contextMenuStartType.SuspendLayout();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.BackColor = System.Drawing.Color.Transparent;
			this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("赏姜F脉箭颁囚C.Image")));
			this.picIcon.Location = new System.Drawing.Point(10, 30);
			this.picIcon.Name = "赏姜F脉箭颁囚C";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picIcon.TabIndex = 9;
			this.picIcon.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.AutoEllipsis = true;
			this.lblTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblTitle.Font = new System.Drawing.Font("闼", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(165)), ((System.Byte)(209)));
			this.lblTitle.Location = new System.Drawing.Point(48, 12);
			this.lblTitle.Name = "bg";
			this.lblTitle.Size = new System.Drawing.Size(443, 18);
			this.lblTitle.TabIndex = 11;
			this.lblTitle.Text = "bg";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoEllipsis = true;
			this.lblDescription.Font = new System.Drawing.Font("闼", 8.75F);
			this.lblDescription.ForeColor = System.Drawing.Color.Black;
			this.lblDescription.Location = new System.Drawing.Point(50, 35);
			this.lblDescription.Name = "g猿礤g獗哨g5b";
			this.lblDescription.Size = new System.Drawing.Size(441, 50);
			this.lblDescription.TabIndex = 10;
			this.lblDescription.Text = "g猿礤g獗哨g5b";
			// 
			// lblHint
			// 
			this.lblHint.Font = new System.Drawing.Font("闼", 9F, System.Drawing.FontStyle.Bold);
			this.lblHint.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(165)), ((System.Byte)(209)));
			this.lblHint.Location = new System.Drawing.Point(592, 42);
			this.lblHint.Name = "g猿犀g獗哨g5b";
			this.lblHint.Size = new System.Drawing.Size(83, 14);
			this.lblHint.TabIndex = 13;
			this.lblHint.Text = "g猿犀g獗哨g5b";
			this.lblHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("闼", 9F, System.Drawing.FontStyle.Bold);
			this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(165)), ((System.Byte)(209)));
			this.lblStatus.Location = new System.Drawing.Point(497, 42);
			this.lblStatus.Name = "g猿淆g獗哨g5b";
			this.lblStatus.Size = new System.Drawing.Size(89, 14);
			this.lblStatus.TabIndex = 13;
			this.lblStatus.Text = "g猿淆g獗哨g5b";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// contextMenuStartType
			// 
			this.contextMenuStartType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAuto,
            this.menuItemManual,
            this.menuItemDisabled});
			this.contextMenuStartType.Name = "职佬鄯qcf8Menu";
			this.contextMenuStartType.Size = new System.Drawing.Size(125, 70);
			this.contextMenuStartType.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStartType_ItemClicked);
			this.contextMenuStartType.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStartType_Opening);
			// 
			// menuItemAuto
			// 
			this.menuItemAuto.Name = "g取鄯qX嘉";
			this.menuItemAuto.Size = new System.Drawing.Size(124, 22);
			this.menuItemAuto.Tag = "2";
			this.menuItemAuto.Text = "X嘉";
			// 
			// menuItemManual
			// 
			this.menuItemManual.Name = "g菜鄯qAn";
			this.menuItemManual.Size = new System.Drawing.Size(124, 22);
			this.menuItemManual.Tag = "3";
			this.menuItemManual.Text = "An";
			// 
			// menuItemDisabled
			// 
			this.menuItemDisabled.Name = "g鄯qAd鄔";
			this.menuItemDisabled.Size = new System.Drawing.Size(124, 22);
			this.menuItemDisabled.Tag = "4";
			this.menuItemDisabled.Text = "Ad(鄔)";
			// 
			// btnStartStop
			// 
			this.btnStartStop.Checked = false;
			this.btnStartStop.DragContextMenu = this.contextMenuStartType;
			this.btnStartStop.Location = new System.Drawing.Point(698, 35);
			this.btnStartStop.MainButtonEnabled = true;
			this.btnStartStop.Name = "g职职职迈佬獗看bg岷课咛";
			this.btnStartStop.Object1 = null;
			this.btnStartStop.Object2 = null;
			this.btnStartStop.Size = new System.Drawing.Size(69, 28);
			this.btnStartStop.TabIndex = 16;
			this.btnStartStop.Text = "g职职职迈佬獗看bg岷课咛";
			this.btnStartStop.UTextFont = new System.Drawing.Font("闼", 9F);
			this.btnStartStop.UTextForeColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(67)), ((System.Byte)(72)));
			this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
			// 
			// ListViewAdvService
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.btnStartStop);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblDescription);
			this.Font = new System.Drawing.Font("闼", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ListViewAdvService";
			this.Size = new System.Drawing.Size(782, 91);
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.contextMenuStartType.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Created in OnLoad. GetLanguageText calls ReSet on it, so ShowRow or any text lookup made
		/// before OnLoad would hit a null reference.
		/// </summary>
		private Common.ControlPosAdjustor posAdjustor = null;
		/// <summary>
		/// Set only by ShowRow, for one particular hint value, and checked by lblHint_Click.
		/// </summary>
		private bool isLinkEnabled = false;
		/// <summary>
		/// Captured in OnLoad and restored by OnItemMouseLeave.
		/// </summary>
		private System.Drawing.Color normalBackColor = System.Drawing.Color.Empty;
		/// <summary>
		/// The row shown by ShowRow. The menu, registry and service handlers all read it and write
		/// it back through EndEdit.
		/// </summary>
		private System.Data.DataRowView rowView = null;

		/// <summary>
		/// Its parity chooses the alternating background in SetBackColor.
		/// </summary>
		private int itemIndex = 0;
		private string serviceName = null;


		public ListViewAdvService()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // In the designer the constructor returns early, so the placeholder texts from
            // InitializeComponent stay visible. At runtime the labels are cleared and the button
            // and icon are hidden until ShowRow fills them.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null ||
                LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            lblTitle.Text = null;
            lblHint.Text = null;
            lblDescription.Text = null;
            lblStatus.Text = null;

            btnStartStop.Visible = false;

            picIcon.Visible = false;
		}
		/// <param name="e">事件对象</param>
		protected override void OnLoad(EventArgs e)
		{
			//init
			normalBackColor = this.BackColor;
            // These handlers are attached in OnLoad, so they exist only once the control has
            // loaded.
            this.MouseEnter += new EventHandler(OnItemMouseEnter);
            this.MouseLeave += new EventHandler(OnItemMouseLeave);
            #region MouseEvent初始化
            // Moving the pointer from the control onto a child raises MouseLeave on the control
            // and MouseEnter on the child. Hooking every child keeps the highlight on while the
            // pointer stays anywhere inside the item.
            picIcon.MouseEnter += new EventHandler(OnItemMouseEnter);
            picIcon.MouseLeave += new EventHandler(OnItemMouseLeave);

            lblTitle.MouseEnter += new EventHandler(OnItemMouseEnter);
            lblTitle.MouseLeave += new EventHandler(OnItemMouseLeave);

            lblDescription.MouseEnter += new EventHandler(OnItemMouseEnter);
            lblDescription.MouseLeave += new EventHandler(OnItemMouseLeave);

            lblHint.MouseEnter += new EventHandler(OnItemMouseEnter);
            lblHint.MouseLeave += new EventHandler(OnItemMouseLeave);

            lblStatus.MouseEnter += new EventHandler(OnItemMouseEnter);
            lblStatus.MouseLeave += new EventHandler(OnItemMouseLeave);

            btnStartStop.MouseEnter += new EventHandler(OnItemMouseEnter);
            btnStartStop.MouseLeave += new EventHandler(OnItemMouseLeave);
            #endregion MouseEvent初始化

            this.DoubleClick += new EventHandler(OnItemDoubleClick);
            lblDescription.DoubleClick += new EventHandler(OnItemDoubleClick);
            this.MouseClick += new MouseEventHandler(OnItemMouseClick);
            lblDescription.MouseClick += new MouseEventHandler(OnItemMouseClick);

            posAdjustor = new Common.ControlPosAdjustor();
            // Registers the button with the adjustor, and ReSet applies the layout once before any
            // text is shown.
            posAdjustor.AddControlRight(btnStartStop, null, 10);
            posAdjustor.ReSet();
			
			lblHint.Click += new EventHandler(lblHint_Click);

			base.OnLoad(e);
		}

		private void lblHint_Click(object sender, EventArgs e)
		{
			if(isLinkEnabled)
			{			
				// Asks the shell to open the title text with a trailing backslash appended.
				System.Diagnostics.Process.Start("" + lblTitle.Text + "\\");
			}
			
		}

		private void OnItemMouseLeave(object sender, EventArgs e)
		{
			this.BackColor = normalBackColor;
            // When the event comes from a child, it is forwarded to the base handler so that
            // subscribers to this control's MouseLeave are also notified. When it comes from the
            // control itself, the base event has already fired.
            if (sender != this)
			{
				base.OnMouseLeave (e);
			}
		}

		private void OnItemMouseEnter(object sender, EventArgs e)
		{
            this.BackColor = System.Drawing.Color.FromArgb(227, 243, 248);
			// Takes focus on hover so that keyboard input goes to the hovered item.
			this.Focus();
			if (sender != this)
			{
				base.OnMouseEnter (e);
			}
		}

		private void OnItemDoubleClick(object sender, EventArgs e)
		{
			CMM.SelectFile(rowView["职職6Q"].ToString());
            
		}

		public void SetButtonVisible(bool bVisible)
		{
			
		}

		/// <summary>
		/// True gives the accent blue (54,165,209) to all four labels, and false gives DarkGray.
		/// </summary>
		private void SetTextColor(bool enabled)
		{
			Color textColor = Color.FromArgb(((System.Byte)(54)), ((System.Byte)(165)), ((System.Byte)(209)));

			if(!enabled)
				textColor = Color.DarkGray;

			lblDescription.ForeColor = textColor;
			lblStatus.ForeColor = textColor;
			lblHint.ForeColor = textColor;
			lblTitle.ForeColor = textColor;			
		}

		public void SetBackColor()
		{
			// Index 0 or 2 gives white, and index 1 or 3 gives the pale blue-white, which stripes
			// consecutive items.
			if(itemIndex % 2 == 0)
			{
				this.BackColor = System.Drawing.Color.White;
			}
			else
			{
				this.BackColor = System.Drawing.Color.FromArgb(247, 253, 254);
			}
		}

		private void OnItemMouseClick(object sender, MouseEventArgs e)
		{
		

		}

		/// <summary>
		/// Fills every visual part from the row and stores the row for the later handlers.
		/// </summary>
		internal void ShowRow(DataRowView row, Image icon)
		{
			btnStartStop.Visible = true;

			picIcon.Visible = true;
			
			rowView = row;
			picIcon.Image = icon;

			lblTitle.Text = row["bg5b"].ToString();
			lblDescription.Text = row["g5b职職"].ToString();
			string status = row["g猿犀g獗哨g5b"].ToString();
			lblStatus.Text = GetLanguageText(status);
			lblHint.Text = GetLanguageText(row["g猿淆g獗哨g5b"].ToString());
			// Resets the link state and cursor first, so an item that is shown again does not keep
			// a hand cursor from an earlier row.
			isLinkEnabled = false;
			lblHint.Cursor = Cursors.Default;
			if(row["g猿淆g獗哨g5b"].ToString().Equals("致this2"))
			{
				lblHint.Cursor = Cursors.Hand;
				isLinkEnabled = true;
			}

			// The raw status is kept in Tag, and btnStartStop_Click reads it to choose between
			// starting and stopping.
			btnStartStop.Tag = status;
			if(status.Equals("致this40"))
			{
				btnStartStop.Text = GetLanguageText("致this崩737");
				SetTextColor(false);
			}
			else
			{
				btnStartStop.Text = GetLanguageText("致this商779");
				SetTextColor(true);
			}
            // The description label truncates with an ellipsis, so the tooltip carries the full
            // text.
            toolTip.SetToolTip(lblDescription, lblDescription.Text);
        }

		public int ItemIndex
		{
			get
			{
				return itemIndex;
			}
			set
			{
				itemIndex = value;
			}
		}

		public string ServiceName
		{
			get
			{
				return serviceName;
			}
			set
			{
				serviceName = value;
			}
		}

		private void contextMenuStartType_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A start type other than the three handled values leaves the menu checks as they
			// were.
			string startType = rowView["g職职6Q"].ToString();
			if(startType.Equals("Auto"))
			{
				menuItemAuto.Checked = true;
				menuItemManual.Checked = false;
				menuItemDisabled.Checked = false;
			}
			else if(startType.Equals("Manual"))
			{
				menuItemAuto.Checked = false;
				menuItemManual.Checked = true;
				menuItemDisabled.Checked = false;
			}
			else if(startType.Equals("Disabled"))
			{
				menuItemAuto.Checked = false;
				menuItemManual.Checked = false;
				menuItemDisabled.Checked = true;
			}

			// The captions are looked up again on every opening.
			menuItemAuto.Text = GetLanguageText("泌拳adm208工质");
			menuItemManual.Text = GetLanguageText("泌拳顷tj1396");
			menuItemDisabled.Text = GetLanguageText("泌拳职tj139鄔");
		}

		private void contextMenuStartType_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			if(!(e.ClickedItem is ToolStripMenuItem) )
				return;
			// Hides the menu and pumps messages so it disappears before the registry write or
			// service call, which may block.
			contextMenuStartType.Hide();
            System.Windows.Forms.Application.DoEvents();
			// The menu items carry Tags 2, 3 and 4, which are passed straight to ModifyRegedit as
			// the Start value. The row changes only when the write reports success.
			string itemTag = e.ClickedItem.Tag.ToString();


			if(itemTag.Equals("2"))
			{
				
				if(ModifyRegedit(2))
				{
					rowView["g職职6Q"] = "Auto";
					rowView.EndEdit();
				}
			}
			else if(itemTag.Equals("3"))
			{
				if(ModifyRegedit(3))
				{
					rowView["g職职6Q"] = "Manual";
					rowView.EndEdit();
				}
			}
			else if(itemTag.Equals("4"))
			{
				if(ModifyRegedit(4))
				{
					rowView["g職职6Q"] = "Disabled";
					rowView.EndEdit();
				}
			}
			else if(itemTag.Equals("5"))
			{
				StartService();
			}
			else if(itemTag.Equals("6"))
			{
				StopService();
			}
			
			
		}

		/// <summary>
		/// Writes a DWORD Start value under HKLM\SYSTEM\CurrentControlSet\Services\&lt;service
		/// name&gt;. In the Windows service convention, 2 means automatic, 3 manual and 4 disabled.
		/// Any exception is reported through ExceptionAdv, and the method then returns false.
		/// </summary>
		public bool ModifyRegedit(int iValue)
		{
			bool bRet = false;
            
			try
			{
				string regPath = "SYSTEM\\CurrentControlSet\\Services\\" + rowView["职職6Q"].ToString();
				bRet = OperateReg.SetValue(OperateReg.RegType.LocalMachine, regPath, "Start", Microsoft.Win32.RegistryValueKind.DWord, iValue);
			}
			catch(Exception ex)
			{
				ExceptionAdv.SetException(ex, this.FindForm());
			}
			
			return bRet;
		}

		/// <summary>
		/// Scans all installed services for a case-insensitive name match and starts only the first
		/// one found. If no service matches, nothing changes. Every controller from GetServices is
		/// disposed afterwards, whether or not a match was found.
		/// </summary>
		private void StartService()
		{
			string strServiceName = rowView["职職6Q"].ToString();

			System.ServiceProcess.ServiceController[] services =   
				System.ServiceProcess.ServiceController.GetServices();  

			foreach (System.ServiceProcess.ServiceController service in services)  
			{  
				if( service.ServiceName.Equals(strServiceName, System.StringComparison.CurrentCultureIgnoreCase)) 
				{
					 try
					{ 
					service.Start();  
					// The row, status label, button Tag, caption and colour are updated only if
					// Start did not throw.
					rowView["g5b职職"] = "间g職职Running";
					rowView.EndEdit();
					lblStatus.Text = GetLanguageText("g滔g箭颁哨");
						
					btnStartStop.Tag = "职g职g箭鄯4409";
					btnStartStop.Text = GetLanguageText("泌拳顷tj208V394");
					SetTextColor(true);
					}
					catch(Exception ex)
					{
						
						ExceptionAdv.SetException(ex, this.FindForm());
					}
					break;  
				}
				
			}
			foreach (System.ServiceProcess.ServiceController service in services)
				service.Dispose();

		}

		/// <summary>
		/// Mirrors StartService: it stops the first service that matches the name
		/// case-insensitively, and on success marks the row, label and button and greys the text.
		/// </summary>
		private void StopService()
		{
			string strServiceName = rowView["职職6Q"].ToString();

			System.ServiceProcess.ServiceController[] services =   
				System.ServiceProcess.ServiceController.GetServices();  

			foreach (System.ServiceProcess.ServiceController service in services)  
			{  
				if( service.ServiceName.Equals(strServiceName, System.StringComparison.CurrentCultureIgnoreCase)) 
				{
					try
					{ 
					service.Stop();  
					rowView["g5b职職"] = "间g職职Stopped";
					rowView.EndEdit();

					lblStatus.Text = GetLanguageText("g滔g箭颁p");
					btnStartStop.Tag = "private";
					btnStartStop.Text = GetLanguageText("g箭颁哨");
					SetTextColor(false);
					}
					catch(Exception ex)
					{
						
						ExceptionAdv.SetException(ex, this.FindForm());
					}
					break;  
				}
				
			}
			foreach (System.ServiceProcess.ServiceController service in services)
				service.Dispose();
		}

		/// <summary>
		/// Looks up the display text for a key within one fixed section of the language library.
		/// After every lookup it re-runs the position adjustor.
		/// </summary>
		private string GetLanguageText(string key)
		{
			string text = null;
            LanLib.Languager.GetLanText(ref text, "警烽86职ty32", key);
			posAdjustor.ReSet();
			return text;
		}

		private void btnStartStop_Click(object sender, EventArgs e)
		{
			// The Tag is set by ShowRow, StartService and StopService. One particular value starts
			// the service, and every other value stops it.
			string state = btnStartStop.Tag.ToString();
			if(state.Equals("private"))
			{
                StartService();
			}
			else
			{
                StopService();
			}
		}
	}
}
