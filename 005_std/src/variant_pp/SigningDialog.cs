/*
 * Shows a modal form where the user draws a signature on a white pad and picks either a mouse
 * signature or a current-user personal certificate that has a private key. Mouse events on the pad
 * draw into an off-screen bitmap that is also the pad's image, so what the user sees and what
 * Signature returns are the same object. The certificate list holds a text entry at index 0 and
 * X509Certificate2 objects after it. Certificate and Signer read the selection at the moment they
 * are called. OK stays disabled until a stroke or dot is drawn, and Clear swaps in a blank bitmap
 * and disables OK again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace variant_pp
{
	/// <summary>
	/// The signing dialog: the user draws the signature on the pad with the mouse and may pick one
	/// of the CurrentUser\My certificates that have a private key.
	///   new SigningDialog(int padWidth, int padHeight)
	///   DialogResult ShowDialog()          OK or Cancel
	///   Bitmap Signature                   the drawing, padWidth x padHeight, black on white
	///   X509Certificate2 Certificate       the chosen certificate, null for a mouse signature
	///   string Signer                      the certificate's simple name, or Environment.UserName
	/// Control names: "pad", "certificates" (item 0 is the mouse signature, the others are the
	/// X509Certificate2 objects), "clearButton", "okButton" (enabled once something is drawn),
	/// "cancelButton".
	/// </summary>
	internal class SigningDialog : Form
	{
		private readonly PictureBox pad_ = new PictureBox();
		private readonly ComboBox certificates_ = new ComboBox();
		private readonly Button okButton_ = new Button();
		private readonly Pen pen_ = new Pen(Color.Black, 2f);
		/// <summary>
		/// The bitmap shown on the pad and returned by Signature; only clear replaces it.
		/// </summary>
		private Bitmap signature_;
		/// <summary>
		/// last_ is where the previous segment ended. drawing_ is set only between a left-button
		/// press on the pad and the release.
		/// </summary>
		private Point last_;
		private bool drawing_;

		public SigningDialog(int padWidth, int padHeight)
		{
			Text = "Approve";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			pen_.StartCap = LineCap.Round;
			pen_.EndCap = LineCap.Round;

			Label padLabel = new Label();
			padLabel.Text = "Draw your signature:";
			padLabel.AutoSize = true;
			padLabel.Location = new Point(12, 9);

			pad_.Name = "pad";
			pad_.BorderStyle = BorderStyle.FixedSingle;
			pad_.BackColor = Color.White;
			pad_.Location = new Point(12, 28);
			// ClientSize, not Size, is set so the drawable area is exactly padWidth x padHeight
			// inside the border; clear sizes the bitmap from it.
			pad_.ClientSize = new Size(padWidth, padHeight);
			pad_.Cursor = Cursors.Cross;
			pad_.MouseDown += new MouseEventHandler(pad_MouseDown);
			pad_.MouseMove += new MouseEventHandler(pad_MouseMove);
			pad_.MouseUp += new MouseEventHandler(pad_MouseUp);

			// The layout width is the pad's outer width but at least 420, so a small pad still
			// leaves room for the certificate list and buttons.
			int width = Math.Max(pad_.Width, 420);
			int y = pad_.Bottom + 10;

			Label certLabel = new Label();
			certLabel.Text = "Certificate:";
			certLabel.AutoSize = true;
			certLabel.Location = new Point(12, y + 4);

			certificates_.Name = "certificates";
			certificates_.DropDownStyle = ComboBoxStyle.DropDownList;
			certificates_.FormattingEnabled = true;
			certificates_.Format += new ListControlConvertEventHandler(certificates_Format);
			certificates_.Location = new Point(90, y);
			// The list starts at x 90, so a width of width - 78 ends at 12 + width, the same right
			// edge as the Cancel button.
			certificates_.Width = width - 78;
			certificates_.DropDownWidth = Math.Max(certificates_.Width, 420);
			certificates_.Items.Add("None (mouse signature)");
			foreach (X509Certificate2 certificate in findCertificates())
			{
				certificates_.Items.Add(certificate);
			}
			// Index 0 preselects the mouse signature, so Certificate is null unless the user picks
			// a certificate.
			certificates_.SelectedIndex = 0;
			y = certificates_.Bottom + 12;

			Button clearButton = new Button();
			clearButton.Name = "clearButton";
			clearButton.Text = "Clear";
			clearButton.Location = new Point(12, y);
			clearButton.Click += new EventHandler(clearButton_Click);

			Button cancelButton = new Button();
			cancelButton.Name = "cancelButton";
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(12 + width - cancelButton.Width, y);

			okButton_.Name = "okButton";
			okButton_.Text = "OK";
			okButton_.DialogResult = DialogResult.OK;
			okButton_.Location = new Point(cancelButton.Left - 6 - okButton_.Width, y);

			Controls.AddRange(new Control[] { padLabel, pad_, certLabel, certificates_, clearButton, okButton_, cancelButton });
			AcceptButton = okButton_;
			CancelButton = cancelButton;
			ClientSize = new Size(width + 24, cancelButton.Bottom + 12);
			// Creates the first blank bitmap, which needs the pad's client size already set, and
			// starts with OK disabled.
			clear();
		}

		public Bitmap Signature
		{
			get { return signature_; }
		}

		public X509Certificate2 Certificate
		{
			// Item 0 is a string, so the as cast yields null for a mouse signature.
			get { return certificates_.SelectedItem as X509Certificate2; }
		}

		public string Signer
		{
			get
			{
				X509Certificate2 certificate = Certificate;
				if (certificate == null)
				{
					return Environment.UserName;
				}
				return certificate.GetNameInfo(X509NameType.SimpleName, false);
			}
		}

		private static List<X509Certificate2> findCertificates()
		{
			List<X509Certificate2> result = new List<X509Certificate2>();
			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			try
			{
				store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
				foreach (X509Certificate2 certificate in store.Certificates)
				{
					if (certificate.HasPrivateKey)
					{
						result.Add(certificate);
					}
				}
			}
			catch (System.Security.Cryptography.CryptographicException)
			{
				// No store yet means no certificate to offer.
			}
			finally
			{
				store.Close();
			}
			return result;
		}

		private void certificates_Format(object sender, ListControlConvertEventArgs e)
		{
			X509Certificate2 certificate = e.ListItem as X509Certificate2;
			if (certificate != null)
			{
				// The false and true arguments select the subject's and the issuer's simple names;
				// the string item at index 0 is not an X509Certificate2 and keeps its own text.
				e.Value = certificate.GetNameInfo(X509NameType.SimpleName, false) + " (issued by "
					+ certificate.GetNameInfo(X509NameType.SimpleName, true) + ", valid to "
					+ certificate.NotAfter.ToString("yyyy-MM-dd") + ")";
			}
		}

		private void clear()
		{
			// The old bitmap is disposed only after the pad shows the new one, so the pad never
			// holds a disposed image.
			Bitmap old = signature_;
			signature_ = new Bitmap(pad_.ClientSize.Width, pad_.ClientSize.Height);
			using (Graphics g = Graphics.FromImage(signature_))
			{
				g.Clear(Color.White);
			}
			pad_.Image = signature_;
			if (old != null)
			{
				old.Dispose();
			}
			okButton_.Enabled = false;
		}

		private void clearButton_Click(object sender, EventArgs e)
		{
			clear();
		}

		private void pad_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts a stroke; other buttons leave drawing_ unchanged.
			if (e.Button == MouseButtons.Left)
			{
				last_ = e.Location;
				drawing_ = true;
			}
		}

		private void pad_MouseMove(object sender, MouseEventArgs e)
		{
			if (drawing_)
			{
				drawTo(e.Location);
			}
		}

		private void pad_MouseUp(object sender, MouseEventArgs e)
		{
			if (drawing_)
			{
				drawTo(e.Location);
				drawing_ = false;
			}
		}

		private void drawTo(Point p)
		{
			using (Graphics g = Graphics.FromImage(signature_))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				// A press and release without movement gives equal points, so a 3x3 dot centred on
				// the point is filled instead of a zero-length line.
				if (p == last_)
				{
					g.FillEllipse(Brushes.Black, p.X - 1, p.Y - 1, 3, 3);
				}
				else
				{
					g.DrawLine(pen_, last_, p);
				}
			}
			// Moving last_ forward makes the next mouse move continue the stroke from this point.
			last_ = p;
			pad_.Invalidate();
			okButton_.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The pen is the only field not placed in Controls; the pad and buttons are, and
				// the base class disposes those.
				pen_.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
