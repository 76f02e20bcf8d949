/*
 * A dialog that shows the result of verifying every signature of a form. setStatus fills the list
 * from certificate records and the index of this control's own record. Selecting a row fills the
 * picture and text below through showSelected. The certificate button hands off to one of two
 * delegates given to the constructor, and the audit trail button shows the shared AuditLog.
 */
namespace WelroLor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using InfoPath_AddIn;
    using Office_AddIn;

    /// <summary>
    /// The verification result: one row per signature of the form with its status image, signer
    /// and status; the selected row shows its image and certificate data below. This control's
    /// own row is bold and selected first.
    /// </summary>
    public class VerifierForm : Form
    {
        private AuditLog log_;
        /// <summary>
        /// Shows the certificate of this control's own signature and takes no argument.
        /// </summary>
        private AUDIT showOwnCert_;
        /// <summary>
        /// Shows the certificate of another signature, found by its signature name.
        /// </summary>
        private DISPLAY_CERT showCertOf_;
        private IList<CertificateInfoWithPict> certs_ = new List<CertificateInfoWithPict>();
        /// <summary>
        /// Index in certs_ of this control's own record; -1 before setStatus is called.
        /// </summary>
        private int myIdx_ = -1;

        private ListView signatures_;
        private ImageList images_;
        private PictureBox picture_;
        private TextBox details_;
        private Button certButton_;
        private Button logButton_;
        private Button okButton_;

        public VerifierForm(AuditLog log, AUDIT showOwnCert, DISPLAY_CERT showCertOf)
        {
            log_ = log;
            showOwnCert_ = showOwnCert;
            showCertOf_ = showCertOf;
            InitializeComponent();
        }

        public void setStatus(IList<CertificateInfoWithPict> certs, int myIdx)
        {
            certs_ = certs;
            myIdx_ = myIdx;
            signatures_.Items.Clear();
            // Images are cleared together with the rows and added one per record, so image index i
            // always belongs to row i.
            images_.Images.Clear();
            for (int i = 0; i < certs.Count; ++i)
            {
                CertificateInfoWithPict c = certs[i];
                // A record without an image gets a 1x1 blank bitmap, so the later indices do not
                // shift.
                images_.Images.Add(c.sigImg != null ? c.sigImg : new Bitmap(1, 1));
                String name = (i == myIdx) ? c.signature + " (this approval)" : c.signature;
                ListViewItem item = new ListViewItem(new String[] { name, c.certInfo.signer, getStatusText(c.certInfo.signatureStatus) }, i);
                if (i == myIdx)
                {
                    item.Font = new Font(signatures_.Font, FontStyle.Bold);
                }
                signatures_.Items.Add(item);
            }
            if (certs.Count > 0)
            {
                // An index outside the list selects the first row: with three records and myIdx
                // -1, row 0 is selected and no row is bold.
                signatures_.Items[(myIdx >= 0 && myIdx < certs.Count) ? myIdx : 0].Selected = true;
            }
            // Selecting a row already raises SelectedIndexChanged; this call also covers an empty
            // list, where it clears the picture, the text and the certificate button.
            showSelected();
        }

        /// <summary>
        /// Status numbers are the verify results of the framework, or the markers the action
        /// stores for signatures it could not verify.
        /// </summary>
        private static String getStatusText(int status)
        {
            switch (status)
            {
                case (int)variant_interface.IERRORS.ALL_OK:
                    return "Valid";
                case (int)variant_interface.IERRORS.DATA_CHANGED:
                    return "INVALID: the signed data was changed";
                case (int)variant_interface.IERRORS.SIGS_NOT_SYNC:
                    return "INVALID: the signature does not match this form";
                case (int)variant_interface.IERRORS.CERT_INVALID:
                    return "INVALID: the certificate is not valid";
                case (int)variant_interface.IERRORS.BAD_BLOCK:
                    return "INVALID: damaged signature";
                case -1:
                case VALIDATE_ERRORS.BLOCK_NOT_SIGNED:
                    return "Not approved";
                case (int)CERTSTATUS.C_CERT_NOT_VALIDATED:
                    return "Not verified";
                case (int)CERTSTATUS.C_CERT_NA:
                    return "No certificate data";
                case INTERNAL_ERRORS.DAMAGED_SOLUTION:
                    return "Damaged form";
                default:
                    return "Error " + status;
            }
        }

        private static String getCertificateText(variant_interface.CertificateInfoLocalManagedCopy c)
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("Signer: " + c.signer);
            s.AppendLine("Signed: " + c.signTime);
            // A mouse signature has no certificate fields, so the text stops after the signer and
            // the time.
            if (c.isMouse)
            {
                s.AppendLine("Mouse signature, no certificate");
                return s.ToString();
            }
            s.AppendLine("Subject: " + c.subjectName);
            s.AppendLine("Issuer: " + c.issuer);
            s.AppendLine("Serial number: " + c.serialNumber);
            s.AppendLine("Thumbprint: " + c.thumbprint);
            s.AppendLine("Valid from " + c.validFrom + " to " + c.validTo);
            s.AppendLine("Valid: " + yesNo(c.valid) + ", expired: " + yesNo(c.expired) + ", revoked: " + yesNo(c.revoked) + ", self-signed: " + yesNo(c.selfSigned));
            return s.ToString();
        }

        private static String yesNo(variant_interface.TRI_BOOL b)
        {
            // Any value other than TRI_TRUE or TRI_FALSE reads as unknown.
            return (b == variant_interface.TRI_BOOL.TRI_TRUE) ? "yes" : (b == variant_interface.TRI_BOOL.TRI_FALSE) ? "no" : "unknown";
        }

        private int getSelectedIndex()
        {
            // MultiSelect is off, so the first selected index is the only one; -1 means no row is
            // selected.
            return (signatures_.SelectedIndices.Count > 0) ? signatures_.SelectedIndices[0] : -1;
        }

        private void showSelected()
        {
            int i = getSelectedIndex();
            if (i < 0)
            {
                picture_.Image = null;
                details_.Text = "";
                certButton_.Enabled = false;
                return;
            }
            // certs_ is the list that setStatus built the rows from, so a row index is also its
            // record index.
            CertificateInfoWithPict c = certs_[i];
            picture_.Image = c.sigImg;
            // Status -1 marks an unapproved signature, which has no certificate to describe, so
            // only its status text is shown; the button is off for it and for mouse signatures.
            details_.Text = (c.certInfo.signatureStatus == -1) ? getStatusText(-1) : getCertificateText(c.certInfo);
            certButton_.Enabled = (c.certInfo.signatureStatus != -1) && !c.certInfo.isMouse;
        }

        private void signatures__SelectedIndexChanged(object sender, EventArgs e)
        {
            showSelected();
        }

        private void certButton__Click(object sender, EventArgs e)
        {
            int i = getSelectedIndex();
            if (i < 0)
            {
                return;
            }
            // The own signature goes to its own delegate; any other row passes its signature name.
            if (i == myIdx_)
            {
                showOwnCert_();
            }
            else
            {
                showCertOf_(certs_[i].signature);
            }
        }

        private void logButton__Click(object sender, EventArgs e)
        {
            // A modal dialog disables every other window that exists when it opens, so the shared
            // log, kept hidden since an earlier showing, is enabled again before it shows.
            log_.Enabled = false;
            log_.Enabled = true;
            // BringToFront lifts the log above this dialog.
            log_.Show();
            log_.BringToFront();
        }

        /// <summary>
        /// Each status image is drawn at 86x24 in the list, HideSelection off keeps the selected
        /// row marked while a button has focus, and the OK button ends a ShowDialog with OK and
        /// also answers Enter.
        /// </summary>
        private void InitializeComponent()
        {
            this.signatures_ = new ListView();
            this.images_ = new ImageList();
            this.picture_ = new PictureBox();
            this.details_ = new TextBox();
            this.certButton_ = new Button();
            this.logButton_ = new Button();
            this.okButton_ = new Button();
            this.SuspendLayout();

            this.images_.ImageSize = new Size(86, 24);
            this.images_.ColorDepth = ColorDepth.Depth24Bit;

            this.signatures_.Name = "signatures";
            this.signatures_.View = View.Details;
            this.signatures_.FullRowSelect = true;
            this.signatures_.HideSelection = false;
            this.signatures_.MultiSelect = false;
            this.signatures_.SmallImageList = this.images_;
            this.signatures_.Columns.Add("Signature", 240);
            this.signatures_.Columns.Add("Signer", 130);
            this.signatures_.Columns.Add("Status", 240);
            this.signatures_.Location = new Point(8, 8);
            this.signatures_.Size = new Size(616, 150);
            this.signatures_.SelectedIndexChanged += new EventHandler(this.signatures__SelectedIndexChanged);

            this.picture_.Name = "picture";
            this.picture_.Location = new Point(8, 166);
            this.picture_.Size = new Size(180, 110);
            this.picture_.SizeMode = PictureBoxSizeMode.Zoom;
            this.picture_.BorderStyle = BorderStyle.FixedSingle;

            this.details_.Name = "details";
            this.details_.Location = new Point(196, 166);
            this.details_.Size = new Size(428, 110);
            this.details_.Multiline = true;
            this.details_.ReadOnly = true;
            this.details_.ScrollBars = ScrollBars.Vertical;

            this.certButton_.Name = "certButton";
            this.certButton_.Text = "View Certificate...";
            this.certButton_.Location = new Point(8, 286);
            this.certButton_.Size = new Size(130, 23);
            this.certButton_.Click += new EventHandler(this.certButton__Click);

            this.logButton_.Name = "logButton";
            this.logButton_.Text = "Audit Trail...";
            this.logButton_.Location = new Point(146, 286);
            this.logButton_.Size = new Size(110, 23);
            this.logButton_.Click += new EventHandler(this.logButton__Click);

            this.okButton_.Name = "okButton";
            this.okButton_.Text = "OK";
            this.okButton_.Location = new Point(549, 286);
            this.okButton_.DialogResult = DialogResult.OK;

            this.ClientSize = new Size(632, 318);
            this.Controls.Add(this.signatures_);
            this.Controls.Add(this.picture_);
            this.Controls.Add(this.details_);
            this.Controls.Add(this.certButton_);
            this.Controls.Add(this.logButton_);
            this.Controls.Add(this.okButton_);
            this.AcceptButton = this.okButton_;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BraviTro Approval Verification";
            this.ResumeLayout(false);
        }
    }
}
