/*
 * Exercises a framework accessor end to end through its factory: each test builds a fresh accessor
 * over a generic form, binds Sig1 to some fields, then checks binding round trips, signing and
 * verification, audit logging, preferences and cabinet compression. Signing follows a fixed order:
 * startSigningProcess on the UI thread while the dialog driver answers, then getSigBlockInfo in
 * signing mode, doSigningProcess and signCurrentSignature. Verifying calls getSigBlockInfo in
 * non-signing mode before verify. Accessors get random names, and preference roots and temp
 * folders get GUIDs, so tests share no document state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using variant_interface;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// The framework as 001 and 002 use it, through FrameworkAccessorFactory. The certificate test
    /// needs data/signer.pfx imported into CurrentUser\My (password "test"):
    ///   certmgr -add -c My tests/Framework/data/signer.cer
    ///   certmgr -importKey -c -p test My tests/Framework/data/signer.pfx
    /// </summary>
    public class FrameworkTests
    {
        /// <summary>
        /// Two signature fields; only Sig1 is ever bound or signed, so Sig2 serves as the unbound,
        /// never-signed comparison case.
        /// </summary>
        const string Sig1 = "root\\sig1";
        const string Sig2 = "root\\sig2";

        /// <summary>
        /// A GUID-based name keeps each test's document apart; the form must be accepted by
        /// createGenericDocument or the test fails here.
        /// </summary>
        static IFrameworkAccessor NewAccessor(List<FieldInfo> form)
        {
            IFrameworkAccessor fa = variant_pp.FrameworkAccessorFactory.getFrameworkAccessor("test-" + Guid.NewGuid().ToString("N"));
            Assert.True(fa.createGenericDocument(form));
            return fa;
        }

        /// <summary>
        /// Builds a STRING field; state defaults to NO_ID, and only the two signature fields pass
        /// FROM_ID.
        /// </summary>
        static FieldInfo Text(string name, string value, FieldInfoEnum state = FieldInfoEnum.NO_ID)
        {
            Union u = new Union();
            u.set(value);
            return new FieldInfo(name, u, (int)state, (int)FieldType.STRING);
        }

        /// <summary>
        /// Signature fields come first, then name, amount (INT) and note; getFields reports only
        /// the three data fields in this order, and getSignatures the two FROM_ID ones.
        /// </summary>
        static List<FieldInfo> Form(string name, int amount, string note)
        {
            Union u = new Union();
            u.set(amount);
            return new List<FieldInfo> {
                Text(Sig1, "", FieldInfoEnum.FROM_ID), Text(Sig2, "", FieldInfoEnum.FROM_ID),
                Text("root\\name", name), new FieldInfo("root\\amount", u, (int)FieldInfoEnum.NO_ID, (int)FieldType.INT),
                Text("root\\note", note) };
        }

        /// <summary>
        /// The round-trip test binds a list ending in null and expects this list back, so that null
        /// comes back as an empty string.
        /// </summary>
        static List<string> Binding()
        {
            return new List<string> { "root\\name", "Signed by <Signer>", "root\\amount", "" };
        }

        // getSigBlockInfo then doSigningProcess, as 002 signs; returns the signature block.
        static string Sign(IFrameworkAccessor fa, List<FieldInfo> form, ref string audit, ref string picture, List<byte> pict)
        {
            // true selects Sig1 for signing; the two flags it returns are not checked here.
            bool t = false, p = false;
            Assert.Equal(0, fa.getSigBlockInfo(true, Sig1, ref t, ref p, new List<string>()));
            string sig = null, dlgPicture = null;
            List<byte> dlgPict = new List<byte>();
            // The first PictureHolder receives the 150x50 signature picture, the second a 315x56
            // dialog picture that must come back non-empty.
            Assert.Equal(0, fa.doSigningProcess(form, new List<string>(), new List<string>(), ref sig, ref audit, ref picture, ref dlgPicture,
                new PictureHolder(pict, 150, 50), new PictureHolder(dlgPict, 315, 56)));
            Assert.NotEmpty(dlgPict);
            // The returned sig string is what Verify and getCertificateInfo later consume,
            // together with the audit and picture strings filled above.
            fa.signCurrentSignature(Sig1, false, true);
            return sig;
        }

        static int Verify(IFrameworkAccessor fa, string sig, List<FieldInfo> form, string picture)
        {
            bool t = false, p = false;
            // false selects Sig1 for verifying; verify then checks sig against the supplied form
            // values and the picture string saved at signing.
            Assert.Equal(0, fa.getSigBlockInfo(false, Sig1, ref t, ref p, new List<string>()));
            return fa.verify(sig, form, new List<string>(), new List<string>(), picture);
        }

        static CertificateInfoLocalManagedCopy StartSigning(IFrameworkAccessor fa, string thumbprint)
        {
            CertificateInfoLocalManagedCopy info = new CertificateInfoLocalManagedCopy();
            // startSigningProcess shows a modal dialog, so the driver's timer is armed first on
            // the same UI thread; it answers after 200 ms with OK and the given thumbprint, where
            // null keeps the mouse signature.
            Tests.Control.Ui.Run(delegate ()
            {
                SigningDialogDriver.Answer(200, true, thumbprint);
                info = (CertificateInfoLocalManagedCopy)fa.startSigningProcess(150, 50, 315, 56);
            });
            // A result of 0 means OK was pressed; a Cancel, which the driver also presses for a
            // thumbprint the dialog does not offer, fails here instead of hanging.
            Assert.Equal(0, info.result);
            return info;
        }

        [Fact]
        public void BindSerializeUnbindRoundTripsFieldsAndFlags()
        {
            IFrameworkAccessor fa = NewAccessor(Form("Alice", 5, ""));
            Assert.Equal(new[] { Sig1, Sig2 }, fa.getSignatures());
            Assert.Equal(new[] { "root\\name", "root\\amount", "root\\note" }, fa.getFields());
            Assert.Equal((int)FieldType.INT, fa.getType("root\\amount"));
            // The trailing true and false are the two flags that getBoundData later reads back as
            // t and p.
            fa.bind(Sig1, new List<string> { "root\\name", "Signed by <Signer>", "root\\amount", null }, true, false);
            string block = null;
            // Serializing Sig1's binding yields the block text; Sig2 was never bound, so bind
            // returns nonzero and leaves its output null.
            Assert.Equal(0, fa.bind(Sig1, ref block));
            string none = null;
            Assert.NotEqual(0, fa.bind(Sig2, ref none));
            Assert.Null(none);

            // A second accessor with different values shows unbind restores the binding from the
            // block text alone.
            IFrameworkAccessor other = NewAccessor(Form("Bob", 7, ""));
            Assert.Equal(0, other.unbind(Sig1, block, "", "", null, "", null));
            List<string> fields = new List<string>();
            // Flags start opposite to the expected values (p true) so the assertions prove
            // getBoundData writes both.
            bool t = false, p = true;
            Assert.True(other.getBoundData(Sig1, fields, ref t, ref p));
            Assert.Equal(Binding(), fields);
            Assert.True(t);
            Assert.False(p);
            Assert.False(other.getBoundData(Sig2, new List<string>(), ref t, ref p));
        }

        [Fact]
        public void MouseSignatureVerifiesUntilABoundFieldChanges()
        {
            List<FieldInfo> form = Form("Alice", 5, "first");
            IFrameworkAccessor fa = NewAccessor(form);
            fa.bind(Sig1, Binding(), false, false);
            // A null thumbprint keeps the mouse signature, so info reports isMouse and a non-empty
            // signer.
            CertificateInfoLocalManagedCopy info = StartSigning(fa, null);
            Assert.True(info.isMouse);
            Assert.False(string.IsNullOrEmpty(info.signer));

            string audit = null, picture = null;
            List<byte> pict = new List<byte>();
            string sig = Sign(fa, form, ref audit, ref picture, pict);
            // A mouse signature leaves the audit string empty; a certificate signature puts the
            // thumbprint there instead.
            Assert.Equal("", audit);
            // The picture bytes decode to the requested 150x50 size and must show ink from the
            // driver's stroke.
            using (Image img = Image.FromStream(new MemoryStream(pict.ToArray())))
            {
                Assert.Equal(new Size(150, 50), img.Size);
                Assert.True(Tests.Control.Ui.HasInk(img));
            }
            Assert.Equal((int)DocStatus.NCERT_SIGNED_VALID, fa.getStatus(Sig1));
            Assert.Equal((int)DocStatus.DOC_NOT_SIGNED, fa.getStatus(Sig2));

            // note is not in the binding, so changing it still verifies ALL_OK; amount is bound,
            // so 5 to 6 gives DATA_CHANGED and leaves Sig1 SIGNED_INVALID.
            Assert.Equal((int)IERRORS.ALL_OK, Verify(fa, sig, Form("Alice", 5, "changed"), picture));
            Assert.Equal((int)IERRORS.DATA_CHANGED, Verify(fa, sig, Form("Alice", 6, "first"), picture));
            Assert.Equal((int)DocStatus.SIGNED_INVALID, fa.getStatus(Sig1));

            int status = -1;
            List<byte> marked = new List<byte>();
            // The status picture built from the stored picture string must differ from the
            // original signature bytes once Sig1 is invalid.
            Assert.Equal(0, fa.getStatusInfo(Sig1, ref status, picture, marked));
            Assert.Equal((int)DocStatus.SIGNED_INVALID, status);
            Assert.NotEqual(pict, marked);

            // Decoding sig and audit keeps the mouse flag, no thumbprint and the signer reported
            // by startSigningProcess.
            CertificateInfoLocalManagedCopy cert = (CertificateInfoLocalManagedCopy)fa.getCertificateInfo(sig, audit);
            Assert.True(cert.isMouse);
            Assert.Null(cert.thumbprint);
            Assert.Equal(info.signer, cert.signer);
        }

        [Fact]
        public void CertificateSignatureCarriesTheCertificate()
        {
            // The public certificate is read from the build output; its private key must already
            // sit in the current user's store for the dialog to offer it.
            X509Certificate2 signer = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Framework", "data", "signer.cer"));
            List<FieldInfo> form = Form("Alice", 5, "");
            IFrameworkAccessor fa = NewAccessor(form);
            fa.bind(Sig1, Binding(), false, false);
            CertificateInfoLocalManagedCopy info = StartSigning(fa, signer.Thumbprint);
            Assert.False(info.isMouse);

            string audit = null, picture = null;
            string sig = Sign(fa, form, ref audit, ref picture, new List<byte>());
            // The thumbprint becomes the audit string, the status becomes CCERT_SIGNED_VALID and
            // the unchanged form verifies.
            Assert.Equal(signer.Thumbprint, audit);
            Assert.Equal((int)DocStatus.CCERT_SIGNED_VALID, fa.getStatus(Sig1));
            Assert.Equal((int)IERRORS.ALL_OK, Verify(fa, sig, form, picture));

            // The decoded details must match the file-loaded certificate, which is self-signed and
            // not expired.
            CertificateInfoLocalManagedCopy cert = (CertificateInfoLocalManagedCopy)fa.getCertificateInfo(sig, audit);
            Assert.False(cert.isMouse);
            Assert.Equal(signer.Thumbprint, cert.thumbprint);
            Assert.Equal(signer.SerialNumber, cert.serialNumber);
            Assert.Contains("BraviTro Test Signer", cert.subjectName);
            Assert.Equal(TRI_BOOL.TRI_TRUE, cert.selfSigned);
            Assert.Equal(TRI_BOOL.TRI_FALSE, cert.expired);
            Assert.Equal(signer.NotAfter, cert.validTo);
        }

        [Fact]
        public void AuditLogsAChangeAndNotASameValue()
        {
            List<FieldInfo> form = Form("Alice", 5, "");
            IFrameworkAccessor fa = NewAccessor(form);
            fa.bind(Sig1, Binding(), false, false);
            // Before signing, a change to a bound field returns 0.
            Assert.Equal(0, fa.audit(Text("root\\name", "Bob"), true));
            string audit = null, picture = null;
            Sign(fa, form, ref audit, ref picture, new List<byte>());

            // After signing, writing the existing value Alice is SAME_VALUE, while the short name
            // "name" with a new value returns 1 and logs a line.
            Assert.Equal((int)IERRORS.SAME_VALUE, fa.audit(Text("root\\name", "Alice"), true));
            Assert.Equal(1, fa.audit(Text("name", "Bob"), true));
            // A log line has three '|'-separated parts: the user name first, and a third part
            // holding the full field path and the new value.
            string[] line = fa.getLastAuditLogLine().Split('|');
            Assert.Equal(3, line.Length);
            Assert.Equal(Environment.UserName, line[0]);
            Assert.Contains("root\\name", line[2]);
            Assert.Contains("Bob", line[2]);
            // Repeating Bob returns 1 with the flag false but SAME_VALUE with it true.
            Assert.Equal(1, fa.audit(Text("name", "Bob"), false));
            Assert.Equal((int)IERRORS.SAME_VALUE, fa.audit(Text("name", "Bob"), true));
            // note is not in the binding and returns 0.
            Assert.Equal(0, fa.audit(Text("root\\note", "x"), true));
            // After makeDocumentCopy, a full-path write of Bob is SAME_VALUE even with false,
            // while Carol and then Bob again each return 1.
            fa.makeDocumentCopy();
            Assert.Equal((int)IERRORS.SAME_VALUE, fa.audit(Text("root\\name", "Bob"), false));
            Assert.Equal(1, fa.audit(Text("name", "Carol"), true));
            Assert.Equal(1, fa.audit(Text("name", "Bob"), true));
            Assert.Equal(1, fa.audit(Text("name", "Bob"), false));

            // Code 3 must log a line ending in "|preview".
            fa.addPrintSaveToLog(3);
            Assert.EndsWith("|preview", fa.getLastAuditLogLine());
        }

        [Fact]
        public void PreferencesRoundTrip()
        {
            IFrameworkAccessor fa = NewAccessor(Form("", 0, ""));
            // A random root keeps these preferences apart from other runs; it is deleted from the
            // current user's registry at the end.
            string root = "Test" + Guid.NewGuid().ToString("N");
            Assert.Equal(0, fa.setPref(root + "/Signing/AllowUndo", "1"));
            Assert.Equal(0, fa.setPref(root + "/UserFields/Office", "Room 12"));
            Assert.Equal(0, fa.setPref(root + "/UserFields/Phone", "555"));
            string value = null;
            Assert.Equal(0, fa.getPref(root + "/Signing/AllowUndo", ref value));
            Assert.Equal("1", value);
            // A missing leaf reports PREF_NOT_FOUND.
            Assert.Equal((int)IERRORS.PREF_NOT_FOUND, fa.getPref(root + "/Signing/Missing", ref value));
            List<string> names = new List<string>();
            // A path ending in a slash lists the names under it; they are sorted because the
            // returned order is not asserted.
            Assert.Equal(0, fa.getPref(root + "/UserFields/", ref names));
            names.Sort();
            Assert.Equal(new[] { "Office", "Phone" }, names);
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            // The pair overload returns name-value pairs, exactly two here.
            Assert.Equal(0, fa.getPref(root + "/UserFields/", ref pairs));
            Assert.Contains(new KeyValuePair<string, string>("Office", "Room 12"), pairs);
            Assert.Equal(2, pairs.Count);
            // Cleanup runs only when every assertion passed, so a failing run leaves its random
            // key behind.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\Ralnevio\\BraviTro\\" + root);
        }

        [Fact]
        public void CompressMakesACabinetThatCabextractLists()
        {
            // Source files go into a fresh temp folder; compress takes the folder with a trailing
            // backslash plus bare file names.
            string dir = Path.Combine(Path.GetTempPath(), "compress-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "manifest.xsf"), "<xsf/>");
            File.WriteAllText(Path.Combine(dir, "sampledata.xml"), "<my/>");
            IFrameworkAccessor fa = NewAccessor(Form("", 0, ""));
            Assert.Equal(0, fa.compress("form.xsn", dir + "\\", new List<string> { "manifest.xsf", "sampledata.xml" }));
            // A list naming an absent file must fail.
            Assert.NotEqual(0, fa.compress("bad.xsn", dir + "\\", new List<string> { "missing.xml" }));

            // cabextract must be on the PATH; it has to exit 0 and list both files inside
            // form.xsn.
            ProcessStartInfo psi = new ProcessStartInfo("cabextract", "-l \"" + Path.Combine(dir, "form.xsn") + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                string listing = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                Assert.Contains("manifest.xsf", listing);
                Assert.Contains("sampledata.xml", listing);
            }
        }
    }
}
