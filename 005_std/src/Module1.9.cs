/*
 * Keeps each document's signing state and stores it as base64 XML blocks. Bindings name the fields
 * a signature covers. Signing hashes those field lines, the views and the picture with SHA-256,
 * hashes the previous signatures separately, and with a certificate adds an RSA signature over
 * both digests; verifying rebuilds the digests from the caller's data and compares them. fah must
 * run first to set state.Current, which ezz, faa and fai then read, while faf and fag set and read
 * the flags that MarkPicture turns into a tick or a cross. ezt loads the form's fields and seeds
 * form_view, against which ezu logs edits to signed fields; the rest reads registry preferences,
 * runs gcab and copies native values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using Microsoft.Win32;
using variant_interface;

// The framework's formats. Each block is the base64 of one UTF-8 XML element:
//   binding (bind(sig, ref result); read by unbind):
//     <binding template="1" previous="0"><field name="root\f1" text="&lt;Signer&gt;"/>...</binding>
//   signature block (doSigningProcess; read by verify, getCertificateInfo, displayCertInfo):
//     <signature sig="root\sig1" signer="..." time="2026-12-13T13:00:00Z" template="0" previous="0"
//       data="..." prior="..." cert="..." value="..."/>
//     data: SHA-256 of the signed data; prior: SHA-256 of the previous signatures; for a certificate
//     signature cert is the DER certificate and value the RSA/SHA-256 signature of data + prior
//     (binary values in base64). A mouse signature has no cert and no value.
//   previous-signature block (getEncExtraDataBlock; read by unbind):
//     <extra sig="root\sig1" mouse="1"><previous name="root\sig0"/>...</extra>
// The signed data is the UTF-8 text of a line "name=value" per bound field, or per field of a bound
// group (the value in invariant form; "name!" for a bound name the form lacks), a line "view:" +
// content per view when the template is signed, and "picture:" + the picture string. The previous
// signatures' digest covers a line per previous signature block when the binding signs them.
// Picture strings are the base64 of PNG images. Log lines are "who|when|what".
internal partial class Module1
{
	/// <summary>
	/// Written without indentation, so the same element always yields the same bytes and base64
	/// text; DecodeBlock reverses this.
	/// </summary>
	internal static string EncodeBlock(XElement e)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(e.ToString(SaveOptions.DisableFormatting)));
	}

	// Null when the text is not a block of that kind.
	internal static XElement DecodeBlock(string block, string kind)
	{
		try
		{
			// Bad base64 throws FormatException and bad XML throws XmlException, and both give
			// null below; the name check also rejects a well-formed block of another kind, such as
			// an "extra" block passed where "signature" is expected.
			XElement e = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(block)));
			return e.Name == kind ? e : null;
		}
		catch (FormatException)
		{
			return null;
		}
		catch (System.Xml.XmlException)
		{
			return null;
		}
	}

	internal static string Flag(bool b)
	{
		// Readers compare the attribute with "1", so any other text, or a missing attribute, reads
		// as false.
		return b ? "1" : "0";
	}

	internal static unsafe void AddLogLine(GenericDocument* doc, string what)
	{
		// Local time in invariant format, joined with the OS user name into the "who|when|what"
		// log line.
		string when = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		GetElementList(&doc->audit_log).Add(Environment.UserName + "|" + when + "|" + what);
	}

	internal static unsafe Dictionary<string, string> FieldValues(boost.tuples.TupleBase* t)
	{
		// Maps each field name to its value text; a null tuple gives an empty map.
		Dictionary<string, string> values = new Dictionary<string, string>();
		int n = t == null ? 0 : TupleCount(t);
		for (int i = 0; i < n; ++i)
		{
			byte* b = (byte*)TupleAt(t, i);
			string name = GetCppValueText((std.CppValue*)b);
			// On a repeated name only the first occurrence counts, as in ezt.
			if (!values.ContainsKey(name))
			{
				values.Add(name, FieldDataText((boost.FieldDataBase*)(b + 72)));
			}
		}
		return values;
	}

	// The fields a binding entry covers: the field of that path, the fields under it when it names
	// a group, or else the field with the same last path segment.
	internal static List<string> BoundFields(ICollection<string> names, string entry)
	{
		List<string> bound = new List<string>();
		// An exact path wins and ends the search. With names {"root\g\a", "root\g\b", "x\f1"},
		// entry "root\g" yields both group members, and entry "other\f1" finds neither, so it
		// falls back to last segment "f1" and yields "x\f1".
		if (names.Contains(entry))
		{
			bound.Add(entry);
			return bound;
		}
		foreach (string name in names)
		{
			// The appended backslash keeps entry "root\g" from also taking "root\g2\a".
			if (name.StartsWith(entry + "\\", StringComparison.Ordinal))
			{
				bound.Add(name);
			}
		}
		if (bound.Count == 0)
		{
			string last = DocumentState.LastSegment(entry);
			foreach (string name in names)
			{
				if (DocumentState.LastSegment(name) == last)
				{
					bound.Add(name);
					// Only the first name with that last segment is taken, in the collection's
					// order.
					break;
				}
			}
		}
		return bound;
	}

	internal static byte[] DataDigest(DocumentState.Binding binding, Dictionary<string, string> values, bool withViews, List<string> views, string picture)
	{
		StringBuilder b = new StringBuilder();
		// Fields is a flat name/text list, so only the even indexes are entries. Lines follow the
		// binding's order and then the names' order, which signer and verifier must share.
		// Example: binding ["root\f1", "<Signer>"], value "A", no views, picture "P" gives
		// "root\f1=A\npicture:P".
		for (int i = 0; i < binding.Fields.Count; i += 2)
		{
			List<string> bound = BoundFields(values.Keys, binding.Fields[i]);
			if (bound.Count == 0)
			{
				// The "name!" line makes a bound field's removal change the digest instead of
				// vanishing silently.
				b.Append(binding.Fields[i]).Append("!\n");
			}
			foreach (string name in bound)
			{
				b.Append(name).Append('=').Append(values[name]).Append('\n');
			}
		}
		if (withViews)
		{
			foreach (string view in views)
			{
				b.Append("view:").Append(view).Append('\n');
			}
		}
		b.Append("picture:").Append(picture);
		return Digest(b.ToString());
	}

	internal static byte[] PriorDigest(bool withPrevious, List<string> previous)
	{
		StringBuilder b = new StringBuilder();
		// Without withPrevious this is the digest of empty text, so a prior value exists for every
		// block.
		if (withPrevious)
		{
			foreach (string p in previous)
			{
				b.Append(p).Append('\n');
			}
		}
		return Digest(b.ToString());
	}

	internal static byte[] Digest(string text)
	{
		using (SHA256 sha = SHA256.Create())
		{
			return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
		}
	}

	internal static byte[] Concat(byte[] a, byte[] b)
	{
		// Data comes first, then prior; signing and verifying both build the signed bytes in this
		// order.
		byte[] r = new byte[a.Length + b.Length];
		Buffer.BlockCopy(a, 0, r, 0, a.Length);
		Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
		return r;
	}

	internal static byte[] FromBase64(string s)
	{
		try
		{
			// Null is read as empty text and gives an empty array; only malformed text gives null.
			return Convert.FromBase64String(s ?? "");
		}
		catch (FormatException)
		{
			return null;
		}
	}

	internal static byte[] ToPng(Bitmap bmp)
	{
		using (MemoryStream ms = new MemoryStream())
		{
			bmp.Save(ms, ImageFormat.Png);
			return ms.ToArray();
		}
	}

	internal static Bitmap FromPng(byte[] png)
	{
		if (png == null || png.Length == 0)
		{
			return null;
		}
		try
		{
			// The Bitmap copy stays valid after the stream is disposed; the caller owns it.
			// Non-image bytes make Image.FromStream throw ArgumentException, which gives null.
			using (MemoryStream ms = new MemoryStream(png))
			using (Image img = Image.FromStream(ms))
			{
				return new Bitmap(img);
			}
		}
		catch (ArgumentException)
		{
			return null;
		}
	}

	// The drawing scaled to width x height on white; without a drawing, a line under the space.
	internal static byte[] DrawPicture(Bitmap drawing, int width, int height)
	{
		// A non-positive size falls back to the drawing's own size, or 315 x 56 without a drawing.
		if (width <= 0 || height <= 0)
		{
			width = drawing == null ? 315 : drawing.Width;
			height = drawing == null ? 56 : drawing.Height;
		}
		using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
		{
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				if (drawing != null)
				{
					g.DrawImage(drawing, 0, 0, width, height);
				}
				else
				{
					// For 315 x 56 this runs from (31, 42) to (283, 42), three quarters down.
					g.DrawLine(Pens.Black, width / 10, height * 3 / 4, width * 9 / 10, height * 3 / 4);
				}
			}
			return ToPng(bmp);
		}
	}

	// Draws the status mark on the signature picture: a green tick for a valid signature, a red
	// cross for an invalid one, nothing for an unsigned one.
	internal static byte[] MarkPicture(byte[] png, int status)
	{
		Bitmap source = FromPng(png);
		// A missing or unreadable source gives a blank 150 x 50 canvas, which still receives the
		// mark.
		using (Bitmap bmp = new Bitmap(source == null ? 150 : source.Width, source == null ? 50 : source.Height, PixelFormat.Format32bppArgb))
		{
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				if (source != null)
				{
					g.DrawImage(source, 0, 0, bmp.Width, bmp.Height);
					// Disposed once copied, since FromPng handed over ownership.
					source.Dispose();
				}
				g.SmoothingMode = SmoothingMode.AntiAlias;
				// The mark's side is half the smaller dimension, at least 8, 2 pixels in from the
				// bottom-right. For 150 x 50: s = 25, x = 123, y = 23, pen width 4.
				int s = Math.Max(8, Math.Min(bmp.Width, bmp.Height) / 2);
				int x = bmp.Width - s - 2;
				int y = bmp.Height - s - 2;
				if (status == (int)DocStatus.NCERT_SIGNED_VALID || status == (int)DocStatus.CCERT_SIGNED_VALID)
				{
					using (Pen pen = new Pen(Color.Green, Math.Max(2, s / 6)))
					{
						g.DrawLines(pen, new Point[] { new Point(x, y + s / 2), new Point(x + s / 3, y + s), new Point(x + s, y) });
					}
				}
				else if (status == (int)DocStatus.SIGNED_INVALID)
				{
					using (Pen pen = new Pen(Color.Red, Math.Max(2, s / 6)))
					{
						g.DrawLine(pen, x, y, x + s, y + s);
						g.DrawLine(pen, x, y + s, x + s, y);
					}
				}
			}
			return ToPng(bmp);
		}
	}

	internal static void FillBytes(IList<byte> target, byte[] bytes)
	{
		// Replaces the target's contents rather than appending; a null target is left alone.
		if (target != null)
		{
			target.Clear();
			foreach (byte b in bytes)
			{
				target.Add(b);
			}
		}
	}

	internal static List<string> PreviousSignatures(DocumentState state, string name)
	{
		List<string> previous = new List<string>();
		// SignatureFields is in form order, so these are the signatures that come before name. If
		// name is absent, every signature field is returned.
		foreach (string s in state.SignatureFields)
		{
			if (s == name)
			{
				break;
			}
			previous.Add(s);
		}
		return previous;
	}

	internal static bool IsSignedField(DocumentState state, string field)
	{
		foreach (KeyValuePair<string, DocumentState.Binding> kv in state.Bindings)
		{
			DocumentState.Signature s;
			// Only bindings whose signature is currently signed protect fields.
			if (!state.Signatures.TryGetValue(kv.Key, out s) || !s.Signed)
			{
				continue;
			}
			for (int i = 0; i < kv.Value.Fields.Count; i += 2)
			{
				if (BoundFields(state.Fields, kv.Value.Fields[i]).Contains(field))
				{
					return true;
				}
			}
		}
		return false;
	}

	// Unix, where the Windows paths of the callers arrive, takes them with forward slashes.
	internal static string LocalPath(string path)
	{
		return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
	}

	// "Signing/AllowUndo" names the value AllowUndo of the key Signing; a name ending in "/" names
	// the key itself (valueName ""). Null when the key does not exist and write is false.
	internal static RegistryKey OpenPrefKey(string name, bool write, out string valueName)
	{
		string[] parts = (name ?? "").Split('/');
		// "Signing/AllowUndo" gives the base key plus "\Signing" and value "AllowUndo". Empty
		// segments are skipped, so "a//b" opens base\a with value "b"; a null name opens the base
		// key with valueName "".
		valueName = parts[parts.Length - 1];
		string path = "Software\\Ralnevio\\BraviTro";
		for (int i = 0; i < parts.Length - 1; ++i)
		{
			if (parts[i].Length > 0)
			{
				path += "\\" + parts[i];
			}
		}
		// Writing creates missing keys; reading returns null for them.
		return write ? Registry.CurrentUser.CreateSubKey(path) : Registry.CurrentUser.OpenSubKey(path);
	}

	internal static unsafe void ezt(GenericDocument* a, boost.tuples.TupleBase* b)
	{
		// Rebuilds the field list, types and signature fields from the form's tuples. It clears
		// them first, so fields no longer on the form disappear.
		DocumentState state = GetDocumentState(a);
		Dictionary<string, string> values = new Dictionary<string, string>();
		state.Fields.Clear();
		state.Types.Clear();
		state.SignatureFields.Clear();
		int n = b == null ? 0 : TupleCount(b);
		for (int i = 0; i < n; ++i)
		{
			byte* t = (byte*)TupleAt(b, i);
			string name = GetCppValueText((std.CppValue*)t);
			// A repeating field keeps its first occurrence.
			if (state.Types.ContainsKey(name))
			{
				continue;
			}
			state.Fields.Add(name);
			// The stored type is what fao returns for the field.
			state.Types.Add(name, *(int*)(t + 112));
			values.Add(name, FieldDataText((boost.FieldDataBase*)(t + 72)));
			// Fields marked FROM_ID become signature fields in tuple order, the order
			// PreviousSignatures relies on.
			if (*(int*)(t + 32) == (int)FieldInfoEnum.FROM_ID)
			{
				state.SignatureFields.Add(name);
			}
		}
		SetMap((stdext.MapNodeBase*)&a->form_view, values);
		// form_view and xobj_map get separate dictionaries, so later edits to one leave the other
		// alone; last_modified is set to UTC Unix seconds.
		SetMap((stdext.MapNodeBase*)&a->audit_data.xobj_map, new Dictionary<string, string>(values));
		a->last_modified = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	// Audits one field against the last value seen: 1 when it differs (the change is logged),
	// SAME_VALUE when not, 0 when the field is not signed.
	internal static unsafe int ezu(GenericDocument* a, boost.tuples.TupleBase* b)
	{
		DocumentState state = GetDocumentState(a);
		string name = state.FindField(GetCppValueText((std.CppValue*)b));
		string logged = state.Logged;
		// Cleared on every call, so the repeat below can only happen on the very next call.
		state.Logged = null;
		// With no signed signature in the document, nothing is audited and 0 is returned before
		// the value is read.
		if (!fam(a) || name == null || !IsSignedField(state, name))
		{
			return 0;
		}
		string value = FieldDataText((boost.FieldDataBase*)((byte*)b + 72));
		Dictionary<string, string> current = GetMap((stdext.MapNodeBase*)&a->form_view);
		string last;
		current.TryGetValue(name, out last);
		if (value != last)
		{
			AddLogLine(a, "changed " + name + ": '" + last + "' -> '" + value + "'");
			// The new value becomes the baseline. With last "A" and value "B", this logs "changed
			// f: 'A' -> 'B'" and returns 1; a second call with "B" returns 1 and a third returns
			// SAME_VALUE.
			current[name] = value;
			state.Logged = name;
			return 1;
		}
		// The call right after the one that logged a change reports it once more, so the caller's
		// second audit of the same edit shows the line, and later audits do not repeat it.
		return logged == name ? 1 : (int)IERRORS.SAME_VALUE;
	}

	internal static unsafe void ezw(GenericDocument* a)
	{
		// Releases the document's maps, its log and its state slot, and resets last_modified.
		SetMap((stdext.MapNodeBase*)&a->form_view, null);
		SetMap((stdext.MapNodeBase*)&a->audit_data.xobj_map, null);
		ClearElementBlock(&a->audit_log);
		SetSlot(&a->state, null);
		a->last_modified = 0;
	}

	internal static unsafe int ezz(GenericDocument* a, std.FieldList* b, std.ElementBlock* c, std.ElementBlock* d, std.CppValue* e, std.CppValue* f, std.CppValue* g, std.CppValue* h, PictureRepresentation* i, PictureRepresentation* j)
	{
		DocumentState state = GetDocumentState(a);
		DocumentState.Binding binding;
		// fah must have named a bound signature first.
		if (state.Current == null || !state.Bindings.TryGetValue(state.Current, out binding))
		{
			return (int)IERRORS.NOT_BOUND;
		}
		Dictionary<string, string> values = FieldValues(GetTuples(b));
		PictureHolder holder = GetPicture(i);
		PictureHolder dlgHolder = GetPicture(j);
		// Both pictures come from the same pending drawing, at the sizes held by the two picture
		// holders.
		byte[] png = DrawPicture(state.Drawing, holder.X, holder.Y);
		byte[] dlgPng = DrawPicture(state.Drawing, dlgHolder.X, dlgHolder.Y);
		string picture = Convert.ToBase64String(png);
		// The picture's base64 text is one of the digested lines, so changing the stored picture
		// breaks the signature.
		byte[] data = DataDigest(binding, values, binding.TemplateSigned, GetElementList(c), picture);
		byte[] prior = PriorDigest(binding.PreviousSigned, GetElementList(d));
		X509Certificate2 cert = state.Certificate;
		XElement block = new XElement("signature",
			new XAttribute("sig", state.Current),
			new XAttribute("signer", state.Signer ?? Environment.UserName),
			new XAttribute("time", (state.Signer == null ? DateTime.Now : state.SignTime).ToUniversalTime().ToString("o", CultureInfo.InvariantCulture)),
			new XAttribute("template", Flag(binding.TemplateSigned)),
			new XAttribute("previous", Flag(binding.PreviousSigned)),
			new XAttribute("data", Convert.ToBase64String(data)),
			new XAttribute("prior", Convert.ToBase64String(prior)));
		if (cert != null)
		{
			RSA key = cert.HasPrivateKey ? cert.GetRSAPrivateKey() : null;
			// A certificate without an RSA private key fails here, before any output or state has
			// changed.
			if (key == null)
			{
				return (int)IERRORS.CERT_INVALID;
			}
			block.Add(new XAttribute("cert", Convert.ToBase64String(cert.RawData)));
			block.Add(new XAttribute("value", Convert.ToBase64String(key.SignData(Concat(data, prior), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))));
		}
		// Signed values become the baseline in both maps, so ezu compares later edits with what
		// was signed.
		foreach (string name in state.Fields)
		{
			string v;
			if (values.TryGetValue(name, out v))
			{
				GetMap((stdext.MapNodeBase*)&a->form_view)[name] = v;
				GetMap((stdext.MapNodeBase*)&a->audit_data.xobj_map)[name] = v;
			}
		}
		SetCppValueText(e, EncodeBlock(block));
		SetCppValueText(f, cert == null ? "" : cert.Thumbprint);
		SetCppValueText(g, picture);
		SetCppValueText(h, Convert.ToBase64String(dlgPng));
		FillBytes(holder.pict, png);
		FillBytes(dlgHolder.pict, dlgPng);
		// Only the mouse and invalid flags change here; Signed itself is set through faf.
		DocumentState.Signature s = state.GetSignature(state.Current);
		s.Mouse = cert == null;
		s.Invalid = false;
		// The pending drawing, certificate and signer are used once; the next signing needs new
		// ones.
		state.Drawing = null;
		state.Certificate = null;
		state.Signer = null;
		return (int)IERRORS.ALL_OK;
	}

	internal static unsafe int faa(GenericDocument* a, std.CppValue* b, std.FieldList* c, std.ElementBlock* d, std.ElementBlock* e, std.CppValue* f)
	{
		DocumentState state = GetDocumentState(a);
		XElement block = DecodeBlock(GetCppValueText(b), "signature");
		if (block == null)
		{
			return (int)IERRORS.BAD_BLOCK;
		}
		DocumentState.Binding binding;
		if (state.Current == null || !state.Bindings.TryGetValue(state.Current, out binding))
		{
			return (int)IERRORS.NOT_BOUND;
		}
		// Template and previous flags come from the stored block rather than the binding, and the
		// picture text comes from f.
		byte[] data = DataDigest(binding, FieldValues(GetTuples(c)), (string)block.Attribute("template") == "1", GetElementList(d), GetCppValueText(f));
		byte[] prior = PriorDigest((string)block.Attribute("previous") == "1", GetElementList(e));
		string cert = (string)block.Attribute("cert");
		int ret;
		// Checked in order: a block for another signature or changed previous signatures gives
		// SIGS_NOT_SYNC, then changed data gives DATA_CHANGED, then a bad certificate signature
		// gives CERT_INVALID.
		if ((string)block.Attribute("sig") != state.Current || (string)block.Attribute("prior") != Convert.ToBase64String(prior))
		{
			ret = (int)IERRORS.SIGS_NOT_SYNC;
		}
		else if ((string)block.Attribute("data") != Convert.ToBase64String(data))
		{
			ret = (int)IERRORS.DATA_CHANGED;
		}
		else if (cert != null && !VerifyCertificateSignature(cert, (string)block.Attribute("value"), Concat(data, prior)))
		{
			ret = (int)IERRORS.CERT_INVALID;
		}
		else
		{
			ret = (int)IERRORS.ALL_OK;
		}
		DocumentState.Signature s = state.GetSignature(state.Current);
		s.Mouse = cert == null;
		// Any failure marks the signature invalid without touching its Signed flag.
		s.Invalid = ret != (int)IERRORS.ALL_OK;
		return ret;
	}

	internal static bool VerifyCertificateSignature(string cert, string value, byte[] signed)
	{
		byte[] raw = FromBase64(cert);
		byte[] signature = FromBase64(value);
		// Malformed base64, a certificate without an RSA key, or a cryptographic error all read as
		// not verified.
		if (raw == null || signature == null)
		{
			return false;
		}
		try
		{
			using (RSA key = new X509Certificate2(raw).GetRSAPublicKey())
			{
				return key != null && key.VerifyData(signed, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			}
		}
		catch (CryptographicException)
		{
			return false;
		}
	}

	internal static unsafe int fab(GenericDocument* a, std.CppValue* b, int* c, std.CppValue* d, std.ByteBuffer* e)
	{
		// The status always goes to *c; negative results are errors and are returned without a
		// picture.
		int status = fag(a, b);
		*c = status;
		if (status < 0)
		{
			return status;
		}
		// A malformed picture string gives null bytes, so the mark lands on a blank 150 x 50
		// canvas.
		FillBytes(GetByteList(e), MarkPicture(FromBase64(GetCppValueText(d)), status));
		return (int)IERRORS.ALL_OK;
	}

	internal static unsafe int fac(GenericDocument* a, std.CppValue* b, std.ByteBuffer* c, std.ByteBuffer* d)
	{
		int status = fag(a, b);
		if (status < 0)
		{
			return status;
		}
		// Same as fab, but the picture is taken from byte buffer c, and the status is only
		// returned.
		FillBytes(GetByteList(d), MarkPicture(GetByteList(c).ToArray(), status));
		return (int)IERRORS.ALL_OK;
	}

	// sign: the signature counts as signed and valid (flag = isRevalidating only changes the log
	// word). Unsign: flag = isInvalid keeps it signed but invalid; otherwise it is unsigned.
	internal static unsafe void faf(GenericDocument* a, bool b, std.CppValue* c, bool d, bool e)
	{
		string name = GetCppValueText(c);
		DocumentState.Signature s = GetDocumentState(a).GetSignature(name);
		string what;
		if (b)
		{
			s.Signed = true;
			s.Invalid = false;
			what = d ? "revalidated " : "signed ";
		}
		else if (d)
		{
			s.Invalid = true;
			what = "invalidated ";
		}
		else
		{
			s.Signed = false;
			s.Invalid = false;
			what = "unsigned ";
		}
		// The log line is written only when e is set.
		if (e)
		{
			AddLogLine(a, what + name);
		}
	}

	internal static unsafe int fag(GenericDocument* a, std.CppValue* b)
	{
		DocumentState state = GetDocumentState(a);
		string name = GetCppValueText(b);
		DocumentState.Signature s;
		bool known = state.Signatures.TryGetValue(name, out s);
		if (!known && !state.IsKnown(name))
		{
			return (int)IERRORS.UNKNOWN_SIGNATURE;
		}
		// An entry that is not signed reports DOC_NOT_SIGNED whatever its Invalid flag says.
		if (!known || !s.Signed)
		{
			return (int)DocStatus.DOC_NOT_SIGNED;
		}
		if (s.Invalid)
		{
			return (int)DocStatus.SIGNED_INVALID;
		}
		return s.Mouse ? (int)DocStatus.NCERT_SIGNED_VALID : (int)DocStatus.CCERT_SIGNED_VALID;
	}

	// Names the signature that the following doSigningProcess / verify / getEncExtraDataBlock use.
	internal static unsafe int fah(GenericDocument* a, bool b, std.CppValue* c, bool* d, bool* e, std.ElementBlock* f)
	{
		DocumentState state = GetDocumentState(a);
		string name = GetCppValueText(c);
		if (!state.IsKnown(name))
		{
			return (int)IERRORS.UNKNOWN_SIGNATURE;
		}
		DocumentState.Binding binding;
		if (!state.Bindings.TryGetValue(name, out binding))
		{
			return (int)IERRORS.NOT_BOUND;
		}
		state.Current = name;
		*d = binding.TemplateSigned;
		*e = binding.PreviousSigned;
		DocumentState.Signature s = state.GetSignature(name);
		// The previous list is cached on the first call, or restored by fak, and b forces it to be
		// recomputed from the current signature fields.
		if (b || s.Previous == null)
		{
			s.Previous = PreviousSignatures(state, name);
		}
		// Appended to f, not replacing what the caller already has.
		GetElementList(f).AddRange(s.Previous);
		return (int)IERRORS.ALL_OK;
	}

	internal static unsafe int fai(GenericDocument* a, std.CppValue* b)
	{
		DocumentState state = GetDocumentState(a);
		if (state.Current == null)
		{
			return (int)IERRORS.NOT_BOUND;
		}
		DocumentState.Signature s = state.GetSignature(state.Current);
		XElement extra = new XElement("extra", new XAttribute("sig", state.Current), new XAttribute("mouse", Flag(s.Mouse)));
		// Without a cached list, the list is computed for this block but not stored.
		foreach (string p in s.Previous ?? PreviousSignatures(state, state.Current))
		{
			extra.Add(new XElement("previous", new XAttribute("name", p)));
		}
		SetCppValueText(b, EncodeBlock(extra));
		return (int)IERRORS.ALL_OK;
	}

	internal static unsafe int faj(GenericDocument* a, std.CppValue* b, std.CppValue* c)
	{
		DocumentState.Binding binding;
		if (!GetDocumentState(a).Bindings.TryGetValue(GetCppValueText(b), out binding))
		{
			return (int)IERRORS.NOT_BOUND;
		}
		XElement e = new XElement("binding", new XAttribute("template", Flag(binding.TemplateSigned)), new XAttribute("previous", Flag(binding.PreviousSigned)));
		for (int i = 0; i < binding.Fields.Count; i += 2)
		{
			// A trailing name without a text entry gets empty text.
			e.Add(new XElement("field", new XAttribute("name", binding.Fields[i]), new XAttribute("text", i + 1 < binding.Fields.Count ? binding.Fields[i + 1] ?? "" : "")));
		}
		SetCppValueText(c, EncodeBlock(e));
		return (int)IERRORS.ALL_OK;
	}

	internal static unsafe void faj(GenericDocument* a, std.CppValue* b, std.ElementBlock* c, bool d, bool e)
	{
		DocumentState.Binding binding = new DocumentState.Binding();
		foreach (string item in GetElementList(c))
		{
			// c is the flat name, text, name, text list; any earlier binding under that name is
			// replaced.
			binding.Fields.Add(item ?? "");
		}
		binding.TemplateSigned = d;
		binding.PreviousSigned = e;
		GetDocumentState(a).Bindings[GetCppValueText(b)] = binding;
	}

	internal static unsafe int fak(GenericDocument* a, std.CppValue* b, std.CppValue* c, std.CppValue* d, std.CppValue* e, std.ByteBuffer* f, std.CppValue* g, std.ByteBuffer* h)
	{
		DocumentState state = GetDocumentState(a);
		string name = GetCppValueText(b);
		XElement e1 = DecodeBlock(GetCppValueText(c), "binding");
		string extraText = GetCppValueText(d);
		XElement extra = extraText.Length == 0 ? null : DecodeBlock(extraText, "extra");
		byte[] pict = FromBase64(GetCppValueText(e));
		byte[] dlgPict = FromBase64(GetCppValueText(g));
		// Every input is checked before state changes, so a bad block leaves the state as it was.
		// Empty extra text is allowed, and so are empty pictures, since FromBase64("") gives an
		// empty array.
		if (e1 == null || (extraText.Length != 0 && extra == null) || pict == null || dlgPict == null)
		{
			return (int)IERRORS.BAD_BLOCK;
		}
		DocumentState.Binding binding = new DocumentState.Binding();
		binding.TemplateSigned = (string)e1.Attribute("template") == "1";
		binding.PreviousSigned = (string)e1.Attribute("previous") == "1";
		foreach (XElement field in e1.Elements("field"))
		{
			binding.Fields.Add((string)field.Attribute("name") ?? "");
			binding.Fields.Add((string)field.Attribute("text") ?? "");
		}
		state.Bindings[name] = binding;
		if (extra != null)
		{
			DocumentState.Signature s = state.GetSignature(name);
			s.Mouse = (string)extra.Attribute("mouse") == "1";
			// Restores the cached previous list, so fah reuses it unless b forces a recompute.
			s.Previous = new List<string>();
			foreach (XElement p in extra.Elements("previous"))
			{
				s.Previous.Add((string)p.Attribute("name") ?? "");
			}
		}
		FillBytes(GetByteList(f), pict);
		FillBytes(GetByteList(h), dlgPict);
		return (int)IERRORS.ALL_OK;
	}

	internal static unsafe bool fal(GenericDocument* a, std.CppValue* b, std.ElementBlock* c, bool* d, bool* e)
	{
		DocumentState.Binding binding;
		if (!GetDocumentState(a).Bindings.TryGetValue(GetCppValueText(b), out binding))
		{
			return false;
		}
		// Hands back the flat name/text list and the two flags; false when the name has no
		// binding.
		GetElementList(c).AddRange(binding.Fields);
		*d = binding.TemplateSigned;
		*e = binding.PreviousSigned;
		return true;
	}

	internal static unsafe bool fam(GenericDocument* a)
	{
		// True as soon as any signature is signed.
		foreach (DocumentState.Signature s in GetDocumentState(a).Signatures.Values)
		{
			if (s.Signed)
			{
				return true;
			}
		}
		return false;
	}

	internal static unsafe int fao(GenericDocument* a, std.CppValue* b)
	{
		DocumentState state = GetDocumentState(a);
		string name = state.FindField(GetCppValueText(b));
		// FindField resolves the name given; an unknown one gives UNALLOWED_TYPE.
		return name == null ? (int)FieldType.UNALLOWED_TYPE : state.Types[name];
	}

	internal static unsafe void fap(GenericDocument* a, int b)
	{
		string what;
		// Event codes 1, 2 and 3 are logged as print, save and preview; other codes as "event N".
		switch (b)
		{
			case 1:
				what = "print";
				break;
			case 2:
				what = "save";
				break;
			case 3:
				what = "preview";
				break;
			default:
				what = "event " + b.ToString(CultureInfo.InvariantCulture);
				break;
		}
		AddLogLine(a, what);
	}

	internal static unsafe void faq(GenericDocument* a, std.ElementBlock* b)
	{
		// Appends the signature field names in form order.
		GetElementList(b).AddRange(GetDocumentState(a).SignatureFields);
	}

	// Writes the cabinet path\file (file may be a full path) of the listed files of the folder path
	// with gcab; the result is gcab's exit code, or FILE_ERROR when it cannot run.
	internal static unsafe int fbs(std.CppValue* a, std.CppValue* b, std.ElementBlock* c)
	{
		string folder = LocalPath(GetCppValueText(b));
		// Path.Combine returns the second path when it is rooted, which is how file can be a full
		// path.
		string cab = Path.Combine(folder, LocalPath(GetCppValueText(a)));
		StringBuilder args = new StringBuilder("-c \"" + Path.GetFullPath(cab) + "\"");
		foreach (string file in GetElementList(c))
		{
			// A single missing file stops the run before gcab starts.
			if (!File.Exists(Path.Combine(folder, LocalPath(file))))
			{
				return (int)IERRORS.FILE_ERROR;
			}
			args.Append(" \"").Append(LocalPath(file)).Append('"');
		}
		ProcessStartInfo start = new ProcessStartInfo("gcab", args.ToString());
		// An empty folder runs gcab in the current directory.
		start.WorkingDirectory = folder.Length == 0 ? "." : folder;
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		start.RedirectStandardError = true;
		try
		{
			using (Process p = Process.Start(start))
			{
				// Output is read and discarded; only the exit code is returned.
				p.StandardOutput.ReadToEnd();
				p.StandardError.ReadToEnd();
				p.WaitForExit();
				return p.ExitCode;
			}
		}
		catch (System.ComponentModel.Win32Exception)
		{
			return (int)IERRORS.FILE_ERROR;
		}
	}

	internal static unsafe void fcx(FrameworkConnector* a)
	{
		// Writes the clipboard document's fields, signature statuses and bindings, and log lines
		// to the trace output.
		GenericDocument* doc = &a->clipboard;
		DocumentState state = GetDocumentState(doc);
		Dictionary<string, string> values = GetMap((stdext.MapNodeBase*)&doc->form_view);
		foreach (string name in state.Fields)
		{
			string v;
			values.TryGetValue(name, out v);
			Trace.WriteLine("field " + name + " (" + state.Types[name] + ") = " + v);
		}
		foreach (string sig in state.SignatureFields)
		{
			DocumentState.Binding binding;
			state.Bindings.TryGetValue(sig, out binding);
			// A temporary native value for fag, deleted right after use.
			std.CppValue* name = NewCppValue(sig);
			Trace.WriteLine("signature " + sig + " status " + fag(doc, name) + (binding == null ? " not bound" : " bound to " + string.Join(", ", binding.Fields.ToArray())));
			DeleteNative(name);
		}
		foreach (string line in GetElementList(&doc->audit_log))
		{
			Trace.WriteLine("log " + line);
		}
	}

	internal static unsafe void fiy(stdext.MapNodeBase* a, stdext.MapNodeBase* b)
	{
		// Gives a its own copy of b's map, not a shared dictionary.
		SetMap(a, new Dictionary<string, string>(GetMap(b)));
	}

	// The last element, kept in the CppValue at +8 of the block.
	internal static unsafe std.CppValue* cyz(std.ElementBlock* a)
	{
		std.CppValue** cache = (std.CppValue**)((byte*)a + 8);
		// Allocated on the first call and reused; each call overwrites its text with the current
		// last element, or "" when the list is empty.
		if (*cache == null)
		{
			*cache = NewCppValue("");
		}
		List<string> list = GetElementList(a);
		SetCppValueText(*cache, list.Count == 0 ? "" : list[list.Count - 1]);
		return *cache;
	}

	internal static unsafe void AssignObject(std.CppValue* a, std.CppValue* b)
	{
		SetCppValueText(a, GetCppValueText(b));
	}

	internal static unsafe void gyu(std.CppValue* a)
	{
		// Starts a with empty text.
		InitCppValueText(a, "");
	}

	internal static unsafe void gyu(std.CppValue* a, std.CppValue* b)
	{
		SetCppValueText(a, GetCppValueText(b));
	}

	internal static unsafe void gyv(std.CppValue* a)
	{
		// Clears the value's slot.
		SetSlot(a, null);
	}

	internal static unsafe void gyz(std.CopyHolder* a, std.CopyHolder* b)
	{
		*a = *b;
	}

	// A MovableValue has the string layout of a CppValue.
	internal static unsafe void gza(std.MovableValue* a, std.MovableValue* b)
	{
		SetCppValueText((std.CppValue*)a, GetCppValueText((std.CppValue*)b));
	}

	internal static unsafe void gzb(std.MovableValue* a)
	{
		// Clears the value's slot, as gyv does for a CppValue.
		SetSlot(a, null);
	}

	internal static unsafe void gzc(std.CopyRecord* a, std.CopyRecord* b)
	{
		*a = *b;
	}

	// Writes the preference a (setPref).
	internal static unsafe int SetStringValue(std.CppValue* a, std.CppValue* b)
	{
		string valueName;
		// Opened for writing, so missing keys are created; the value is stored as a string, and a
		// name ending in "/" sets the key's default value.
		using (RegistryKey key = OpenPrefKey(GetCppValueText(a), true, out valueName))
		{
			key.SetValue(valueName, GetCppValueText(b));
		}
		return (int)IERRORS.ALL_OK;
	}

	// Reads the value names of the key a, or the one value a names, into b.
	internal static unsafe int SetSequenceValue(std.CppValue* a, std.ElementBlock* b)
	{
		string valueName;
		using (RegistryKey key = OpenPrefKey(GetCppValueText(a), false, out valueName))
		{
			if (key == null)
			{
				return (int)IERRORS.PREF_NOT_FOUND;
			}
			if (valueName.Length == 0)
			{
				// A name ending in "/" lists the key's value names; otherwise the one value is
				// returned as text.
				GetElementList(b).AddRange(key.GetValueNames());
				return (int)IERRORS.ALL_OK;
			}
			object v = key.GetValue(valueName);
			if (v == null)
			{
				return (int)IERRORS.PREF_NOT_FOUND;
			}
			GetElementList(b).Add(v.ToString());
			return (int)IERRORS.ALL_OK;
		}
	}

	// Reads the name / value pairs of the key a into b.
	internal static unsafe int SetTableValue(std.CppValue* a, std.VectorAbu* b)
	{
		string valueName;
		using (RegistryKey key = OpenPrefKey(GetCppValueText(a), false, out valueName))
		{
			if (key == null)
			{
				return (int)IERRORS.PREF_NOT_FOUND;
			}
			List<KeyValuePair<string, string>> list = GetPairList(b);
			// With an empty valueName every pair is read; otherwise only the named one. A missing
			// named value still returns ALL_OK with no pair, and a null value is read as "".
			foreach (string n in key.GetValueNames())
			{
				if (valueName.Length == 0 || n == valueName)
				{
					list.Add(new KeyValuePair<string, string>(n, (key.GetValue(n) ?? "").ToString()));
				}
			}
			return (int)IERRORS.ALL_OK;
		}
	}
}
