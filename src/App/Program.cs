using System;
using System.Windows.Forms;
using Common;

namespace App
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            // Windows shows an error that escapes a window's event and lets the program go on. Mono
            // hands some of them to ThreadException and ends the message loop with others (a timer's
            // tick): both are shown, and the loop goes on until the main window closes.
            Application.ThreadException += (s, e) => ExceptionAdv.SetException(e.Exception, form);
            while (!form.IsDisposed)
            {
                try
                {
                    Application.Run(form);
                }
                catch (Exception exception)
                {
                    ExceptionAdv.SetException(exception, form);
                }
            }
        }
    }
}
