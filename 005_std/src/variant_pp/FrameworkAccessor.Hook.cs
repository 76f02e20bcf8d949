using System;
using System.Windows.Forms;

namespace variant_pp
{
	/// <summary>
	/// The print hook: a message filter on this thread's message loop. At every message it looks
	/// among the open forms for the host's print dialog, a window titled "Print" with the buttons
	/// Print, Preview and Cancel (the windows PrintDialogHook keeps), and joins its buttons: Print
	/// calls printDelegate with 0, Preview with 100, Cancel nothing. The hook is released once that
	/// dialog is closed.
	/// </summary>
	partial class FrameworkAccessor : IMessageFilter
	{
		private static readonly string[] printDialogButtons_ = { "Print", "Preview" };
		private static IMessageFilter printHook_;
		private static Form printDialog_;

		public virtual int hook(variant_interface.PRINT_DELEGATE dlg)
		{
			if (dlg == null)
			{
				return (int)variant_interface.IERRORS.HOOK_FAILED;
			}
			unhookPrintDialog();
			printDelegate = dlg;
			printHook_ = this;
			Application.AddMessageFilter(this);
			return (int)variant_interface.IERRORS.ALL_OK;
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (printDialog_ != null)
			{
				// A closing dialog raises FormClosed before its button's Click, so the release
				// waits for the first message after the dialog is gone.
				if (printDialog_.IsDisposed || !printDialog_.Visible)
				{
					unhookPrintDialog();
				}
				return false;
			}
			foreach (Form form in Application.OpenForms)
			{
				if (form.Text == "Print" && form.Visible && !form.InvokeRequired)
				{
					printDialog_ = form;
					joinPrintButtons(form, true);
					break;
				}
			}
			return false;
		}

		private static int classifyPrintButton(Control control)
		{
			return control is Button ? Array.IndexOf(printDialogButtons_, control.Text.Replace("&", "")) : -1;
		}

		private static void joinPrintButtons(Control parent, bool join)
		{
			foreach (Control control in parent.Controls)
			{
				if (classifyPrintButton(control) >= 0)
				{
					if (join)
					{
						control.Click += new EventHandler(printButton_Click);
					}
					else
					{
						control.Click -= new EventHandler(printButton_Click);
					}
				}
				joinPrintButtons(control, join);
			}
		}

		private static void printButton_Click(object sender, EventArgs e)
		{
			variant_interface.PRINT_DELEGATE dlg = printDelegate;
			if (dlg != null)
			{
				dlg(classifyPrintButton((Control)sender) == 0 ? 0 : 100);
			}
		}

		private static void unhookPrintDialog()
		{
			if (printDialog_ != null)
			{
				joinPrintButtons(printDialog_, false);
				printDialog_ = null;
			}
			if (printHook_ != null)
			{
				Application.RemoveMessageFilter(printHook_);
				printHook_ = null;
			}
		}
	}
}
