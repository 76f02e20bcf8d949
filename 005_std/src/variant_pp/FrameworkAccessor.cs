/*
 * Wraps one natively allocated FrameworkConnector behind the accessor interface. Most methods
 * follow the same pattern. They turn managed arguments into native values with Module1.New*, call
 * one Module1 routine on fc_, copy outputs back (usually only when it returns IERRORS.ALL_OK), and
 * free every native value in a finally block. The shared state is fc_->clipboard, whose
 * DocumentState slot is set in the constructor. startSigningProcess writes the drawing,
 * certificate and signer there, and dumpAuditLog and getFields read it. Dispose frees the
 * connector; release only clears its document.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using variant_interface;

namespace variant_pp
{
	partial class FrameworkAccessor : variant_interface.IFrameworkAccessor, System.IDisposable
	{
		/// <summary>
		/// Allocated in the constructor, and cleared and nulled by Dispose. Every other method
		/// dereferences it directly, so those methods assume the accessor has not been disposed.
		/// </summary>
		private unsafe FrameworkConnector* fc_;
		/// <summary>
		/// Redraw callbacks, kept free of duplicates by addCbk and invoked in insertion order by
		/// fireCbks.
		/// </summary>
		private readonly List<variant_interface.REDRAW_CBK> cbks_;
		/// <summary>
		/// Static, so one delegate is shared by every FrameworkAccessor instance.
		/// </summary>
		public static variant_interface.PRINT_DELEGATE printDelegate = null;
		// Progress of a running compression (Module1.RaiseProgressChanged); none when null.
		public static variant_interface.PRINT_DELEGATE pd_ = null;
		
		/// <summary>
		/// Allocates a native block of sizeof(FrameworkConnector) bytes. It then stores a fresh
		/// DocumentState in the clipboard's state slot, which later GetDocumentState calls read
		/// back.
		/// </summary>
		public unsafe FrameworkAccessor(string uri)
		{
			cbks_ = new List<variant_interface.REDRAW_CBK>();
			fc_ = (FrameworkConnector*)Module1.AllocNative(sizeof(FrameworkConnector));
			Module1.SetSlot(&fc_->clipboard.state, new DocumentState());
		}
		
		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization. It makes
		/// sure the native block is still freed.
		/// </summary>
		~FrameworkAccessor()
		{
			Dispose(false);
		}
		
		/// <summary>
		/// The null check makes a second call do nothing. The document is cleared before the memory
		/// holding it is freed. The disposing flag does not change what happens.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if (fc_ != null)
			{
				Module1.ClearConnectorDocument(fc_);
				Module1.FreeNative(fc_);
				fc_ = null;
			}
		}
		
		public virtual unsafe void makeDocumentCopy()
		{
			GenericDocument* data = &fc_->clipboard;
			stdext.DocumentMap* map = &data->audit_data.xobj_map;
			// fiy runs only when the map's address differs from the document's own address.
			if (map != (stdext.DocumentMap*)data)
				Module1.fiy((stdext.MapNodeBase*)map, (stdext.MapNodeBase*)data);
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool isDocumentSigned()
		{
			return Module1.fam(&fc_->clipboard);
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool isValid(uint expectedFieldsSize)
		{
			GenericDocument* data = &fc_->clipboard;
			bool result;
			// The uint cast means only a zero value fails here. For example, -1 becomes
			// 4294967295, which is not below 1, so it passes.
			if ((uint)data->last_modified < 1u)
			{
				result = false;
			}
			else if (expectedFieldsSize != 0U && data->form_view.size != (int)expectedFieldsSize)
			{
				result = false;
			}
			else
				result = true;
			return result;
		}
		
		public virtual unsafe void dumpData()
		{
			Module1.fcx(fc_);
		}
		
		public virtual unsafe void addPrintSaveToLog(int source)
		{
			Module1.fap(&fc_->clipboard, source);
		}
		
		public virtual void addCbk(variant_interface.REDRAW_CBK cbk)
		{
			// Contains uses delegate equality, so registering the same target and method twice
			// keeps one entry.
			if (!cbks_.Contains(cbk))
			{
				cbks_.Add(cbk);
			}
		}
		
		public virtual void fireCbks()
		{
			int i = 0;
			if (0 < cbks_.Count)
			{
				// Count is re-read after each call, so a callback that adds another callback
				// during firing also gets that new one invoked in the same pass.
				do
				{
					cbks_[i].Invoke();
					++i;
				}
				while (i < cbks_.Count);
			}
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool createGenericDocument(IList<FieldInfo> v)
		{
			boost.tuples.TupleBase* t = Module1.NewTuples(v);
			try
			{
				Module1.SetConnectorFields(fc_, t);
			}
			finally
			{
				Module1.DeleteTuples(t);
			}
			return getSignatures().Count > 0;
		}

		public virtual void debug(String s)
		{
			Trace.WriteLine(s);
		}

		public virtual void writeTo(String file, String s)
		{
			File.WriteAllText(Module1.LocalPath(file), s);
		}

		/// <summary>
		/// The native status is returned as is. The three native copies are freed after that value
		/// has been computed.
		/// </summary>
		public virtual unsafe int compress(String file, String path, IList<String> files)
		{
			std.CppValue* f = Module1.NewCppValue(file);
			std.CppValue* p = Module1.NewCppValue(path);
			std.ElementBlock* v = Module1.NewElementBlock(files);
			try
			{
				return Module1.VerifyConnectorFile(fc_, f, p, v);
			}
			finally
			{
				Module1.DeleteNative(f);
				Module1.DeleteNative(p);
				Module1.DeleteElementBlock(v);
			}
		}

		public virtual unsafe int getSigBlockInfo([MarshalAs(UnmanagedType.U1)] bool isSigning, String signatureBlock, ref bool isTemplateSigned, ref bool isPreviousSignatureSigned, IList<String> previousSignatures)
		{
			std.CppValue* s = Module1.NewCppValue(signatureBlock);
			std.ElementBlock* previous = Module1.NewElementBlock(null);
			// The ref flags are copied into locals because the native call needs their addresses.
			// They are written back whatever ret is.
			bool templateSigned = isTemplateSigned;
			bool previousSigned = isPreviousSignatureSigned;
			try
			{
				int ret = Module1.VerifySignatureState(fc_, isSigning, s, &templateSigned, &previousSigned, previous);
				isTemplateSigned = templateSigned;
				isPreviousSignatureSigned = previousSigned;
				// Names from the native list are appended to the caller's list without clearing
				// it, and whatever the return code. A null list skips this step.
				if (previousSignatures != null)
				{
					foreach (string name in Module1.GetElementList(previous))
					{
						previousSignatures.Add(name);
					}
				}
				return ret;
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteElementBlock(previous);
			}
		}

		public virtual unsafe int getEncExtraDataBlock(ref string encPrevSigs)
		{
			// encPrevSigs is both input and output. It is replaced only on ALL_OK and otherwise
			// keeps the caller's value.
			std.CppValue* s = Module1.NewCppValue(encPrevSigs);
			try
			{
				int ret = Module1.GetEncryptedPreviousSignatures(fc_, s);
				if (ret == (int)IERRORS.ALL_OK)
				{
					encPrevSigs = Module1.GetCppValueText(s);
				}
				return ret;
			}
			finally
			{
				Module1.DeleteNative(s);
			}
		}

		public virtual unsafe int doSigningProcess(IList<FieldInfo> v, IList<String> views, IList<String> previousSignatures, ref String signature, ref String audit, ref String picture, ref String dlgPicture, ValueType pict, ValueType dlgPict)
		{
			std.FieldList* flds = Module1.NewFieldList(v);
			std.ElementBlock* vw = Module1.NewElementBlock(views);
			std.ElementBlock* prev = Module1.NewElementBlock(previousSignatures);
			std.CppValue* sig = Module1.NewCppValue(signature);
			std.CppValue* au = Module1.NewCppValue(audit);
			std.CppValue* pic = Module1.NewCppValue(picture);
			std.CppValue* dlgPic = Module1.NewCppValue(dlgPicture);
			// Any boxed value that is not a PictureHolder, null included, becomes an empty
			// PictureHolder(null, 0, 0), so the native call always gets a picture.
			PictureRepresentation* p = Module1.NewPicture(pict is PictureHolder ? (PictureHolder)pict : new PictureHolder(null, 0, 0));
			PictureRepresentation* dlgP = Module1.NewPicture(dlgPict is PictureHolder ? (PictureHolder)dlgPict : new PictureHolder(null, 0, 0));
			try
			{
				int ret = Module1.BuildConnectorDocument(fc_, flds, vw, prev, sig, au, pic, dlgPic, p, dlgP);
				// All four ref strings keep their input values unless the build returns ALL_OK.
				if (ret == (int)IERRORS.ALL_OK)
				{
					signature = Module1.GetCppValueText(sig);
					audit = Module1.GetCppValueText(au);
					picture = Module1.GetCppValueText(pic);
					dlgPicture = Module1.GetCppValueText(dlgPic);
				}
				return ret;
			}
			finally
			{
				Module1.DeleteFieldList(flds);
				Module1.DeleteElementBlock(vw);
				Module1.DeleteElementBlock(prev);
				Module1.DeleteNative(sig);
				Module1.DeleteNative(au);
				Module1.DeleteNative(pic);
				Module1.DeleteNative(dlgPic);
				Module1.DeleteNative(p);
				Module1.DeleteNative(dlgP);
			}
		}

		/// <summary>
		/// Returns the native verification status directly. No output is copied back.
		/// </summary>
		public virtual unsafe int verify(String sig, IList<FieldInfo> v, IList<String> views, IList<String> previousSignatures, String pict)
		{
			std.CppValue* s = Module1.NewCppValue(sig);
			std.FieldList* flds = Module1.NewFieldList(v);
			std.ElementBlock* vw = Module1.NewElementBlock(views);
			std.ElementBlock* prev = Module1.NewElementBlock(previousSignatures);
			std.CppValue* p = Module1.NewCppValue(pict);
			try
			{
				return Module1.VerifyConnectorSignature(fc_, s, flds, vw, prev, p);
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteFieldList(flds);
				Module1.DeleteElementBlock(vw);
				Module1.DeleteElementBlock(prev);
				Module1.DeleteNative(p);
			}
		}

		public virtual unsafe int getStatusInfo(String sig, ref int status, String pictBlock, IList<Byte> statusPict)
		{
			std.CppValue* s = Module1.NewCppValue(sig);
			std.CppValue* p = Module1.NewCppValue(pictBlock);
			std.ByteBuffer* outPict = Module1.NewByteBuffer(null);
			int st = status;
			try
			{
				int ret = Module1.CheckConnectorStatus(fc_, s, &st, p, outPict);
				// status is written back even on failure. statusPict is filled only on ALL_OK.
				status = st;
				if (ret == (int)IERRORS.ALL_OK)
				{
					Module1.FillBytes(statusPict, Module1.GetByteList(outPict).ToArray());
				}
				return ret;
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteNative(p);
				Module1.DeleteNative(outPict);
			}
		}

		// From the signature block (format: Module1.9.cs); auditTrailBlock is the thumbprint that was
		// stored with it, and a different one marks the certificate invalid.
		public virtual ValueType getCertificateInfo(String signatureBlock, String auditTrailBlock)
		{
			CertificateInfoLocalManagedCopy info = new CertificateInfoLocalManagedCopy();
			// A null block string is treated as empty. Any failure to decode, or a missing or
			// unparsable time attribute, yields BAD_BLOCK with all other fields left at their
			// defaults.
			XElement block = Module1.DecodeBlock(signatureBlock ?? "", "signature");
			DateTime signTime;
			// RoundtripKind keeps a time ending in Z as UTC, so ToLocalTime then shifts it into
			// local time. The invariant culture fixes the accepted date format.
			if (block == null || !DateTime.TryParse((string)block.Attribute("time"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out signTime))
			{
				info.result = (int)IERRORS.BAD_BLOCK;
				return info;
			}
			info.signer = (string)block.Attribute("signer");
			info.signTime = signTime.ToLocalTime();
			byte[] raw = Module1.FromBase64((string)block.Attribute("cert"));
			// A missing or empty cert attribute marks the signature as certificate-less. result is
			// left at its default.
			if (raw == null || raw.Length == 0)
			{
				setMouse(ref info);
				return info;
			}
			try
			{
				setCertificate(ref info, new X509Certificate2(raw));
			}
			catch (System.Security.Cryptography.CryptographicException)
			{
				info.result = (int)IERRORS.BAD_BLOCK;
				return info;
			}
			// The comparison ignores case, so a lowercase hex thumbprint matches the uppercase
			// Thumbprint. An empty auditTrailBlock skips this check.
			if (!String.IsNullOrEmpty(auditTrailBlock) && !String.Equals(auditTrailBlock, info.thumbprint, StringComparison.OrdinalIgnoreCase))
			{
				info.valid = TRI_BOOL.TRI_FALSE;
				info.result = (int)IERRORS.CERT_INVALID;
			}
			return info;
		}

		/// <summary>
		/// All four checks become TRI_UNKNOWN. The certificate text and date fields stay at their
		/// defaults.
		/// </summary>
		private static void setMouse(ref CertificateInfoLocalManagedCopy info)
		{
			info.isMouse = true;
			info.valid = TRI_BOOL.TRI_UNKNOWN;
			info.expired = TRI_BOOL.TRI_UNKNOWN;
			info.revoked = TRI_BOOL.TRI_UNKNOWN;
			info.selfSigned = TRI_BOOL.TRI_UNKNOWN;
		}

		private static void setCertificate(ref CertificateInfoLocalManagedCopy info, X509Certificate2 cert)
		{
			// NotBefore and NotAfter are in local time, so they are compared with DateTime.Now.
			// For example, a NotAfter of yesterday gives expired TRI_TRUE.
			DateTime now = DateTime.Now;
			info.subjectName = cert.Subject;
			info.simpleSubjectName = cert.GetNameInfo(X509NameType.SimpleName, false);
			info.issuer = cert.Issuer;
			info.serialNumber = cert.SerialNumber;
			info.version = cert.Version.ToString(CultureInfo.InvariantCulture);
			info.publicKey = cert.GetPublicKeyString();
			info.thumbprint = cert.Thumbprint;
			info.validFrom = cert.NotBefore;
			info.validTo = cert.NotAfter;
			info.expired = now < cert.NotBefore || now > cert.NotAfter ? TRI_BOOL.TRI_TRUE : TRI_BOOL.TRI_FALSE;
			// Self-signed here means the subject and issuer strings are exactly equal.
			info.selfSigned = cert.Subject == cert.Issuer ? TRI_BOOL.TRI_TRUE : TRI_BOOL.TRI_FALSE;
			info.revoked = TRI_BOOL.TRI_UNKNOWN;
			X509Chain chain = new X509Chain();
			// Revocation is not checked when the chain is built, which is why revoked stays
			// TRI_UNKNOWN. valid reflects only whether Build succeeds.
			chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			info.valid = chain.Build(cert) ? TRI_BOOL.TRI_TRUE : TRI_BOOL.TRI_FALSE;
			info.isMouse = false;
		}

		// Shows the signing dialog (a pad of dlgX x dlgY) and keeps the drawing and the certificate
		// for the next doSigningProcess.
		public virtual unsafe ValueType startSigningProcess(int X, int Y, int dlgX, int dlgY)
		{
			CertificateInfoLocalManagedCopy info = new CertificateInfoLocalManagedCopy();
			// A width or height of zero or less falls back to 315 or 56. For example, dlgX 0 with
			// dlgY 80 gives a 315 x 80 pad.
			using (SigningDialog dlg = new SigningDialog(dlgX > 0 ? dlgX : 315, dlgY > 0 ? dlgY : 56))
			{
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					// A cancelled dialog leaves DocumentState untouched, so anything stored by an
					// earlier call remains.
					info.result = (int)IERRORS.CANCELLED;
					return info;
				}
				DocumentState state = Module1.GetDocumentState(&fc_->clipboard);
				// new Bitmap copies the image, so the stored drawing survives the dialog being
				// disposed at the end of the using block.
				state.Drawing = dlg.Signature == null ? null : new Bitmap(dlg.Signature);
				state.Certificate = dlg.Certificate;
				state.Signer = dlg.Signer;
				state.SignTime = DateTime.Now;
				info.signer = state.Signer;
				info.signTime = state.SignTime;
				if (state.Certificate == null)
				{
					setMouse(ref info);
				}
				else
				{
					setCertificate(ref info, state.Certificate);
				}
				info.result = (int)IERRORS.ALL_OK;
			}
			return info;
		}

		/// <summary>
		/// Hands the block, the field names and both flags to the native store. No status is
		/// returned.
		/// </summary>
		public virtual unsafe void bind(String signatureBlock, IList<String> f, [MarshalAs(UnmanagedType.U1)] bool isTemplateSigned, [MarshalAs(UnmanagedType.U1)] bool isPreviousSignatureSigned)
		{
			std.CppValue* s = Module1.NewCppValue(signatureBlock);
			std.ElementBlock* v = Module1.NewElementBlock(f);
			try
			{
				Module1.StoreSignatureBlock(fc_, s, v, isTemplateSigned, isPreviousSignatureSigned);
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteElementBlock(v);
			}
		}

		public virtual unsafe int bind(String signatureBlock, ref String result)
		{
			std.CppValue* s = Module1.NewCppValue(signatureBlock);
			std.CppValue* r = Module1.NewCppValue(result);
			try
			{
				int ret = Module1.SerializeSignatureBlock(fc_, s, r);
				// result keeps the caller's value unless serialization returns ALL_OK.
				if (ret == (int)IERRORS.ALL_OK)
				{
					result = Module1.GetCppValueText(r);
				}
				return ret;
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteNative(r);
			}
		}

		public virtual unsafe int unbind(String signatureBlock, String dataBlock, String prevSigsBlock, String picture, IList<Byte> pict, String dlgPicture, IList<Byte> dlgPict)
		{
			std.CppValue* s = Module1.NewCppValue(signatureBlock);
			std.CppValue* data = Module1.NewCppValue(dataBlock);
			std.CppValue* prev = Module1.NewCppValue(prevSigsBlock);
			std.CppValue* pic = Module1.NewCppValue(picture);
			std.CppValue* dlgPic = Module1.NewCppValue(dlgPicture);
			std.ByteBuffer* picOut = Module1.NewByteBuffer(null);
			std.ByteBuffer* dlgPicOut = Module1.NewByteBuffer(null);
			try
			{
				int ret = Module1.ProcessPictureBlocks(fc_, s, data, prev, pic, picOut, dlgPic, dlgPicOut);
				// Both byte lists are filled only on ALL_OK. On failure they are left as the
				// caller passed them.
				if (ret == (int)IERRORS.ALL_OK)
				{
					Module1.FillBytes(pict, Module1.GetByteList(picOut).ToArray());
					Module1.FillBytes(dlgPict, Module1.GetByteList(dlgPicOut).ToArray());
				}
				return ret;
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteNative(data);
				Module1.DeleteNative(prev);
				Module1.DeleteNative(pic);
				Module1.DeleteNative(dlgPic);
				Module1.DeleteNative(picOut);
				Module1.DeleteNative(dlgPicOut);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool getBoundData(String signatureBlock, IList<String> f, ref bool isTemplateSigned, ref bool isPreviousSignatureSigned)
		{
			std.CppValue* s = Module1.NewCppValue(signatureBlock);
			std.ElementBlock* v = Module1.NewElementBlock(null);
			bool templateSigned = isTemplateSigned;
			bool previousSigned = isPreviousSignatureSigned;
			try
			{
				bool ret = Module1.TryVerifyTemplate(fc_, s, v, &templateSigned, &previousSigned);
				// The flags are written back whatever the result. Field names are appended only
				// when the native check succeeded and f is not null.
				isTemplateSigned = templateSigned;
				isPreviousSignatureSigned = previousSigned;
				if (ret && f != null)
				{
					foreach (string field in Module1.GetElementList(v))
					{
						f.Add(field);
					}
				}
				return ret;
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteElementBlock(v);
			}
		}

		// Appends the log lines not yet written to <folder of Directories/InfoPathLogDir>\<form name>_audit_log.txt.
		public virtual unsafe void dumpAuditLog(String uri)
		{
			string dir = "";
			// Returns without writing anything when the preference is missing or empty.
			if (getPref("Directories/InfoPathLogDir", ref dir) != (int)IERRORS.ALL_OK || dir.Length == 0)
			{
				return;
			}
			string name = Module1.LocalPath(uri ?? "").TrimEnd('/');
			// For example, "a/b/expense.xml/" is trimmed to "a/b/expense.xml", cut after the last
			// slash to "expense.xml", and then reduced to "expense". Without a slash, LastIndexOf
			// gives -1, so the whole string is kept.
			name = Path.GetFileNameWithoutExtension(name.Substring(name.LastIndexOf('/') + 1));
			DocumentState state = Module1.GetDocumentState(&fc_->clipboard);
			List<string> log = Module1.GetElementList(&fc_->clipboard.audit_log);
			// If the log now has fewer lines than were already written, the count restarts at 0.
			// For example, DumpedLines 10 with a 4-line log rewrites all 4 lines.
			if (state.DumpedLines > log.Count)
			{
				state.DumpedLines = 0;
			}
			string dirPath = Module1.LocalPath(dir);
			Directory.CreateDirectory(dirPath);
			File.AppendAllLines(Path.Combine(dirPath, (name.Length == 0 ? "form" : name) + "_audit_log.txt"), log.GetRange(state.DumpedLines, log.Count - state.DumpedLines));
			state.DumpedLines = log.Count;
		}

		public virtual unsafe String getLastAuditLogLine()
		{
			std.ElementBlock* log = &fc_->clipboard.audit_log;
			// An empty log returns "" before cyz is reached, so cyz is only called on a non-empty
			// log.
			if (Module1.GetElementList(log).Count == 0)
			{
				return "";
			}
			std.CppValue* s = Module1.NewCppValue("");
			try
			{
				Module1.AssignObject(s, Module1.cyz(log));
				return Module1.GetCppValueText(s);
			}
			finally
			{
				Module1.DeleteNative(s);
			}
		}

		public virtual unsafe int audit(ValueType v, [MarshalAs(UnmanagedType.U1)] bool auditOriginal)
		{
			// A value that is not a FieldInfo returns 0 without touching native code. A FieldInfo
			// is sent as a one-element list.
			if (!(v is FieldInfo))
			{
				return 0;
			}
			boost.tuples.TupleBase* t = Module1.NewTuples(new FieldInfo[] { (FieldInfo)v });
			try
			{
				return Module1.AuditConnectorFields(fc_, t, auditOriginal);
			}
			finally
			{
				Module1.DeleteTuples(t);
			}
		}

		public virtual unsafe IList<String> getSignatures()
		{
			std.ElementBlock* b = Module1.NewElementBlock(null);
			try
			{
				// The native list is copied into a new managed List before the block is freed in
				// finally.
				Module1.ClearSignatures(fc_, b);
				return new List<String>(Module1.GetElementList(b));
			}
			finally
			{
				Module1.DeleteElementBlock(b);
			}
		}

		// The fields a signature can be bound to: every field but the signature fields.
		public virtual unsafe IList<String> getFields()
		{
			DocumentState state = Module1.GetDocumentState(&fc_->clipboard);
			List<String> fields = new List<String>();
			// Order follows state.Fields. Repeated names are kept, and a name listed in
			// SignatureFields is dropped.
			foreach (string name in state.Fields)
			{
				if (!state.SignatureFields.Contains(name))
				{
					fields.Add(name);
				}
			}
			return fields;
		}

		public virtual unsafe void release()
		{
			// Unlike Dispose, this clears the document but keeps fc_ allocated, so the accessor
			// can still be used.
			Module1.ClearConnectorDocument(fc_);
		}

		public virtual unsafe void signCurrentSignature(String sig, [MarshalAs(UnmanagedType.U1)] bool isRevalidating, [MarshalAs(UnmanagedType.U1)] bool isLogged)
		{
			std.CppValue* s = Module1.NewCppValue(sig);
			Module1.SetConnectorSignatureRevalidating(fc_, s, isRevalidating, isLogged);
			Module1.DeleteNative(s);
		}

		public virtual unsafe void unsignCurrentSignature(String sig, [MarshalAs(UnmanagedType.U1)] bool isInvalid)
		{
			std.CppValue* s = Module1.NewCppValue(sig);
			Module1.SetConnectorSignatureInvalid(fc_, s, isInvalid);
			Module1.DeleteNative(s);
		}

		public virtual unsafe int getStatus(String sig)
		{
			std.CppValue* s = Module1.NewCppValue(sig);
			try
			{
				return Module1.GetSignatureBlock(fc_, s);
			}
			finally
			{
				Module1.DeleteNative(s);
			}
		}

		/// <summary>
		/// getCertificateInfo returns a CertificateInfoLocalManagedCopy, so the unbox succeeds. The
		/// dialog's own result is ignored, and the certificate check result is returned.
		/// </summary>
		public virtual int displayCertInfo(String signatureBlock, String auditTrailBlock, IList<Byte> statusPict)
		{
			CertificateInfoLocalManagedCopy info = (CertificateInfoLocalManagedCopy)getCertificateInfo(signatureBlock, auditTrailBlock);
			// A null statusPict shows the dialog without a picture. Otherwise the bytes are copied
			// into an array and decoded as PNG.
			Bitmap picture = statusPict == null ? null : Module1.FromPng(new List<byte>(statusPict).ToArray());
			using (CertificateDialog dlg = new CertificateDialog(info, picture))
			{
				dlg.ShowDialog();
			}
			return info.result;
		}

		public virtual unsafe int modifyPict(String sig, IList<Byte> originalPictBlock, IList<Byte> picOut)
		{
			std.CppValue* s = Module1.NewCppValue(sig);
			std.ByteBuffer* original = Module1.NewByteBuffer(originalPictBlock);
			std.ByteBuffer* modified = Module1.NewByteBuffer(null);
			try
			{
				int ret = Module1.GetConnectorPicture(fc_, s, original, modified);
				// picOut is filled only on ALL_OK. originalPictBlock is passed in as a native
				// copy.
				if (ret == (int)IERRORS.ALL_OK)
				{
					Module1.FillBytes(picOut, Module1.GetByteList(modified).ToArray());
				}
				return ret;
			}
			finally
			{
				Module1.DeleteNative(s);
				Module1.DeleteNative(original);
				Module1.DeleteNative(modified);
			}
		}

		public virtual unsafe int setPref(String key, String value)
		{
			std.CppValue* k = Module1.NewCppValue(key);
			std.CppValue* v = Module1.NewCppValue(value);
			try
			{
				return Module1.SetFrameworkValue(fc_, k, v);
			}
			finally
			{
				Module1.DeleteNative(k);
				Module1.DeleteNative(v);
			}
		}

		public virtual unsafe int getPref(String key, ref List<KeyValuePair<String, String>> value)
		{
			std.CppValue* k = Module1.NewCppValue(key);
			std.VectorAbu* v = Module1.NewVectorAbu();
			try
			{
				int ret = Module1.SetFrameworkTableValue(fc_, k, v);
				// A null list is created. Pairs are appended to any existing entries even when ret
				// is not ALL_OK.
				if (value == null)
				{
					value = new List<KeyValuePair<String, String>>();
				}
				value.AddRange(Module1.GetPairList(v));
				return ret;
			}
			finally
			{
				Module1.DeleteNative(k);
				Module1.DeleteNative(v);
			}
		}

		public virtual unsafe int getPref(String key, ref List<String> value)
		{
			std.CppValue* k = Module1.NewCppValue(key);
			std.ElementBlock* v = Module1.NewElementBlock(null);
			try
			{
				int ret = Module1.SetFrameworkSequenceValue(fc_, k, v);
				// A null list is created. Elements are appended even when ret is not ALL_OK, so
				// the caller should check ret.
				if (value == null)
				{
					value = new List<String>();
				}
				value.AddRange(Module1.GetElementList(v));
				return ret;
			}
			finally
			{
				Module1.DeleteNative(k);
				Module1.DeleteElementBlock(v);
			}
		}

		/// <summary>
		/// Reads the Windows registry instead of the native connector. A missing key or value
		/// returns PREF_NOT_FOUND and leaves value unchanged. A numeric value comes back as its
		/// decimal text, so 5 gives "5".
		/// </summary>
		public virtual int getPref(String key, ref String value)
		{
			string valueName;
			using (RegistryKey k = Module1.OpenPrefKey(key, false, out valueName))
			{
				object v = k == null ? null : k.GetValue(valueName);
				if (v == null)
				{
					return (int)IERRORS.PREF_NOT_FOUND;
				}
				value = v.ToString();
				return (int)IERRORS.ALL_OK;
			}
		}

		/// <summary>
		/// Returns the native result for the field name as is.
		/// </summary>
		public virtual unsafe int getType(String field)
		{
			std.CppValue* f = Module1.NewCppValue(field);
			try
			{
				return Module1.GetSignatureByField(fc_, f);
			}
			finally
			{
				Module1.DeleteNative(f);
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			// The native block has already been freed, so the finalizer has nothing left to do.
			System.GC.SuppressFinalize(this);
		}
	}
}
