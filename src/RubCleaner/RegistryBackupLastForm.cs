/*
 * Restores the newest registry backup after the user confirms. Clicking yes finds the backup file
 * in the scanner folder with the largest numeric name and passes it to the scanner to restore. On
 * success the file is deleted and the yes/no buttons give way to an OK button, which sets the
 * dialog's result; no just closes. All captions are filled from language resources when the form
 * loads.
 */
using System;
using SSCO.Core;
using Common;
using System.IO;
using SSCO.ControlAdv;
using RubCleaner.Properties;
using LanLib;
using RubCleaner.Res;
using App.Paths;

namespace RubCleaner
{
    public class RegistryBackupLastForm : BaseDialogForm
    {
        private System.Windows.Forms.PictureBox picturebox;
        private System.Windows.Forms.Label lastPrompInfoLab;
        private ButtonImgAdv noButton;
        private ButtonImgAdv yesButton;
        private ButtonImgAdv oKButton;
        private System.ComponentModel.IContainer components = null;

        ControlPosAdjustor Adj = new ControlPosAdjustor();
        /// <summary>
        /// The one scanner this dialog uses to perform the restore.
        /// </summary>
        RegScanner.Scanner scanner = new RegScanner.Scanner();

        public RegistryBackupLastForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picturebox = new System.Windows.Forms.PictureBox();
            this.lastPrompInfoLab = new System.Windows.Forms.Label();
            this.noButton = new ButtonImgAdv();
            this.yesButton = new ButtonImgAdv();
            this.oKButton = new ButtonImgAdv();
            this.panBottom.SuspendLayout();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox)).BeginInit();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.oKButton);
            this.panBottom.Controls.Add(this.noButton);
            this.panBottom.Controls.Add(this.yesButton);
            this.panBottom.Size = new System.Drawing.Size(358, 52);
            this.panBottom.Controls.SetChildIndex(this.yesButton, 0);
            this.panBottom.Controls.SetChildIndex(this.noButton, 0);
            this.panBottom.Controls.SetChildIndex(this.oKButton, 0);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.lastPrompInfoLab);
            this.panMain.Controls.Add(this.picturebox);
            this.panMain.Size = new System.Drawing.Size(349, 107);
            // 
            // picturebox
            // 
            this.picturebox.BackColor = System.Drawing.Color.White;
            this.picturebox.Enabled = false;
            this.picturebox.Image = Resources.clouds_info;
            this.picturebox.Location = new System.Drawing.Point(6, 17);
            this.picturebox.Name = "picturebox";
            this.picturebox.Size = new System.Drawing.Size(48, 48);
            this.picturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picturebox.TabIndex = 2;
            this.picturebox.TabStop = false;
            // 
            // lastPrompInfoLab
            // 
            this.lastPrompInfoLab.BackColor = System.Drawing.Color.Transparent;
            this.lastPrompInfoLab.Location = new System.Drawing.Point(60, 17);
            this.lastPrompInfoLab.Name = "lastPrompInfoLab";
            this.lastPrompInfoLab.Size = new System.Drawing.Size(286, 57);
            this.lastPrompInfoLab.TabIndex = 3;
            this.lastPrompInfoLab.Text = "";
            this.lastPrompInfoLab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noButton
            // 
            this.noButton.BackColor = System.Drawing.Color.Transparent;
            this.noButton.Checked = false;
            this.noButton.Location = new System.Drawing.Point(190, 12);
            this.noButton.MinimumSize = new System.Drawing.Size(69, 28);
            this.noButton.Name = "noButton";
            this.noButton.Object1 = null;
            this.noButton.Object2 = null;
            this.noButton.Size = new System.Drawing.Size(69, 28);
            this.noButton.TabIndex = 5;
            this.noButton.Text = "";
            this.noButton.UTextFont = new System.Drawing.Font("", 9F);
            this.noButton.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.noButton.Click += new System.EventHandler(this.noButton_Click);
            // 
            // yesButton
            // 
            this.yesButton.BackColor = System.Drawing.Color.Transparent;
            this.yesButton.Checked = false;
            this.yesButton.Location = new System.Drawing.Point(100, 12);
            this.yesButton.MinimumSize = new System.Drawing.Size(69, 28);
            this.yesButton.Name = "yesButton";
            this.yesButton.Object1 = null;
            this.yesButton.Object2 = null;
            this.yesButton.Size = new System.Drawing.Size(69, 28);
            this.yesButton.TabIndex = 4;
            this.yesButton.Text = "";
            this.yesButton.UTextFont = new System.Drawing.Font("", 9F);
            this.yesButton.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.yesButton.Click += new System.EventHandler(this.yesButton_Click);
            // 
            // oKButton
            // 
            this.oKButton.BackColor = System.Drawing.Color.Transparent;
            this.oKButton.Checked = false;
            this.oKButton.Location = new System.Drawing.Point(265, 12);
            this.oKButton.MinimumSize = new System.Drawing.Size(69, 28);
            this.oKButton.Name = "oKButton";
            this.oKButton.Object1 = null;
            this.oKButton.Object2 = null;
            this.oKButton.Size = new System.Drawing.Size(69, 28);
            this.oKButton.TabIndex = 5;
            this.oKButton.Text = "";
            this.oKButton.UTextFont = new System.Drawing.Font("", 9F);
            this.oKButton.UTextForeColor = System.Drawing.Color.FromArgb(54, 67, 72);
            this.oKButton.Visible = false;
            this.oKButton.Click += new System.EventHandler(this.oKButton_Click);
            // 
            // RegistryBackupLastForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 187);
            this.Name = "RegistryBackupLastForm";
            this.Opacity = 1D;
            this.Text = "";
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            Languager.GetLanTexts(this);
            // The designer leaves the button captions empty, so they are set here from the
            // language texts.
            this.yesButton.Text = LanParas.GetYes;
            this.noButton.Text = LanParas.GetNo;
            this.oKButton.Text = LanParas.GetOK;
            base.OnLoad(e);
        }

        private void yesButton_Click(object sender, EventArgs e)
        {
            RestoreBackupFile();
        }

        private void noButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RestoreBackupFile()
        {
            //启用最近还原
            string lastFileName = GetBackupLastFileName();
            // With no backup left (the last one was restored and deleted), the dialog says so.
            if (lastFileName == null)
            {
                this.lastPrompInfoLab.Text = this.GetStringLanText("StringNoRegistryBackupPath");
                return;
            }
            // Only a successful restore changes the dialog; on failure the file stays and the
            // yes/no buttons remain, so the user can try again.
            bool isOk = scanner.StarRestore(lastFileName);
            if (isOk)
            {
                // Deleting the restored file means the next search picks the next-newest backup,
                // or reports that none is left.
                File.Delete(lastFileName);
                this.lastPrompInfoLab.Text = this.GetStringLanText(LanStrings.ConstLan.RestoreOK);
                this.picturebox.Image = Resources.clouds_tick;
                this.yesButton.Visible = this.noButton.Visible = false;
                this.oKButton.Visible = true;
            }
        }

        private void oKButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult instead of calling Close lets a caller read OK as the outcome.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #region .  最近文件的查找算法  .
        private string GetBackupLastFileName()
        {
            // The extension constant is the search pattern, so only files it matches count as
            // backups.
            string[] fnames = Directory.GetFiles(AppPathSettings.ScannerFolder, PathParas.RegBackupFileExt);
            // With no matching files there is no backup to name.
            int filesCount = fnames.Length;
            if (filesCount == 0)
                return null;
            long[] idarr = new long[filesCount];
            for (int i = 0; i < filesCount; i++)
            {
                // Each matching file's base name must be a whole number; a non-numeric name makes
                // long.Parse throw.
                idarr[i] = long.Parse(Path.GetFileNameWithoutExtension(fnames[i]));
            }

            //查找最新的文件专用算法
            long maxid = idarr[0];
            int index = 0;
            // A single pass keeps the largest id, and a tie keeps the earlier file: for ids {5,
            // 12, 7} it returns index 1.
            for (int i = 1; i < filesCount; i++)
            {
                if (idarr[i] > maxid)
                {
                    index = i;
                    maxid = idarr[i];
                }
            }
            return fnames[index];
        }
        #endregion
    }
}
