using System.Drawing;
using System.Windows.Forms;
using App.Paths;
using LanLib;

namespace RubCleaner
{
    /// <summary>
    /// Edits the duplicate finder's own file-type list (patterns separated by ';'), kept in the
    /// user options; the last file category of the finder lists it.
    /// </summary>
    public class FDOptionForm : Form
    {
        private readonly Label labelTypes = new Label();
        private readonly TextBox textBoxTypes = new TextBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public FDOptionForm()
        {
            Name = "FDOptionForm";
            Text = "选项";
            ClientSize = new Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            labelTypes.Name = "labelTypes";
            labelTypes.Text = "自定义文件类型（以分号分隔）：";
            labelTypes.SetBounds(10, 10, 400, 20);
            textBoxTypes.Name = "textBoxTypes";
            textBoxTypes.SetBounds(10, 34, 400, 22);
            textBoxTypes.Text = AppPathSettings.OptionValue;
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "确定";
            buttonOK.SetBounds(240, 72, 80, 26);
            buttonOK.Click += (s, e) =>
            {
                AppPathSettings.OptionValue = textBoxTypes.Text.Trim();
                DialogResult = DialogResult.OK;
            };
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "取消";
            buttonCancel.SetBounds(330, 72, 80, 26);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labelTypes, textBoxTypes, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Languager.GetLanTexts(this);
        }
    }
}
