using System;
using System.Drawing;
using System.Windows.Forms;
using LanLib;

namespace RubCleaner
{
    /// <summary>
    /// Asks the duplicate finder for a folder to add to its path list: a folder to scan, or one to
    /// skip.
    /// </summary>
    public class FDAddPathForm : Form
    {
        private readonly TextBox textBoxPath = new TextBox();
        private readonly Button buttonBrowse = new Button();
        private readonly CheckBox checkBoxSkip = new CheckBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly Label labelPath = new Label();

        public FDAddPathForm()
        {
            Name = "FDAddPathForm";
            Text = "添加路径";
            ClientSize = new Size(420, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            labelPath.Name = "labelPath";
            labelPath.Text = "文件夹：";
            labelPath.SetBounds(10, 14, 60, 20);
            textBoxPath.Name = "textBoxPath";
            textBoxPath.SetBounds(70, 10, 250, 22);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Text = "浏览...";
            buttonBrowse.SetBounds(330, 9, 80, 24);
            buttonBrowse.Click += OnBrowseClick;
            checkBoxSkip.Name = "checkBoxSkip";
            checkBoxSkip.Text = "扫描时跳过此文件夹";
            checkBoxSkip.SetBounds(70, 44, 250, 22);
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "确定";
            buttonOK.SetBounds(240, 82, 80, 26);
            buttonOK.Click += (s, e) => { if (textBoxPath.Text.Trim().Length > 0) DialogResult = DialogResult.OK; };
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "取消";
            buttonCancel.SetBounds(330, 82, 80, 26);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labelPath, textBoxPath, buttonBrowse, checkBoxSkip, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Languager.GetLanTexts(this);
        }

        public string GetPath
        {
            get { return textBoxPath.Text.Trim(); }
        }

        public bool GetIsSkipPath
        {
            get { return checkBoxSkip.Checked; }
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = textBoxPath.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxPath.Text = dialog.SelectedPath;
            }
        }
    }
}
