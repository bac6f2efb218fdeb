using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Helpers: hosting a panel in a shown form, pumping messages, temporary folders.</summary>
    internal static class Ui
    {
        /// <summary>Errors that escaped a window's event while the messages were pumped.</summary>
        public static readonly System.Collections.Generic.List<Exception> Errors = new System.Collections.Generic.List<Exception>();

        static Ui()
        {
            Application.ThreadException += (s, e) => Errors.Add(e.Exception);
        }

        private static void DoEvents()
        {
            try
            {
                Application.DoEvents();
            }
            catch (Exception exception)
            {
                Errors.Add(exception);
            }
        }

        /// <summary>The texts of the message boxes that were closed while a hosted panel ran.</summary>
        public static readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

        /// <summary>A test's own answer to a dialog: true when it handled the form.</summary>
        public static Func<Form, bool> DialogHandler;

        public static Form Host(Control panel)
        {
            Form form = new Form();
            // Message boxes are read and closed, so that a test goes on where a user clicks OK.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) => CloseDialogs(form);
            closer.Start();
            form.Disposed += (s, e) => closer.Dispose();
            form.ClientSize = new System.Drawing.Size(700, 500);
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            Pump(200);
            return form;
        }

        private static void CloseDialogs(Form host)
        {
            System.Collections.ArrayList forms;
            try
            {
                forms = new System.Collections.ArrayList(Application.OpenForms);
            }
            catch (InvalidOperationException)
            {
                // A message box of a worker thread opened meanwhile; the next call sees it.
                return;
            }
            foreach (Form open in forms)
            {
                if (open == host || !open.Modal)
                    continue;
                if (DialogHandler != null && DialogHandler(open))
                    continue;
                foreach (System.Reflection.FieldInfo field in open.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
                {
                    if (field.FieldType == typeof(string) && field.GetValue(open) != null)
                        Messages.Add((string)field.GetValue(open));
                }
                open.Close();
            }
        }

        /// <summary>
        /// Waits for a panel's worker thread without pumping the panel's messages, then pumps them.
        /// A worker that sets its controls directly can make Mono's X11 driver fail when the panel's
        /// thread paints at the same time; a real user's clicks don't come that fast. A worker that
        /// hands its controls to the panel's thread (pump) is waited for while the messages run.
        /// </summary>
        public static void Join(Control panel, string threadField, bool pump = false)
        {
            Thread worker = (Thread)panel.GetType().GetField(threadField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!worker.Join(50))
            {
                Assert.True(DateTime.Now < end, "timed out");
                CloseDialogs(panel.FindForm());
                if (pump)
                    DoEvents();
            }
            Pump(300);
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                DoEvents();
                Thread.Sleep(25);
            }
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                DoEvents();
                Thread.Sleep(25);
            }
        }

        /// <summary>
        /// Until disposed, a control touched from a thread other than its own throws, as it does on
        /// Windows (Mono lets it pass by default); a worker that does so ends there.
        /// </summary>
        public static IDisposable CrossThreadChecks()
        {
            Control.CheckForIllegalCrossThreadCalls = true;
            return new Restore();
        }

        private class Restore : IDisposable
        {
            public void Dispose()
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a control that has no PerformClick (labels, headers).</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static string TempDir()
        {
            // Not under the temp folder, which the junk cleaner's tests clean.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "work", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
