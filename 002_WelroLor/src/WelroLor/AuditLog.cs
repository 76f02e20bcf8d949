/*
 * A window that lists audit lines in three columns and can run an audit on demand. Callers add
 * lines with appendAuditLine. The audit itself is a delegate supplied through inject, and the
 * Audit button turns its integer result into one more line.
 */
namespace WelroLor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Office_AddIn;

    /// <summary>
    /// The audit trail window shared by every control. Lines look like "who|date|event" and are
    /// shown one column per part. Closing it only hides it, so the lines stay for the next Show.
    /// </summary>
    public class AuditLog : Form, IDisplay
    {
        private AUDIT audit_;
        private ListView lines_;
        private Button auditButton_;
        private Button closeButton_;

        public AuditLog()
        {
            InitializeComponent();
        }

        public void inject(AUDIT a)
        {
            audit_ = a;
        }

        public void appendAuditLine(String s, Color color)
        {
            if (String.IsNullOrEmpty(s))
            {
                return;
            }
            // At most three parts are cut, so a pipe inside the event text stays in the last
            // column: "a|b|c|d" gives "a", "b" and "c|d". A line with fewer pipes fills fewer
            // columns.
            ListViewItem item = new ListViewItem(s.Split(new char[] { '|' }, 3));
            item.ForeColor = color;
            lines_.Items.Add(item);
            // Scrolls the list so the newest line is in view.
            item.EnsureVisible();
        }

        /// <summary>
        /// Runs a full audit of the document and logs its outcome; changes found by the audit
        /// arrive as their own lines while it runs.
        /// </summary>
        private void auditButton__Click(object sender, EventArgs e)
        {
            // Without an injected audit, the button does nothing.
            if (audit_ == null)
            {
                return;
            }
            int res = audit_();
            String text;
            Color color = Color.Black;
            switch (res)
            {
                case (int)TAGTYPE.AUDIT_OK:
                    text = "audit completed";
                    color = Color.Green;
                    break;
                case (int)TAGTYPE.NO_AUDIT_NEEDED:
                    text = "no change to audit";
                    break;
                case (int)TAGTYPE.NO_AUDIT_DOC:
                    text = "no document to audit";
                    break;
                case (int)IERRORS.AUDIT_NEEDS_NO_SIG:
                    text = "document not signed, no audit needed";
                    break;
                default:
                    text = "audit failed: " + res;
                    color = Color.Red;
                    break;
            }
            // The button's own line has n/a in the Who column and the current time in UTC, written
            // with day and month names.
            appendAuditLine("n/a|" + DateTime.Now.ToUniversalTime().ToString("ddd MMM dd HH:mm:ss yyyy UTC") + "|" + text, color);
        }

        private void closeButton__Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void AuditLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user becomes a hide; other close reasons, such as the
            // application exiting, really close the window.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.lines_ = new ListView();
            this.auditButton_ = new Button();
            this.closeButton_ = new Button();
            this.SuspendLayout();

            this.lines_.Name = "lines";
            this.lines_.View = View.Details;
            this.lines_.FullRowSelect = true;
            this.lines_.Columns.Add("Who", 120);
            this.lines_.Columns.Add("Time", 180);
            this.lines_.Columns.Add("Event", 300);
            this.lines_.Location = new Point(8, 8);
            this.lines_.Size = new Size(616, 300);
            this.lines_.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.auditButton_.Name = "auditButton";
            this.auditButton_.Text = "Audit";
            this.auditButton_.Location = new Point(468, 316);
            this.auditButton_.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.auditButton_.Click += new EventHandler(this.auditButton__Click);

            this.closeButton_.Name = "closeButton";
            this.closeButton_.Text = "Close";
            this.closeButton_.Location = new Point(549, 316);
            this.closeButton_.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton_.Click += new EventHandler(this.closeButton__Click);

            this.ClientSize = new Size(632, 348);
            this.Controls.Add(this.lines_);
            this.Controls.Add(this.auditButton_);
            this.Controls.Add(this.closeButton_);
            this.Text = "BraviTro Audit Trail";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.AuditLog_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
