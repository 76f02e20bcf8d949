using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Control
{
    /// <summary>
    /// Runs the control tests on one long-lived window thread, as InfoPath runs its controls: the
    /// control keeps one audit window and the framework keeps its accessors across documents.
    /// Dialogs are answered from timers, the way a user would answer them.
    /// </summary>
    static class Ui
    {
        static Form host_;

        public static void Run(Action body)
        {
            lock (typeof(Ui))
            {
                if (host_ == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread t = new Thread(delegate ()
                    {
                        host_ = new Form();
                        host_.ShowInTaskbar = false;
                        IntPtr h = host_.Handle;
                        ready.Set();
                        Application.Run();
                    });
                    t.IsBackground = true;
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    ready.WaitOne();
                }
            }
            Exception error = null;
            host_.Invoke((MethodInvoker)delegate ()
            {
                // A dialog nobody answers is closed after a minute, so the test fails instead of
                // waiting for ever.
                System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
                guard.Interval = 60000;
                guard.Tick += delegate (object s, EventArgs e)
                {
                    foreach (Form f in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
                    {
                        if (f.Modal)
                        {
                            f.Close();
                        }
                    }
                };
                guard.Start();
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    guard.Dispose();
                }
            });
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Acts once on the first visible form that matches, as soon as it shows (a modal dialog
        /// runs its own loop, which keeps this timer ticking). Gives up after 30 s.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            DateTime end = DateTime.Now.AddSeconds(30);
            timer.Interval = 100;
            timer.Tick += delegate (object s, EventArgs e)
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        act(f);
                        return;
                    }
                }
                if (DateTime.Now > end)
                {
                    timer.Stop();
                }
            };
            timer.Start();
        }

        public static void WhenShown(string typeName, Action<Form> act)
        {
            WhenShown(delegate (Form f) { return f.GetType().Name == typeName; }, act);
        }

        public static T Find<T>(Form f, string name) where T : System.Windows.Forms.Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Raises the mouse events a user's button press raises on a control.
        /// </summary>
        public static void Mouse(System.Windows.Forms.Control c, string what, MouseButtons b, int x, int y)
        {
            MethodInfo m = typeof(System.Windows.Forms.Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(c, new object[] { new MouseEventArgs(b, 1, x, y, 0) });
        }

        public static void Click(System.Windows.Forms.Control c, MouseButtons b)
        {
            Mouse(c, "Down", b, 10, 10);
            Mouse(c, "Up", b, 10, 10);
        }

        public static bool HasInk(Image img)
        {
            Bitmap b = new Bitmap(img);
            for (int x = 0; x < b.Width; ++x)
            {
                for (int y = 0; y < b.Height; ++y)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.A > 0 && c.R + c.G + c.B < 300)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
