using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// The program's small message boxes.
    /// </summary>
    public static class MessageBoxX
    {
        public static void ShowErrorSmall(string text, IWin32Window owner = null)
        {
            MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowQuestionSmall(string text, IWin32Window owner)
        {
            return MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// Shows an error that an operation ran into to the user.
    /// </summary>
    public static class ExceptionAdv
    {
        public static void SetException(System.Exception exception, IWin32Window owner = null)
        {
            MessageBoxX.ShowErrorSmall(exception.Message, owner);
        }
    }
}
