using System;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Tests.Framework
{
    /// <summary>
    /// Answers the framework's signing dialog the way a user would. Call it on the thread that
    /// will show the dialog, before the call that shows it.
    /// </summary>
    public static class SigningDialogDriver
    {
        /// <summary>
        /// After delayMs (and as soon as the dialog is open) draws a stroke on the pad, picks the
        /// certificate with the given thumbprint (null keeps the mouse signature) and presses OK;
        /// with pressOk false it presses Cancel instead. A thumbprint the dialog does not offer
        /// presses Cancel, so the test fails instead of waiting. Gives up after 30 seconds.
        /// </summary>
        public static void Answer(int delayMs, bool pressOk, string thumbprint = null)
        {
            Timer timer = new Timer();
            int giveUp = Environment.TickCount + 30000;
            timer.Interval = Math.Max(delayMs, 1);
            timer.Tick += delegate
            {
                Form dialog = FindDialog();
                if (dialog == null && Environment.TickCount - giveUp < 0)
                {
                    timer.Interval = 50;
                    return;
                }
                timer.Dispose();
                if (dialog != null)
                {
                    Draw(dialog);
                    Press(dialog, pressOk && Pick(dialog, thumbprint));
                }
            };
            timer.Start();
        }

        static Form FindDialog()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType().Name == "SigningDialog" && form.Visible)
                {
                    return form;
                }
            }
            return null;
        }

        static System.Windows.Forms.Control Find(Form dialog, string name)
        {
            return dialog.Controls.Find(name, true)[0];
        }

        static void Draw(Form dialog)
        {
            System.Windows.Forms.Control pad = Find(dialog, "pad");
            Raise(pad, "OnMouseDown", 10, pad.ClientSize.Height / 2);
            for (int i = 1; i <= 10; i++)
            {
                int x = 10 + i * (pad.ClientSize.Width - 20) / 10;
                int y = pad.ClientSize.Height / 2 + (i % 2 == 0 ? -1 : 1) * pad.ClientSize.Height / 4;
                Raise(pad, "OnMouseMove", x, y);
            }
            Raise(pad, "OnMouseUp", pad.ClientSize.Width - 10, pad.ClientSize.Height / 2);
        }

        static void Raise(System.Windows.Forms.Control control, string method, int x, int y)
        {
            MethodInfo raise = typeof(System.Windows.Forms.Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            raise.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static bool Pick(Form dialog, string thumbprint)
        {
            if (thumbprint == null)
            {
                return true;
            }
            ComboBox certificates = (ComboBox)Find(dialog, "certificates");
            for (int i = 0; i < certificates.Items.Count; i++)
            {
                X509Certificate2 certificate = certificates.Items[i] as X509Certificate2;
                if (certificate != null && string.Equals(certificate.Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase))
                {
                    certificates.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        static void Press(Form dialog, bool ok)
        {
            ((Button)Find(dialog, ok ? "okButton" : "cancelButton")).PerformClick();
        }
    }
}
