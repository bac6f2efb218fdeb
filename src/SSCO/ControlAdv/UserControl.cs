using System;
using System.Windows.Forms;
using LanLib;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// Base of every panel: runs StartLoad once, after the first OnLoad, when the panel first shows,
    /// and looks up language texts under the panel's Name.
    /// </summary>
    public class UserControl : System.Windows.Forms.UserControl
    {
        private bool started = false;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!started)
            {
                started = true;
                // Posted, so the panel paints before its (possibly long) load runs.
                BeginInvoke(new MethodInvoker(StartLoad));
            }
        }

        protected virtual void StartLoad()
        {
        }

        protected string GetStringLanText(string key)
        {
            string text = null;
            Languager.GetLanText(ref text, this.Name, key);
            return text;
        }

        protected void GetControlLanText(Control control, string key)
        {
            control.Text = GetStringLanText(key);
        }
    }
}
