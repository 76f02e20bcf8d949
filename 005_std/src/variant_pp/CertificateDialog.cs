/*
 * Builds a modal form that shows an optional status picture above a two-column list of one
 * signature's details, closed by a single OK button that serves as both accept and cancel. The
 * constructor stacks controls top to bottom by carrying a running y coordinate. It then sizes the
 * client area to the wider of the list and the picture, and to the button's bottom edge.
 * Certificate rows and the three check results are added only when the signature was not drawn
 * with the mouse. Dates and tri-state values pass through two small formatting helpers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace variant_pp
{
	/// <summary>
	/// displayCertInfo's dialog: the status picture above the data of one signature.
	///   new CertificateDialog(CertificateInfoLocalManagedCopy info, Image picture)  picture may be null
	///   DialogResult ShowDialog()          OK closes it
	/// Control names: "picture" (absent without a picture), "data" (a ListView of name/value rows), "okButton".
	/// </summary>
	internal class CertificateDialog : Form
	{
		public CertificateDialog(variant_interface.CertificateInfoLocalManagedCopy info, Image picture)
		{
			Text = "Signer certificate";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;

			// y is the top of the next control, so without a picture the list starts at the
			// 12-pixel top margin.
			int y = 12;
			if (picture != null)
			{
				PictureBox pictureBox = new PictureBox();
				pictureBox.Name = "picture";
				pictureBox.Location = new Point(12, y);
				pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
				pictureBox.Image = picture;
				Controls.Add(pictureBox);
				// AutoSize has already fitted the box to the image, so Bottom leaves a 10-pixel
				// gap above the list.
				y = pictureBox.Bottom + 10;
			}

			ListView data = new ListView();
			data.Name = "data";
			data.View = View.Details;
			data.FullRowSelect = true;
			data.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			data.Location = new Point(12, y);
			data.Size = new Size(460, 260);
			data.Columns.Add("Field", 120);
			data.Columns.Add("Value", 320);
			addRow(data, "Signer", info.signer);
			addRow(data, "Mouse signature", info.isMouse ? "yes" : "no");
			if (!info.isMouse)
			{
				addRow(data, "Subject", info.subjectName);
				addRow(data, "Issuer", info.issuer);
				addRow(data, "Serial number", info.serialNumber);
				addRow(data, "Thumbprint", info.thumbprint);
				addRow(data, "Valid from", dateText(info.validFrom));
				addRow(data, "Valid to", dateText(info.validTo));
			}
			addRow(data, "Signed on", dateText(info.signTime));
			if (!info.isMouse)
			{
				addRow(data, "Valid", triText(info.valid));
				addRow(data, "Expired", triText(info.expired));
				addRow(data, "Self-signed", triText(info.selfSigned));
			}

			Button okButton = new Button();
			okButton.Name = "okButton";
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			// Right-aligns the button under the list: the list spans x 12 to 472, so the button's
			// left edge is 472 minus its width.
			okButton.Location = new Point(data.Right - okButton.Width, data.Bottom + 10);

			Controls.AddRange(new Control[] { data, okButton });
			AcceptButton = okButton;
			CancelButton = okButton;
			// With a 500-pixel-wide picture, 12 + 500 = 512 exceeds the list's 472, giving a width
			// of 524; without a picture the width is 484.
			ClientSize = new Size(Math.Max(data.Right, picture == null ? 0 : 12 + picture.Width) + 12, okButton.Bottom + 12);
		}

		private static void addRow(ListView data, string name, string value)
		{
			data.Items.Add(new ListViewItem(new string[] { name, value == null ? "" : value }));
		}

		private static string dateText(object date)
		{
			// Anything that is not a DateTime, and DateTime's default, shows as an empty cell. UTC
			// values are turned into local time; other kinds print unchanged.
			if (!(date is DateTime) || (DateTime)date == default(DateTime))
			{
				return "";
			}
			DateTime d = (DateTime)date;
			if (d.Kind == DateTimeKind.Utc)
			{
				d = d.ToLocalTime();
			}
			return d.ToString("yyyy-MM-dd HH:mm:ss");
		}

		private static string triText(variant_interface.TRI_BOOL value)
		{
			switch (value)
			{
				case variant_interface.TRI_BOOL.TRI_TRUE:
					return "yes";
				case variant_interface.TRI_BOOL.TRI_FALSE:
					return "no";
				// TRI_UNKNOWN and any value outside the enum read as "unknown".
				default:
					return "unknown";
			}
		}
	}
}
