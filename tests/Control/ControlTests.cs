/*
 * Exercises the signature control end to end through SignedForm: approving by mouse or by
 * certificate, verification and its dialog, undo, the audit window, state queries asked through a
 * named node property on Save, and the save and print logs. Each test body runs inside run, which
 * builds the form on the UI thread and closes it afterwards. Dialogs are answered by handlers
 * registered with Ui.WhenShown or SigningDialogDriver.Answer before the click or menu item that
 * opens them. Values read inside those handlers are kept in captured locals and asserted once run
 * has returned.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Office.Interop.InfoPath.Xml;
using Tests.Framework;
using Xunit;

namespace Tests.Control
{
    public class ControlTests
    {
        /// <summary>
        /// Runs body on the UI thread through Ui.Run and returns its string. The finally block
        /// closes the form even when an assertion in body throws, so the next test does not start
        /// with this form's window still open. chained is passed on to SignedForm, where it makes
        /// sig2 also sign sig1.
        /// </summary>
        static string run(Func<SignedForm, string> body, bool chained = false)
        {
            string result = null;
            Ui.Run(delegate ()
            {
                SignedForm f = new SignedForm(chained);
                try
                {
                    result = body(f);
                }
                finally
                {
                    f.Close();
                }
            });
            return result;
        }

        /// <summary>
        /// A form counts as signed when any of hidden slots 0 to 4 of sig1 is non-empty. Slot 5 is
        /// not checked, because it is the _B_ field that SignedForm.bind can fill with the
        /// bindings; slot 6, the shared _G node, is not checked either.
        /// </summary>
        static bool isSigned(SignedForm f)
        {
            for (int i = 0; i < 5; ++i)
            {
                if (f.Slot(i) != "")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The verifier dialog's rows as "signature|signer|status" lines; the dialog is then closed.
        /// </summary>
        static void readVerifier(Action<string[]> rows)
        {
            // This only registers a handler, so it must be called before the click or menu item
            // that opens the verifier. Each row joins the first three sub-items, for example
            // "sig2||Not approved" for an unsigned signature with an empty signer column.
            Ui.WhenShown("VerifierForm", delegate (Form v)
            {
                ListView list = Ui.Find<ListView>(v, "signatures");
                string[] lines = new string[list.Items.Count];
                for (int i = 0; i < lines.Length; ++i)
                {
                    ListViewItem item = list.Items[i];
                    lines[i] = item.SubItems[0].Text + "|" + item.SubItems[1].Text + "|" + item.SubItems[2].Text;
                }
                rows(lines);
                v.Close();
            });
        }

        [Fact]
        public void NewFormShowsTheUnapprovedImage()
        {
            run(delegate (SignedForm f)
            {
                // A new form has a background image, but the image has no ink and no slot is
                // filled.
                Assert.NotNull(f.Signature.BackgroundImage);
                Assert.False(Ui.HasInk(f.Signature.BackgroundImage));
                Assert.False(isSigned(f));
                return null;
            });
        }

        [Fact]
        public void ApproveWithAMouseSignatureFillsTheHiddenSlotsAndShowsTheStatusImage()
        {
            run(delegate (SignedForm f)
            {
                // Approving with a mouse signature must not add an alert. Slots 0, 2 and 4 are
                // checked. The field city, which SignedForm.bind ties to the signer autotext of
                // sig1, takes the user name.
                int alerts = SignedForm.App.Alerts.Count;
                f.Approve();
                Assert.Equal(alerts, SignedForm.App.Alerts.Count);
                Assert.NotEqual("", f.Slot(0));
                Assert.NotEqual("", f.Slot(2));
                Assert.NotEqual("", f.Slot(4));
                Assert.True(Ui.HasInk(f.Signature.BackgroundImage));
                Assert.Equal(Environment.UserName, f.Node("city").text);
                return null;
            });
        }

        [Fact]
        public void ASavedApprovedFormReopensVerifiedWithItsStatusImage()
        {
            string[] rows = null;
            run(delegate (SignedForm f)
            {
                // With AutoAuthenticate set, reopening the saved form opens the verifier by
                // itself, so readVerifier is registered before Reopen rather than before a click.
                f.Framework.setPref("Verification/AutoAuthenticate", "1");
                f.Approve();
                Assert.True(f.Doc.Save());
                readVerifier(delegate (string[] r) { rows = r; });
                SignedForm g = f.Reopen();
                try
                {
                    Assert.True(Ui.HasInk(g.Signature.BackgroundImage));
                    Assert.NotEqual("", g.Slot(0));
                }
                finally
                {
                    // The preference is reset on the reopened form's framework before that form
                    // closes, so it does not carry over into later tests.
                    g.Framework.setPref("Verification/AutoAuthenticate", "0");
                    g.Close();
                }
                return null;
            });
            // The rows are asserted only after run has returned, by which time the verifier
            // handler has filled them.
            Assert.Contains("sig1 (this approval)|" + Environment.UserName + "|Valid", rows);
        }

        [Fact]
        public void VerifyAfterAnEditOfABoundFieldReportsItInvalid()
        {
            string[] before = null;
            string[] after = null;
            run(delegate (SignedForm f)
            {
                f.Approve();
                // A left click on the approved control opens the verifier; this first reading
                // takes the rows while the signed data is still untouched.
                readVerifier(delegate (string[] rows) { before = rows; });
                Ui.Click(f.Signature, MouseButtons.Left);
                f.Node("title").text = "changed after approval";
                readVerifier(delegate (string[] rows) { after = rows; });
                // The second reading comes from the verify menu item after the edit. It must show
                // two rows: sig1 flagged as changed and sig2 still unapproved.
                f.Menu("verifyApprovalToolStripMenuItem");
                return null;
            });
            Assert.Equal(2, after.Length);
            Assert.Contains("sig1 (this approval)|" + Environment.UserName + "|Valid", before);
            Assert.Contains("sig1 (this approval)|" + Environment.UserName + "|INVALID: the signed data was changed", after);
            Assert.Contains("sig2||Not approved", after);
        }

        [Fact]
        public void UndoClearsTheSlotsAndRestoresTheAutotext()
        {
            run(delegate (SignedForm f)
            {
                // The undo item is enabled only with AllowUndo set, and Menu fails the test on a
                // disabled item.
                f.Framework.setPref("Signing/AllowUndo", "1");
                // This value is set before approving, the signer name then replaces it, and undo
                // must bring it back.
                f.Node("city").text = "nobody yet";
                f.Approve();
                Assert.True(isSigned(f));
                f.Menu("undoToolStripMenuItem");
                Assert.False(isSigned(f));
                Assert.Equal("nobody yet", f.Node("city").text);
                Assert.False(Ui.HasInk(f.Signature.BackgroundImage));
                return null;
            });
        }

        /// <summary>
        /// sig2, approved first through the other control, also signs sig1's approval, so approving
        /// sig1 puts sig2 out of sync and this control's verification undoes it.
        /// </summary>
        [Fact]
        public void VerifyUndoesAnOutOfSyncApprovalOfTheOtherControl()
        {
            string[] rows = null;
            run(delegate (SignedForm f)
            {
                // With chained, approving sig2 first also signs sig1's approval, and sig2's
                // autotext field street takes the user name.
                SigningDialogDriver.Answer(100, true);
                Ui.Click(f.Second, MouseButtons.Left);
                Assert.Equal(Environment.UserName, f.Node("street").text);
                int alerts = SignedForm.App.Alerts.Count;
                f.Approve();
                readVerifier(delegate (string[] r) { rows = r; });
                Ui.Click(f.Signature, MouseButtons.Left);
                // Neither the approval nor the verification that undoes sig2 may raise an alert;
                // the verifier must then list sig2 as not approved.
                Assert.Equal(alerts, SignedForm.App.Alerts.Count);
                return null;
            }, true);
            Assert.Contains("sig2||Not approved", rows);
        }

        [Fact]
        public void AContextChangeAfterAnEditAddsAnAuditLine()
        {
            run(delegate (SignedForm f)
            {
                f.Approve();
                // Entering title, editing it and then moving to quantity adds exactly one audit
                // line, holding the new value. The second enter and leave, with no edit in
                // between, must add none.
                int before = SignedForm.AuditLines().Count;
                f.Doc.ChangeContext(f.Node("title"));
                f.Node("title").text = "edited after approval";
                f.Doc.ChangeContext(f.Node("quantity"));
                Assert.Equal(before + 1, SignedForm.AuditLines().Count);
                Assert.Contains("edited after approval", SignedForm.AuditLines()[before]);
                f.Doc.ChangeContext(f.Node("title"));
                f.Doc.ChangeContext(f.Node("quantity"));
                Assert.Equal(before + 1, SignedForm.AuditLines().Count);
                return null;
            });
        }

        [Fact]
        public void TheAuditTrailWindowOfTheVerifierRunsAFullAudit()
        {
            run(delegate (SignedForm f)
            {
                f.Approve();
                f.Node("price").text = "99.5";
                // The handlers are nested: the verifier opens the audit log window, whose audit
                // button runs the full audit before both windows close. All of them are registered
                // before the click that opens the verifier.
                Ui.WhenShown("VerifierForm", delegate (Form v)
                {
                    Ui.Find<Button>(v, "logButton").PerformClick();
                    Ui.WhenShown("AuditLog", delegate (Form log)
                    {
                        Ui.Find<Button>(log, "auditButton").PerformClick();
                        Ui.Find<Button>(log, "closeButton").PerformClick();
                        v.Close();
                    });
                });
                Ui.Click(f.Signature, MouseButtons.Left);
                // The next-to-last line must name the edited price field, and the last line must
                // end with "|audit completed".
                string[] lines = SignedForm.AuditLines().ToArray();
                Assert.Contains("price", lines[lines.Length - 2]);
                Assert.EndsWith("|audit completed", lines[lines.Length - 1]);
                return null;
            });
        }

        [Fact]
        public void ViewSignerCertificateShowsTheCertificateOfACertificateApproval()
        {
            string data = null;
            bool ink = false;
            run(delegate (SignedForm f)
            {
                string signer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Framework", "data", "signer.cer");
                // Passing the certificate's thumbprint makes the signing dialog sign with that
                // certificate. As a result, city takes the certificate's signer name instead of
                // the user name.
                SigningDialogDriver.Answer(100, true, new X509Certificate2(signer).Thumbprint);
                Ui.Click(f.Signature, MouseButtons.Left);
                Assert.Equal("BraviTro Test Signer", f.Node("city").text);
                Ui.WhenShown("CertificateDialog", delegate (Form d)
                {
                    foreach (ListViewItem item in Ui.Find<ListView>(d, "data").Items)
                    {
                        // Each row is kept as "first column=last column", so the subject row
                        // supplies the asserted "CN=" text.
                        data += item.Text + "=" + item.SubItems[item.SubItems.Count - 1].Text + "\n";
                    }
                    d.Close();
                });
                f.Menu("viewToolStripMenuItem");
                // A certificate approval reports sig state 2, while a mouse approval reports 1.
                // The reply has no " saved" suffix because an answered query makes Save return
                // false.
                Assert.Equal("2", ask(f, "getSigState", "sig1"));
                Assert.True(f.Doc.Save());
                SignedForm g = f.Reopen();
                try
                {
                    // After reopening, the certificate dialog must show the drawn signature in its
                    // one picture control.
                    Ui.WhenShown("CertificateDialog", delegate (Form d)
                    {
                        System.Windows.Forms.Control[] p = d.Controls.Find("picture", true);
                        ink = p.Length == 1 && Ui.HasInk(((PictureBox)p[0]).Image);
                        d.Close();
                    });
                    g.Menu("viewToolStripMenuItem");
                }
                finally
                {
                    g.Close();
                }
                return null;
            });
            Assert.Contains("CN=BraviTro Test Signer", data);
            Assert.True(ink);
        }

        static string ask(SignedForm f, string method, string sig)
        {
            // Queries go to the single _G node: method names the question and sig names the
            // signature it asks about. Save writes the reply back into method, and " saved" is
            // added only when Save returns true. For example, an answered query gives "1", and an
            // unknown method gives "-1 saved".
            IXMLDOMNode g = f.Node(SignedForm.Hidden + "_G");
            f.Doc.SetNamedNodeProperty(g, "method", method);
            if (sig != null)
            {
                f.Doc.SetNamedNodeProperty(g, "sig", sig);
            }
            bool saved = f.Doc.Save();
            return f.Doc.GetNamedNodeProperty(g, "method", "none") + (saved ? " saved" : "");
        }

        [Fact]
        public void StateQueriesAreAnsweredOnSave()
        {
            bool shown = false;
            run(delegate (SignedForm f)
            {
                // Before any approval: doc state 0, sig state 0, the signature names joined by a
                // colon, and no audit trail shown.
                Assert.Equal("0", ask(f, "getDocState", null));
                Assert.Equal("0", ask(f, "getSigState", "sig1"));
                Assert.Equal("sig1:sig2", ask(f, "getSignatures", null));
                Assert.Equal("False", ask(f, "showAuditTrail", null));
                f.Approve();
                // With sig1 approved and sig2 not, the doc state stays 0; it becomes 1 only after
                // sig2 is approved as well.
                Assert.Equal("0", ask(f, "getDocState", null));
                Assert.Equal("1", ask(f, "getSigState", "sig1"));
                Assert.Equal("0", ask(f, "getSigState", "sig2"));
                SigningDialogDriver.Answer(100, true);
                Ui.Click(f.Second, MouseButtons.Left);
                Assert.Equal("1", ask(f, "getDocState", null));
                // showAuditTrail answers True and opens the verifier, and the handler records that
                // opening in shown.
                readVerifier(delegate (string[] rows) { shown = true; });
                Assert.Equal("True", ask(f, "showAuditTrail", null));
                Assert.Equal("-1 saved", ask(f, "unknownMethod", null));
                // An edit after approval gives sig1 state 3 and drops the doc state back to 0.
                f.Node("title").text = "changed after approval";
                Assert.Equal("3", ask(f, "getSigState", "sig1"));
                Assert.Equal("0", ask(f, "getDocState", null));
                return null;
            });
            Assert.True(shown);
        }

        static string logDir(SignedForm f)
        {
            // Creates a logs folder inside this form's own temporary directory and points the
            // InfoPathLogDir preference at it, so each test reads only its own log files.
            string dir = Path.Combine(f.Dir, "logs");
            Directory.CreateDirectory(dir);
            f.Framework.setPref("Directories/InfoPathLogDir", dir);
            return dir;
        }

        static string readLogs(string dir)
        {
            // Joins the text of every file at the top of the folder, in the order
            // Directory.GetFiles returns them; subfolders are not read.
            string all = "";
            foreach (string file in Directory.GetFiles(dir))
            {
                all += File.ReadAllText(file);
            }
            return all;
        }

        [Fact]
        public void SaveLogsTheSaveAndDumpsTheAuditLog()
        {
            string logs = run(delegate (SignedForm f)
            {
                string dir = logDir(f);
                f.Approve();
                Assert.True(f.Doc.Save());
                // Saving makes a save entry the last audit line, and the log files then hold both
                // the sig1 approval and the save.
                Assert.Contains("save", SignedForm.AuditLines()[SignedForm.AuditLines().Count - 1]);
                return readLogs(dir);
            });
            Assert.Contains("sig1", logs);
            Assert.Contains("save", logs);
        }

        [Theory]
        [InlineData("Print", "print")]
        [InlineData("Preview", "preview")]
        public void PrintInTheHostsPrintDialogReachesTheHookAndLogsThePrint(string button, string logged)
        {
            string logs = run(delegate (SignedForm f)
            {
                string dir = logDir(f);
                f.Approve();
                // The hook joins the dialog's buttons at its first message, so the user presses
                // a button a tick after the dialog shows.
                Ui.WhenShown(delegate (Form d) { return d.Text == "Print"; }, delegate (Form d)
                {
                    Ui.WhenShown(delegate (Form again) { return again == d; }, delegate (Form again)
                    {
                        Ui.Find<Button>(d, button).PerformClick();
                    });
                });
                // Host.Print returns the caption of the button pressed in its dialog. The logs
                // must then hold the matching word, print or preview.
                Assert.Equal(button, SignedForm.Host.Print());
                return readLogs(dir);
            });
            Assert.Contains(logged, logs);
        }
    }
}
