/*
 * Connects one signature control in an InfoPath form to a framework accessor looked up by the
 * form's URI, which does the actual signing, verifying and auditing. grabInfo reads the form's
 * manifest and view files to find the root element, the view file names and the binding names of
 * the signature controls. navigateRecursively flattens the form data into FieldInfo entries by
 * matching elements against myschema.xsd, and those lists feed signing, verification, audit and
 * generic-document creation. Per-signature data such as the PEM and commitment message sits in
 * hidden form nodes reached through getHiddenNode. Results reach the UI through relay, which
 * throws when no view is attached, and most methods need grabInfo (through action) to have filled
 * sigs_ and docInfo_.
 */
using Microsoft.Office.Interop.InfoPath;
using System.Collections.Generic;
using Xml = Microsoft.Office.Interop.InfoPath.Xml;

namespace InfoPath_AddIn
{
    /// <summary>
    /// One instance serves one signature control: selfNode_ is that control's node, and its
    /// baseName is the name matched against the framework's full signature names. State shared by
    /// the methods is the current form (ip_), the signature bindings (sigs_), the manifest data
    /// (docInfo_), the picture buffers and the verification and undo maps.
    /// </summary>
    public class AddInAction : Office_AddIn.IAddInAction
    {
        public AddInAction(Microsoft.Office.Interop.InfoPath.XDocument ip,
                           Xml.IXMLDOMNode n,
                           string identity)
        {
            // ip_ is set first because getHiddenNode-based helpers and later callbacks read the
            // document through it.
            this.refreshDocument(ip);
            // The new-document flag is read from the factory for this URI before the accessor is
            // fetched, and stays fixed until setNewDocument is called again.
            this.setNewDocument(ip.URI);
            // The accessor is looked up by the document URI, the same key that removeFramework
            // passes to the factory.
            this.framework_ = variant_pp.FrameworkAccessorFactory.getFrameworkAccessor(ip.URI);
            this.selfNode_ = n;
            // Registering redrawCbk lets the framework ask this control to redraw its status
            // picture; that callback returns quietly until the block is signed and a live view is
            // attached.
            this.framework_.addCbk(this.redrawCbk);
            this.identity_ = identity;
        }

        public string getIdentity()
        {
            return this.identity_;
        }

        /// <summary>
        /// Replaces only the document reference; the accessor, sigs_, docInfo_ and the new-document
        /// flag are left as they are.
        /// </summary>
        public void refreshDocument(Microsoft.Office.Interop.InfoPath.XDocument ip)
        {
            this.ip_ = ip;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object is not an XDocument.
        /// </summary>
        public void setDoc(object ip)
        {
            this.refreshDocument((XDocument)ip);
        }

        /// <summary>
        /// Removes the factory's accessor for this URI; instances still holding framework_ keep
        /// their reference.
        /// </summary>
        public static void removeFramework(string docURI)
        {
            variant_pp.FrameworkAccessorFactory.removeFrameworkAccessor(docURI);
        }

        public void setNewDocument(string docURI)
        {
            this.isNewDocument_ = variant_pp.FrameworkAccessorFactory.isNewDocument(docURI);
        }

        public bool isNewDocument()
        {
            return this.isNewDocument_;
        }

        /// <summary>
        /// Shows the framework's most recent audit log line; throws through relay when no view is
        /// attached.
        /// </summary>
        public void refreshLog()
        {
            this.relay((int)Office_AddIn.TAGTYPE.SHOW_LOG, this.getLastAuditLogLine());
        }

        /// <summary>
        /// Removes this control's own signature, using the unqualified baseName of selfNode_ as the
        /// key.
        /// </summary>
        public void undo()
        {
            string sig = this.getSelf();
            this.undoImpl(sig);
        }

        /// <summary>
        /// Steps run in order: the framework drops the signature, the log line is shown, the hidden
        /// slots are blanked, autotext fields get their pre-signing text back and the status
        /// picture is redrawn. verify also calls this for blocks reported as SIGS_NOT_SYNC.
        /// </summary>
        private void undoImpl(string sig)
        {
            string fullSigName = this.getSignatureWithPath(sig);
            this.framework_.unsignCurrentSignature(fullSigName, false);
            this.relay((int)Office_AddIn.TAGTYPE.SHOW_LOG,
                            this.getLastAuditLogLine());
            // Blanks the hidden slots at REPOS positions 0 to 4 for this signature;
            // setHiddenNodeValue throws NullReferenceException if any of those nodes is absent
            // from the form.
            for (int ind = 0; ind < 5; ++ind)
            {
                this.setHiddenNodeValue(sig, ind, "");
            }

            this.undoAutoTextFields(sig, fullSigName);
            this.displayInfo();
        }

        /// <summary>
        /// Any status other than DOC_NOT_SIGNED counts as signed here, so SIGNED_INVALID and
        /// negative values return true. A full path also works as sig, since the suffix match in
        /// getSignatureWithPath accepts a name that ends with itself.
        /// </summary>
        public bool isSigned(string sig)
        {
            int sstatus = this.framework_.getStatus(this.getSignatureWithPath(sig));
            return (sstatus != (int)variant_interface.DocStatus.DOC_NOT_SIGNED);
        }

        private bool isSigned()
        {
            string sig = this.getSelf();
            return (this.isSigned(sig));
        }

        /// <summary>
        /// A negative status means nothing is drawn. DOC_NOT_SIGNED publishes REDRAW_STAT with null
        /// so the view clears the picture; any other status goes through redrawCbk, which needs an
        /// attached, undisposed view.
        /// </summary>
        public void displayInfo()
        {
            int QUANTUM = this.framework_.getStatus(this.getSignatureWithPath(this.getSelf()));
            if (QUANTUM < 0)
            {
                return;
            }

            switch (QUANTUM)
            {
                case (int)variant_interface.DocStatus.DOC_NOT_SIGNED:
                    {
                        this.relay((int)Office_AddIn.TAGTYPE.REDRAW_STAT, null);
                        break;
                    }
                default:
                    {
                        this.redrawCbk();
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns null when this control is not signed; otherwise the framework fills pict with
        /// the status picture bytes for the full signature name, given the commitment message read
        /// from the hidden slot.
        /// </summary>
        private byte[] redrawCbkImpl()
        {
            if (!this.isSigned())
            {
                return null;
            }

            List<byte> pict = new List<byte>();
            int gifPos = -1;
            string msg = this.getHiddenNodeValue(this.getSelf(), (int)LOCATION.COMMITMENT_MESSAGE);
            string fullSigName = this.getSignatureWithPath(this.getSelf());
            this.framework_.getStatusInfo(fullSigName,
                                          ref gifPos,
                                          msg,
                                          pict);
            return pict.ToArray();
        }

        /// <summary>
        /// Same decision as displayInfo(), but publishes straight to the given view instead of
        /// through view_, so it works without attach and never throws the "null view" exception.
        /// </summary>
        public void displayInfo(Office_AddIn.IView v)
        {
            int QUANTUM = this.framework_.getStatus(this.getSignatureWithPath(this.getSelf()));
            if (QUANTUM < 0)
            {
                return;
            }

            switch (QUANTUM)
            {
                case (int)variant_interface.DocStatus.DOC_NOT_SIGNED:
                    {
                        v.publish((int)Office_AddIn.TAGTYPE.REDRAW_STAT, null);
                        break;
                    }
                default:
                    {
                        byte[] pict = this.redrawCbkImpl();
                        if (pict == null)
                        {
                            return;
                        }

                        v.publish((int)Office_AddIn.TAGTYPE.REDRAW_STAT, pict);
                        break;
                    }
            }
        }

        /// <summary>
        /// Framework callback path. It returns silently when there is nothing to draw or when the
        /// view is missing or disposed, so a callback fired after the view closes causes no error.
        /// </summary>
        private void redrawCbk()
        {
            byte[] pict = this.redrawCbkImpl();
            if (pict == null)
            {
                return;
            }

            if ((this.view_ == null) || this.view_.isDisposed())
            {
                return;
            }

            this.relay((int)Office_AddIn.TAGTYPE.REDRAW_STAT, pict);
        }

        /// <summary>
        /// baseName is the local name without any namespace prefix; it is the key passed to
        /// getSignatureWithPath and getHiddenNode for this control.
        /// </summary>
        public string getSelf()
        {
            return (this.selfNode_.baseName);
        }

        public void attach(Office_AddIn.IView v)
        {
            this.view_ = v;
        }
        
        public void dumpData()
        {
            this.framework_.dumpData();
        }

        private string getLastAuditLogLine()
        {
            return (this.framework_.getLastAuditLogLine());
        }

        /// <summary>
        /// Joins the qualified names of all bound signatures with ':'. With sigs_ holding "a" and
        /// "b" the result is getQualifiedName("a") + ":" + getQualifiedName("b"); an empty list
        /// gives "". sigs_ is null until grabInfo runs, and then this throws.
        /// </summary>
        public string getCompressedSignatures()
        {
            System.Text.StringBuilder acc = new System.Text.StringBuilder();
            for (int ind = 0; ind < this.sigs_.Count; ++ind)
            {
                if (ind > 0)
                {
                    acc.Append(':');
                }

                string fullSigName = Office_AddIn.CONSTANTS.getQualifiedName(this.sigs_[ind]);
                acc.Append(fullSigName);
            }

            return (acc.ToString());
        }

        /// <summary>
        /// Status of one block, found by suffix match; a sig with no match passes null to
        /// getStatus.
        /// </summary>
        public int getDocState(string sig)
        {
            string fullSigName = this.getSignatureWithPath(sig);
            return this.framework_.getStatus(fullSigName);
        }

        /// <summary>
        /// Combines the status of all signatures. Any unsigned or invalid block ends the loop, and
        /// the whole document reports DOC_NOT_SIGNED. If any block is valid with an NCERT status, the result
        /// is NCERT_SIGNED_VALID. Otherwise the result is CCERT_SIGNED_VALID, which is also what an
        /// empty signature list yields.
        /// </summary>
        public int getDocState()
        {
            IList<string> fullSigNames = this.framework_.getSignatures();

            int stNotSigned = (int)variant_interface.DocStatus.DOC_NOT_SIGNED;

            int status = stNotSigned;
            bool allSigned = true;
            bool aSigTampered = false;
            foreach (string fullSigName in fullSigNames)
            {
                status = this.framework_.getStatus(fullSigName);
                // An unsigned or invalid block stops the loop at once. For statuses CCERT, NCERT,
                // CCERT the result is NCERT_SIGNED_VALID; for CCERT, SIGNED_INVALID it is
                // DOC_NOT_SIGNED. Any other value, negative ones included, leaves both flags as
                // they are and counts as certified-valid.
                if (status == stNotSigned || status == (int)variant_interface.DocStatus.SIGNED_INVALID)
                {
                    aSigTampered = true;
                    break;
                }

                if (status == (int)InfoPath_AddIn.SigStat.NCERT_SIGNED_VALID)
                {
                    allSigned = false;
                }
            }

            if (aSigTampered)
            {
                return stNotSigned;
            }

            if (!allSigned)
            {
                return ((int)InfoPath_AddIn.SigStat.NCERT_SIGNED_VALID);
            }

            return ((int)InfoPath_AddIn.SigStat.CCERT_SIGNED_VALID);
        }

        /// <summary>
        /// Audits a single field value. An unsigned document returns AUDIT_NEEDS_NO_SIG without
        /// touching the framework. The framework audit runs first with true, then auditImpl runs it
        /// again with false, and only that second result is returned.
        /// </summary>
        public int audit(string dataType, string name, string value)
        {
            if (!this.framework_.isDocumentSigned())
            {
                return ((int)Office_AddIn.IERRORS.AUDIT_NEEDS_NO_SIG);
            }

            variant_interface.FieldInfo fi = createFieldInfo(dataType, name, value);
            int QUANTUM = this.framework_.audit(fi, true);
            return (this.auditImpl(fi));
        }

        /// <summary>
        /// Only a positive framework result relays the latest audit log line; zero and negative
        /// results are returned without showing anything, and relay throws when no view is
        /// attached.
        /// </summary>
        private int auditImpl(variant_interface.FieldInfo fi)
        {
            int QUANTUM = this.framework_.audit(fi, false);
            if (QUANTUM > 0)
            {
                this.relay((int)Office_AddIn.TAGTYPE.SHOW_LOG, this.getLastAuditLogLine());
            }

            return (QUANTUM);
        }

        public bool isDocSigned()
        {
            return (this.framework_.isDocumentSigned());
        }

        /// <summary>
        /// Whole-form audit. Return codes come from two enums: NO_AUDIT_DOC, NO_AUDIT_NEEDED and
        /// AUDIT_OK are TAGTYPE values, AUDIT_NEEDS_NO_SIG is an IERRORS value, and a framework
        /// error code can also come back.
        /// </summary>
        public int audit()
        {
            XDocument currentDoc = this.actionImpl<object>(null);
            if (currentDoc == null)
            { 
                return ((int)Office_AddIn.TAGTYPE.NO_AUDIT_DOC); 
            }

            if (!this.framework_.isDocumentSigned())
            {
                return ((int)Office_AddIn.IERRORS.AUDIT_NEEDS_NO_SIG);
            }

            // Pending edits in the view are committed to the XML before IsDirty is read, so a
            // change still being typed counts as a change.
            this.ForceUpdate(currentDoc);
            if (!currentDoc.IsDirty)
            {
                return ((int)Office_AddIn.TAGTYPE.NO_AUDIT_NEEDED);
            }

            List<variant_interface.FieldInfo> fi = new List<variant_interface.FieldInfo>();
            this.navigate(currentDoc, ref fi);
            
            int ret = -1;
            // Every field is audited in document order. SAME_VALUE and non-negative results
            // continue; the first other negative result is returned at once, so fields after it
            // are not audited and no document copy is made. For results 1, SAME_VALUE, -3 the
            // method returns -3.
            foreach (variant_interface.FieldInfo data in fi)
            {
                ret = this.auditImpl(data);
                if ((ret != (int)Office_AddIn.IERRORS.SAME_VALUE) && (ret < 0))
                {
                    return (ret);
                }
            }
            
            // Runs only when every field passed, after the last audit.
            this.framework_.makeDocumentCopy();
            return ((int)Office_AddIn.TAGTYPE.AUDIT_OK);
        }

        /// <summary>
        /// Decodes image bytes into a Bitmap. Invalid or empty data makes FromStream throw, which
        /// is caught, so the result is null; an image that is not a Bitmap also gives null through
        /// the as cast.
        /// </summary>
        private System.Drawing.Bitmap BmpFromBytes(byte[] bytes)
        {
            System.Drawing.Bitmap bmp = null;
            try
            {
                // The stream is not disposed: GDI+ reads it for as long as the image lives.
                bmp = System.Drawing.Image.FromStream(new System.IO.MemoryStream(bytes)) as System.Drawing.Bitmap;
            }
            catch (System.Exception)
            {
            }

            return (bmp);
        }

        /// <summary>
        /// Three outcomes. Without a PEM in the hidden slot, a default struct with C_CERT_NA is
        /// returned. With a PEM, the framework parses it together with the thumbprint, and the
        /// status comes from statusMap_, which only verify fills. A block verify has not recorded
        /// is marked C_CERT_NOT_VALIDATED.
        /// </summary>
        private variant_interface.CertificateInfoLocalManagedCopy getCertificateInfo(string qualifiedSig, string signatureWithPath)
        {
            // Both reads throw NullReferenceException if the hidden slot for qualifiedSig is
            // missing from the form.
            string info = this.getHiddenNodeValue(qualifiedSig, (int)LOCATION.PEM);
            string thumbprint = this.getHiddenNodeValue(qualifiedSig, (int)LOCATION.CERT_THUMBPRINT);
            variant_interface.CertificateInfoLocalManagedCopy ret = new variant_interface.CertificateInfoLocalManagedCopy();
            if (info.Length > 0)
            {
                ret = (variant_interface.CertificateInfoLocalManagedCopy)(this.framework_.getCertificateInfo(info, thumbprint));
                try
                {
                    // Ret is a struct, no way/sense to check for "null".
                    // Default for "int" is "0", which is already mapped. Bad hack here.
                    ret.signatureStatus = this.statusMap_[signatureWithPath];
                }
                catch (System.Exception)
                {
                    // Reached when statusMap_ has no entry for signatureWithPath, which throws
                    // KeyNotFoundException, for instance before verify has run.
                    ret.signatureStatus = (int)InfoPath_AddIn.CERTSTATUS.C_CERT_NOT_VALIDATED;
                }
            }
            else
            {
                ret.signatureStatus = (int)InfoPath_AddIn.CERTSTATUS.C_CERT_NA;
            }

            return (ret);
        }

        /// <summary>
        /// sig is used directly as the hidden-slot key inside getCertificateInfo, so callers pass
        /// the qualified name. Unsigned blocks report false without reading any slot.
        /// </summary>
        public bool hasCertificate(string sig)
        {
            string fullSigName = this.getSignatureWithPath(sig);
            if (!this.isSigned(sig))
            {
                return (false);
            }

            variant_interface.CertificateInfoLocalManagedCopy cert = this.getCertificateInfo(sig, fullSigName);
            return (!cert.isMouse);
        }

        /// <summary>
        /// Appends one entry per bound signature, in sigs_ order. Unsigned blocks get a default
        /// struct and no picture; signed blocks get their certificate data and a status image,
        /// which is null when the bytes do not decode. myIdx gets the position of mySig's entry and
        /// is left unchanged if mySig never matches.
        /// </summary>
        public void getCertificatesInfo(string mySig, IList<CertificateInfoWithPict> lst, ref int myIdx)
        {
            foreach (string sigName in this.sigs_)
            {
                string qualifiedSig = Office_AddIn.CONSTANTS.getQualifiedName(sigName);
                string signatureWithPath = this.getSignatureWithPath(qualifiedSig);
                // The full path is passed back into isSigned, which resolves it again by suffix
                // match and finds the same name.
                if (!this.isSigned(signatureWithPath))
                {
                    CertificateInfoWithPict unsignedSigData = new CertificateInfoWithPict(qualifiedSig, new variant_interface.CertificateInfoLocalManagedCopy());
                    lst.Add(unsignedSigData);
                }
                else
                {
                    variant_interface.CertificateInfoLocalManagedCopy certInfo = this.getCertificateInfo(qualifiedSig, signatureWithPath);
                    List<byte> pict = new List<byte>();
                    int gifPos = -1;
                    string msg = this.getHiddenNodeValue(qualifiedSig, (int)LOCATION.COMMITMENT_MESSAGE);
                    this.framework_.getStatusInfo(signatureWithPath, ref gifPos, msg, pict);
                    System.Drawing.Image gif = this.BmpFromBytes(pict.ToArray());
                    CertificateInfoWithPict cmd = new CertificateInfoWithPict(qualifiedSig, certInfo, gif);
                    lst.Add(cmd);
                }

                if (mySig == qualifiedSig)
                {
                    // lst may already hold entries, so the index is taken from its count rather
                    // than the loop position. If lst had 2 entries and mySig is the second of
                    // three signatures, myIdx becomes 3.
                    myIdx = (lst.Count - 1);
                }
            }
        }

        /// <summary>
        /// Renders the status picture for the block first and then hands it to the framework's
        /// certificate display together with the PEM and thumbprint; the framework's return code is
        /// passed through. The signed state is not checked here.
        /// </summary>
        public int displayCertificateInfo(string sig)
        {
            string fullSigName = this.getSignatureWithPath(sig);
            string info = this.getHiddenNodeValue(sig, (int)LOCATION.PEM);
            string thumbprint = this.getHiddenNodeValue(sig, (int)LOCATION.CERT_THUMBPRINT);
            List<byte> pict = new List<byte>();
            int gifPos = -1;
            this.framework_.getStatusInfo(fullSigName, ref gifPos, this.getHiddenNodeValue(sig, (int)LOCATION.COMMITMENT_MESSAGE), pict);
            return (this.framework_.displayCertInfo(info, thumbprint, pict));
        }

        /// <summary>
        /// Index of the first element child, skipping text and comment nodes: children text,
        /// comment, element give 2, and a node with no element child gives -1.
        /// </summary>
        private int getNodeElementIndex(Xml.IXMLDOMNode n)
        {
            for (int ind = 0; ind < n.childNodes.length; ++ind)
            {
                if (n.childNodes[ind].nodeType == Xml.DOMNodeType.NODE_ELEMENT)
                {
                    return (ind);
                }
            }

            return (-1);
        }

        /// <summary>
        /// Throws a plain Exception when no view is attached; unlike redrawCbk it does not check
        /// whether the view has been disposed.
        /// </summary>
        public void relay(int message, object o)
        {
            if (null == this.view_)
            {
                throw new System.Exception("null view");
            }

            this.view_.publish(message, o);
        }
        
        public bool hasView()
        {
            return (null != this.view_);
        }

        // Clean.
        public void release()
        {
            // Releases the accessor held by this instance; the factory entry is removed separately
            // through removeFramework.
            this.framework_.release();
        }

        /// <summary>
        /// Returns the attribute text of the first node matching the XPath, or null when the node
        /// or the attribute is absent. Prefixes in the expression only resolve if
        /// SelectionNamespaces was set on dom.
        /// </summary>
        private static string findAttribute(Xml.IXMLDOMDocument3 dom, string pathExpression, string attributeName)
        {
            Xml.IXMLDOMNode node = dom.selectSingleNode(pathExpression);
            if (node == null)
            {
                return (null);
            }

            Xml.IXMLDOMNode attributeNode = node.attributes.getNamedItem(attributeName);
            if (attributeNode == null)
            {
                return (null);
            }

            return (attributeNode.text);
        }

        /// <summary>
        /// Same lookup as findAttribute, but removes the attribute from the node and returns the
        /// removed attribute's text.
        /// </summary>
        private static string removeAttribute(Xml.IXMLDOMDocument3 dom, string pathExpression, string attributeName)
        {
            Xml.IXMLDOMNode node = dom.selectSingleNode(pathExpression);
            if (node == null)
            {
                return (null);
            }

            Xml.IXMLDOMNode attributeNode = node.attributes.removeNamedItem(attributeName);
            if (attributeNode == null)
            {
                return (null);
            }

            return (attributeNode.text);
        }

        /// <summary>
        /// Returns the whole declaration text, in the form xmlns:prefix="uri", which is the format
        /// the SelectionNamespaces property takes. A root element without that declaration makes
        /// getNamedItem return null and this throws.
        /// </summary>
        private static string getNamespaceValue(Xml.IXMLDOMDocument3 x, string nameSpace)
        {
            string value = x.documentElement.attributes.getNamedItem("xmlns:" + nameSpace).xml;
            return (value);
        }

        /// <summary>
        /// Loads the file and registers the given prefix using the declaration found on the loaded
        /// document's own root element; a null nameSpace leaves the selection namespaces untouched.
        /// </summary>
        private static Xml.IXMLDOMDocument3 createDOM(XDocument x, string fileName, string nameSpace)
        {
            Xml.IXMLDOMDocument3 ans = AddInAction.createDOM(x, fileName);
            if (nameSpace != null)
            {
                string value = AddInAction.getNamespaceValue(ans, nameSpace);
                ans.setProperty("SelectionNamespaces", value);
            }

            return (ans);
        }

        /// <summary>
        /// Creates an MSXML document through InfoPath and loads the named file, such as a view
        /// transform, myschema.xsd or sampledata.xml; the as cast gives null if the object lacks
        /// IXMLDOMDocument3.
        /// </summary>
        private static Xml.IXMLDOMDocument3 createDOM(XDocument x, string fileName)
        {
            Xml.IXMLDOMDocument dom = x.CreateDOM();
            dom.load(fileName);
            Xml.IXMLDOMDocument3 DOM = dom as Xml.IXMLDOMDocument3;
            return (DOM);
        }

        /// <summary>
        /// Maps XSD type names, with or without the xsd: prefix, to a FieldType and a typed Union
        /// value. A parse failure stores the noValue resource text but keeps the numeric or boolean
        /// type. A null dataType leaves the union unset with type -1, and an unknown type stores
        /// the raw string with type -1.
        /// </summary>
        private static variant_interface.FieldInfo createFieldInfo(string dataType, 
                                                                   string name, 
                                                                   string value,
                                                                   int fieldInfo)
        {
            variant_interface.Union union = new variant_interface.Union();
            int type = -1;
            switch (dataType)
            {
                case null:
                    {
                        break;
                    }
                case "xsd:string":
                case "string":
                    {
                        union.set(value);
                        type = (int)variant_interface.FieldType.STRING;
                        break;
                    }
                case "xsd:integer":
                case "integer":
                    {
                        try
                        {
                            // int.Parse and double.Parse use the current culture: "12" as integer
                            // gives INT 12, while "1.5" as integer fails and stores the noValue
                            // text with type INT.
                            int intValue = int.Parse(value);
                            union.set(intValue);
                        }
                        catch (System.Exception)
                        {
                            union.set(WelroLor.Properties.Resources.noValue);
                        }

                        type = (int)variant_interface.FieldType.INT;
                        break;
                    }
                case "xsd:double":
                case "double":
                    {
                        try
                        {
                            double doubleValue = double.Parse(value);
                            union.set(doubleValue);
                        }
                        catch (System.Exception)
                        {
                            union.set(WelroLor.Properties.Resources.noValue);
                        }

                        type = (int)variant_interface.FieldType.DOUBLE;
                        break;
                    }
                case "xsd:boolean":
                case "boolean":
                    {
                        try
                        {
                            // bool.Parse accepts only "true" or "false", in any letter case; "1"
                            // or "yes" fall to the noValue text.
                            bool boolValue = bool.Parse(value);
                            union.set(boolValue);
                        }
                        catch (System.Exception)
                        {
                            union.set(WelroLor.Properties.Resources.noValue);
                        }

                        type = (int)variant_interface.FieldType.BOOLEAN;
                        break;
                    }
                default:
                    {
                        union.set(value);
                        break;
                    }
            }

            variant_interface.FieldInfo fi = new variant_interface.FieldInfo(name, union, fieldInfo, type);
            return (fi);
        }

        private static variant_interface.FieldInfo createFieldInfo(string dataType, string name, string value)
        {
            // Audit entries use 0 as the field-info value.
            return (AddInAction.createFieldInfo(dataType, name, value, 0));
        }

        /// <summary>
        /// nodeName includes the namespace prefix, so it must equal a binding value from sigs_
        /// exactly, for example "my:Sig1".
        /// </summary>
        private bool isSignature(Xml.IXMLDOMNode n)
        {
            bool ret = (this.sigs_.Contains(n.nodeName));
            return (ret);
        }

        /// <summary>
        /// Recognises the hidden per-signature slots by the same fixed prefix getHiddenNode builds
        /// their names from, written here without the "my:" prefix.
        /// </summary>
        private static bool isBraviTroHiddenField(Xml.IXMLDOMNode n)
        {
            return (n.baseName.StartsWith("STI_08E623D3-BEAD-4BD3-8401-EFF51FD754CE"));
        }

        /// <summary>
        /// Walks the element children of root, adding FieldInfo leaves to uv. Signature nodes
        /// become string leaves marked FROM_ID. Elements with a schema type become typed leaves.
        /// Complex elements without attributes add their serialized content as one string, then are
        /// walked again. Hidden slots are walked instead of added. Schema lookups go by element
        /// name alone, so the first xsd:element with that name wins wherever it sits.
        /// </summary>
        private void navigateRecursively(Xml.IXMLDOMNode root, string path, Xml.IXMLDOMDocument3 sDOM, string exp, string attributeExp, ref List<variant_interface.FieldInfo> uv)
        {
            // The path grows one name per level: from root "myFields" with child "group1" holding
            // "field1", the leaf name is "myFields" + D + "group1" + D + "field1", where D is
            // PATH_DELIMITER.
            path += root.baseName;
            for (int c = 0; c < root.childNodes.length; ++c)
            {
                Xml.IXMLDOMNode n = root.childNodes[c];
                if (n.nodeType == Xml.DOMNodeType.NODE_ELEMENT)
                {
                    string type = null;
                    // Placeholder only: both branches set FROM_ID or NO_ID before any FieldInfo is
                    // built from it.
                    int fieldInfo = -10;
                    if (this.isSignature(n))
                    {
                        fieldInfo = (int)variant_interface.FieldInfoEnum.FROM_ID;
                        type = "string";
                    }
                    else
                    {
                        type = AddInAction.findAttribute(sDOM, exp + n.baseName + "']", "type");
                        if (type == null)
                        {
                            // Elements with no schema type and no attributes are handled only if
                            // the schema declares them and the declaration's first child is
                            // complexType; any other case, such as an annotation coming first,
                            // skips the element and its subtree.
                            if (0 == n.attributes.length)
                            {
                                Xml.IXMLDOMNode correspondingElement = sDOM.selectSingleNode(exp + n.baseName + "']");
                                if (correspondingElement == null)
                                { 
                                    continue;
                                }

                                if ((correspondingElement.childNodes.length == 0)
                                      ||
                                      (!(correspondingElement.childNodes[0].baseName == "complexType")))
                                {
                                    continue;
                                }

                                System.Text.StringBuilder values = new System.Text.StringBuilder();
                                // The value is the concatenated markup of all child nodes, so a
                                // change anywhere in the subtree changes this single entry.
                                foreach (Xml.IXMLDOMNode fragments in n.childNodes)
                                {
                                    values.Append(fragments.xml);
                                }

                                variant_interface.FieldInfo atom = AddInAction.createFieldInfo("string", path + Office_AddIn.CONSTANTS.PATH_DELIMITER + n.baseName, values.ToString(), (int)variant_interface.FieldInfoEnum.NO_ID);
                                uv.Add(atom);
                            }

                            // For elements that carry attributes, each attribute whose name has an
                            // xsd:attribute declaration with a type becomes its own leaf under the
                            // element's path; undeclared attributes are skipped.
                            foreach (Xml.IXMLDOMNode attribute in n.attributes)
                            {
                                string textType = AddInAction.findAttribute(sDOM, attributeExp + attribute.baseName + "']", "type");
                                if (textType != null)
                                {
                                    variant_interface.FieldInfo attributeFieldInfo = AddInAction.createFieldInfo(textType, path + Office_AddIn.CONSTANTS.PATH_DELIMITER + n.baseName + Office_AddIn.CONSTANTS.PATH_DELIMITER + attribute.baseName, (string)attribute.nodeTypedValue, (int)variant_interface.FieldInfoEnum.NO_ID);
                                    uv.Add(attributeFieldInfo);
                                }
                            }
                        }

                        fieldInfo = (int)variant_interface.FieldInfoEnum.NO_ID;
                    }

                    // only hidden field excluded for now...
                    if ((type != null) && !isBraviTroHiddenField(n))
                    {
                        variant_interface.FieldInfo struc = AddInAction.createFieldInfo(type, path + Office_AddIn.CONSTANTS.PATH_DELIMITER + n.baseName, (string)n.nodeTypedValue, fieldInfo);
                        uv.Add(struc);
                    }
                    else
                    {
                        string nextPath = path + Office_AddIn.CONSTANTS.PATH_DELIMITER;
                        this.navigateRecursively(n, nextPath, sDOM, exp, attributeExp, ref uv);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the form root under the "my" prefix, loads myschema.xsd with the "xsd" prefix
        /// and starts the walk with an empty path. docInfo_ must exist, so grabInfo has to run
        /// first.
        /// </summary>
        private void navigate(XDocument x, ref List<variant_interface.FieldInfo> uv)
        {
            Xml.IXMLDOMDocument3 doc = x.DOM as Xml.IXMLDOMDocument3;
            string value = AddInAction.getNamespaceValue(doc, "my");
            // The form DOM needs the "my" prefix registered before the XPath query below can
            // resolve.
            doc.setProperty("SelectionNamespaces", value);
            Xml.IXMLDOMNode root = doc.selectSingleNode("/my:" + this.docInfo_.getRoot());

            Xml.IXMLDOMDocument3 sDOM = AddInAction.createDOM(x, "myschema.xsd", "xsd");
            string exp = "//xsd:element[@name='";
            string attributeExp = "//xsd:attribute[@name='";
            this.navigateRecursively(root, "", sDOM, exp, attributeExp, ref uv);
        }

        /// <summary>
        /// The slot name is "my:" + the fixed prefix + REPOS[pos] + sig. INSTRUCTION leaves out
        /// sig, so that slot is shared by the whole form. Returns the first element with that tag
        /// name, or null when the form has none.
        /// </summary>
        private Xml.IXMLDOMNode getHiddenNode(Xml.IXMLDOMDocument3 dom, string sig, int posInREPOS)
        {
            string PREFIX = "my:STI_08E623D3-BEAD-4BD3-8401-EFF51FD754CE";
            string qualifiedSigName = PREFIX + Office_AddIn.CONSTANTS.REPOS[posInREPOS] + ((posInREPOS == (int)LOCATION.INSTRUCTION) ? "" : sig);
            Xml.IXMLDOMNodeList nodes = dom.getElementsByTagName(qualifiedSigName);
            if ((nodes != null) && (nodes.length != 0))
            {
                return (nodes[0]);
            }

            return null;
        }

        public int setInstruction(_XDocument3 doc, string key, string value)
        {
            return (this.evalInstruction(true, doc, key, ref value));
        }

        public int getInstruction(_XDocument3 doc, string key, ref string value)
        {
            return (this.evalInstruction(false, doc, key, ref value));
        }

        /// <summary>
        /// Read-once exchange through a named node property on the shared INSTRUCTION slot.
        /// "LONG_GUID" is passed as the default and marks an absent value. A found value is
        /// returned and then replaced with the marker, so set("k", "v") followed by two gets gives
        /// "v" and then null. A null doc gives DOC_NULL, and any thrown exception gives
        /// EXTENSION_INSTRUCTION_ERROR.
        /// </summary>
        private int evalInstruction(bool isSet, _XDocument3 doc, string key, ref string value)
        {
            if (null == doc)
            {
                return ((int)IERRORS.DOC_NULL);
            }

            try
            {
                // The empty sig has no effect because getHiddenNode ignores sig for INSTRUCTION.
                Xml.IXMLDOMNode xn = this.getHiddenNode(doc.DOM as Xml.IXMLDOMDocument3, "", (int)LOCATION.INSTRUCTION);
                if (isSet)
                {
                    doc.SetNamedNodeProperty(xn, key, value);
                }
                else
                {
                    string answer = doc.GetNamedNodeProperty(xn, key, "LONG_GUID");
                    if (answer == "LONG_GUID")
                    {
                        value = null;
                    }
                    else
                    {
                        value = answer;
                        doc.SetNamedNodeProperty(xn, key, "LONG_GUID");
                    }
                }
            }
            catch (System.Exception)
            {
                return ((int)IERRORS.EXTENSION_INSTRUCTION_ERROR);
            }

            return (0);
        }

        /// <summary>
        /// Not a pure query: every bound signature whose PEM slot in the live form has text is also
        /// marked signed in the framework. The loop keeps going after the first hit so each such
        /// block is marked, and the result is true when at least one was found.
        /// </summary>
        public bool isDocumentSigned()
        {
            Xml.IXMLDOMDocument3 dom = this.ip_.DOM as Xml.IXMLDOMDocument3;
            bool answer = false;
            foreach (string sigName in this.sigs_)
            {
                string qualifiedSig = Office_AddIn.CONSTANTS.getQualifiedName(sigName);
                Xml.IXMLDOMNode xn = this.getHiddenNode(dom, qualifiedSig, (int)LOCATION.PEM);
                if ((xn != null) && xn.text.Length > 0)
                {
                    answer = true;
                    string signatureWithPath = this.getSignatureWithPath(qualifiedSig);
                    this.framework_.signCurrentSignature(signatureWithPath, false, false);
                }
            }

            return (answer);
        }

        /// <summary>
        /// Collects attributeName values from every element named node whose filterAttribute text
        /// equals filterValue exactly; elements lacking either attribute are skipped.
        /// </summary>
        private static IList<string> findAttributesOfNodeFilteredByAttribute(Xml.IXMLDOMDocument3 dom, string node, string filterAttribute, string filterValue, string attributeName)
        {
            Xml.IXMLDOMNodeList selectSigningNode = dom.getElementsByTagName(node);
            IList<string> result = new List<string>();
            foreach (Xml.IXMLDOMNode n in selectSigningNode)
            {
                Xml.IXMLDOMNode wt = n.attributes.getNamedItem(filterAttribute);
                if (wt == null)
                {
                    continue;
                }

                if (wt.text != filterValue)
                {
                    continue;
                }

                Xml.IXMLDOMNode attributeType = n.attributes.getNamedItem(attributeName);
                if (attributeType != null)
                {
                    result.Add(attributeType.text);
                }
            }

            return result;
        }

        /// <summary>
        /// Same filter as findAttributesOfNodeFilteredByAttribute: nodes without the filter
        /// attribute or with a different value are skipped, and matches lacking attributeName add
        /// nothing.
        /// </summary>
        private static IList<string> getNodeNamedAttributesFilteredByAttribute(Xml.IXMLDOMDocument3 dom, string node, string filterAttribute, string filterValue, string attributeName)
        {
            IList<string> result = new List<string>();

            Xml.IXMLDOMNodeList selectSigningNode = dom.getElementsByTagName(node);
            foreach (Xml.IXMLDOMNode n in selectSigningNode)
            {
                Xml.IXMLDOMNode wt = n.attributes.getNamedItem(filterAttribute);
                if (wt == null)
                {
                    continue;
                }

                if (wt.text != filterValue)
                {
                    continue;
                }

                Xml.IXMLDOMNode attributeType = n.attributes.getNamedItem(attributeName);
                if (attributeType != null)
                {
                    result.Add(attributeType.text);
                }
            }

            return (result);
        }

        /// <summary>
        /// Collects the xd:binding value of every object element whose classid is "clsid:" plus the
        /// fixed id in lower case; the comparison is exact. Results from all view files are
        /// concatenated in view order, so a control placed on two views appears twice.
        /// </summary>
        private IList<string> getSignatures(_XDocument3 xx)
        {
            ICollection<string> viewFiles = this.docInfo_.getViewFiles();
            List<string> sigs = new List<string>();
            foreach (string view in viewFiles)
            {
                Xml.IXMLDOMDocument3 dom = createDOM((XDocument)xx, view);
                sigs.AddRange(getNodeNamedAttributesFilteredByAttribute(dom, "object", "classid", "clsid:" + "08E623D3-BEAD-4BD3-8401-EFF51FD754CE".ToLowerInvariant(), "xd:binding"));
            }

            return sigs;
        }

        /// <summary>
        /// Serialized XML of each view file, in the order getViewFiles returns them.
        /// </summary>
        private IList<string> getViewsContent(XDocument xx)
        {
            ICollection<string> viewFiles = this.docInfo_.getViewFiles();
            List<string> sigs = new List<string>();
            foreach (string view in viewFiles)
            {
                Xml.IXMLDOMDocument3 dom = createDOM(xx, view);
                sigs.Add(dom.xml);
            }

            return sigs;
        }

        /// <summary>
        /// Reads the BINDING slots from sampledata.xml, not from the live form. The first signature
        /// with a missing or empty binding returns false; an empty sigs_ list gives true.
        /// </summary>
        public bool isBound()
        {
            string SAMPLE_DATA = "sampledata.xml";
            Xml.IXMLDOMDocument3 dom = createDOM(this.ip_, SAMPLE_DATA, "my");
            foreach (string sigName in this.sigs_)
            {
                string qualifiedSig = Office_AddIn.CONSTANTS.getQualifiedName(sigName);
                Xml.IXMLDOMNode xn = this.getHiddenNode(dom, qualifiedSig, (int)LOCATION.BINDING);
                if ((xn == null) || (xn.text == null) || (xn.text.Length == 0))
                {
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// Disables the binder only if all the signatures have been bound
        /// </summary>
        public void disableBinderIfBound()
        {
            if (this.isBound())
            {
                // relay throws when no view is attached.
                this.relay((int)Office_AddIn.TAGTYPE.CONFIGURE_AS_NORMAL, null);
            }
        }

        // Creates XML Document for given Form. 
        private bool createGenericDocument(XDocument x)
        {
            // Flattens the form data exactly as signing does and hands the list to the framework,
            // returning its success flag.
            List<variant_interface.FieldInfo> uv = new List<variant_interface.FieldInfo>();
            this.navigate(x, ref uv);
            bool ret = this.framework_.createGenericDocument(uv);
            return (ret);
        }

        /// <summary>
        /// Null or empty input gives null. Otherwise the first framework name that ends with sig is
        /// returned: with names "g/a/Sig1" and "g/Sig2", "Sig2" gives "g/Sig2", and "Sig" gives
        /// null. sign turns a null result into NAME_NOT_CONSIST.
        /// </summary>
        private string getSignatureWithPath(string sig)
        {
            if ((sig == null) || (sig.Length == 0))
            {
                return null;
            }

            IList<string> fullSigNames = this.framework_.getSignatures();
            foreach (string name in fullSigNames)
            {
                if (name.EndsWith(sig))
                {
                    return name;
                }
            }

            return null;
        }

        /// <summary>
        /// The binding comes from sampledata.xml, while the routing, message and argument slots
        /// come from the live form. A missing binding or an unresolvable name returns false without
        /// an alert; a non-zero framework result shows a formatted alert and returns false.
        /// </summary>
        private bool unbindImpl(string sig)
        {
            Xml.IXMLDOMDocument3 dom = createDOM(this.ip_, "sampledata.xml", "my");
            string qualifiedSig = Office_AddIn.CONSTANTS.getQualifiedName(sig);
            Xml.IXMLDOMNode bindNode = this.getHiddenNode(dom, qualifiedSig, (int)LOCATION.BINDING);
            if ((bindNode == null) || (bindNode.text == null) || (bindNode.text.Length == 0))
            {
                return (false);
            }

            string signatureWithPath = this.getSignatureWithPath(qualifiedSig);
            if (signatureWithPath == null)
            {
                return (false);
            }

            string routingProcedures = this.getHiddenNodeValue(qualifiedSig, (int)LOCATION.ROUTING_PROCEDURE);
            string msg2Show = this.getHiddenNodeValue(qualifiedSig, (int)LOCATION.COMMITMENT_MESSAGE);
            string args = this.getHiddenNodeValue(qualifiedSig, (int)LOCATION.ARG_SIGN);
            // picture_ and dlgPicture_ are the same buffers that doSigningProcess clears and hands
            // to the framework through its PictureHolder objects.
            int QUANTUM = this.framework_.unbind(signatureWithPath, bindNode.text, routingProcedures, msg2Show, this.picture_, args, this.dlgPicture_);
            if (QUANTUM != 0)
            {
                this.ip_.UI.Alert(string.Format(WelroLor.Properties.Resources.unbindingFailError, sig, QUANTUM));
                return (false);
            }

            return (true);
        }

        public bool isPostSave()
        {
            return (this.isPostSave_);
        }

        /// <summary>
        /// Does nothing for an unsigned control. Once set, isPrinted_ is never cleared, so
        /// setPostSave will keep isPostSave_ true from then on.
        /// </summary>
        public void setPrintedOn()
        {
            if (!this.isSigned())
            {
                return;
            }

            this.isPrinted_ = true;
            this.isPostSave_ = true;
        }

        /// <summary>
        /// The post-save flag becomes true when the form was printed while signed, or when this
        /// control's PEM slot in the live form has text; a missing slot counts as unsigned. The
        /// slot is looked up with the raw self name.
        /// </summary>
        public void setPostSave()
        {
            Xml.IXMLDOMDocument3 dom = this.ip_.DOM as Xml.IXMLDOMDocument3;
            Xml.IXMLDOMNode xn = this.getHiddenNode(dom, this.getSelf(), (int)LOCATION.PEM);
            bool isSigned = (xn != null) && (xn.text.Length > 0);
            this.isPostSave_ = isPrinted_ ? true : isSigned;
        }

        /// <summary>
        /// Every bound signature is tried even after a failure. A framework failure produces two
        /// alerts, one from unbindImpl and one here.
        /// </summary>
        public void unbind()
        {
            foreach (string sig in this.sigs_)
            {
                if (!this.unbindImpl(sig))
                {
                    this.ip_.UI.Alert("unbind failed for " + sig);
                }
            }
        }

        /// <summary>
        /// A null argument means the current form ip_. Any other value is cast to XDocument, and a
        /// failed cast is caught, so passing a string gives null.
        /// </summary>
        private XDocument resolveXDoc<X>(X x)
        {
            XDocument currentDoc = null;
            if (null == (object)x)
            {
                currentDoc = this.ip_;
            }
            else
            {
                try
                {
                    currentDoc = (XDocument)(object)x;
                }
                catch (System.Exception)
                {
                }
            }

            return (currentDoc);
        }

        /// <summary>
        /// Returns the resolved document, or null when there is none; callers check for null
        /// themselves.
        /// </summary>
        private XDocument actionImpl<X>(X x)
        {
            XDocument currentDoc = this.resolveXDoc<X>(x);
            if (null == currentDoc)
            {
                new Office_AddIn.Error((int)Office_AddIn.Errors.NO_CURRENT, WelroLor.Properties.Resources.noForms);
            }

            return (currentDoc);
        }

        /// <summary>
        /// Produces the pair layout handleAutoTextFields expects: field names "f1" and "f2" give
        /// "f1", "&lt;Signer&gt;", "f2", "&lt;Signer&gt;".
        /// </summary>
        private IList<string> dummy_fill_bound_field_AND_AUTO_TEXT(IList<string> boundFields)
        {
            List<string> ret = new List<string>();
            foreach (string field in boundFields)
            {
                ret.Add(field);
                ret.Add("<Signer>");
            }
            return (ret);
        }

        /// <summary>
        /// Entry point that loads the form. grabInfo fills docInfo_ and, only the first time,
        /// sigs_. Existing documents stop there; new ones also get a generic document built from
        /// the flattened fields. The tag type argument only selects this overload.
        /// </summary>
        public bool action<X>(X x, Office_AddIn.TagTypeLoadGenericDocument t)
        {
            XDocument current = this.actionImpl<X>(x);
            if (current == null)
            {
                return false;
            }

            this.grabInfo(current);
            if (!this.isNewDocument())
            {
                return (true);
            }

            // Used to store info needed by other modules. 
            if (!this.createGenericDocument(current))
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// width and height size the signature picture and go to startSigningProcess with the
        /// dialog size. NAME_NOT_CONSIST is returned when no framework name ends with this
        /// control's name.
        /// </summary>
        public int sign(int width, int height, int dlgWidth, int dlgHeight)
        {
            string fullSigName = this.getSignatureWithPath(this.getSelf());
            if (fullSigName == null)
            {
                return ((int)IERRORS.NAME_NOT_CONSIST);
            }

            int ret = this.doSigningProcess(fullSigName, width, height, dlgWidth, dlgHeight);
            return (ret);
        }

        /// <summary>
        /// Commits pending edits from the view into the XML; a document or view that is null is
        /// ignored.
        /// </summary>
        private void ForceUpdate(XDocument xDoc)
        {
            if ((xDoc == null) || (xDoc.View == null))
            {
                return;
            }
            xDoc.View.ForceUpdate();
        }

        /// <summary>
        /// Returns "" when the framework leaves the value unchanged.
        /// </summary>
        public string getRegPref(string key)
        {
            string retVal = "";
            this.framework_.getPref(key, ref retVal);
            return (retVal);
        }


        /// <summary>
        /// Fills the caller's lists, appending rather than clearing, so callers pass fresh lists.
        /// The form data is committed and flattened before the framework is asked which extras this
        /// block needs, so uv is already filled even when the framework returns an error. Views are
        /// added only when requested, and so is the PEM of each earlier block the framework lists.
        /// </summary>
        private int prepareParams4SigningOrVerification(bool isSigning,
                                                            XDocument xDoc,
                                                            string signatureBlock,
                                                            List<variant_interface.FieldInfo> uv,
                                                            List<string> viewsParam,
                                                            List<string> previousSignaturesParam)
        {
            this.ForceUpdate(xDoc);
            this.navigate(xDoc, ref uv);

            bool wantsViews = false;
            bool wantsPrevious = false;
            IList<string> previousSignatures = new List<string>();
            int ret = this.framework_.getSigBlockInfo(isSigning,
                                                      signatureBlock,
                                                      ref wantsViews,
                                                      ref wantsPrevious,
                                                      previousSignatures);

            if (ret != (int)variant_interface.IERRORS.ALL_OK)
            {
                return (ret);
            }

            if (wantsViews)
            {
                // Take the LOADED views from InfoPath object model.
                viewsParam.AddRange(this.getViewsContent(this.ip_));
            }
            if (wantsPrevious)
            {
                foreach (string previous in previousSignatures)
                {
                    // The framework gives each earlier block as a split path; its qualified name
                    // is the key of that block's PEM slot.
                    string prevBlockName = Office_AddIn.CONSTANTS.getQualifiedNameOfSplittedPath(previous);
                    string prevSig = this.getHiddenNodeValue(prevBlockName, (int)LOCATION.PEM);
                    previousSignaturesParam.Add(prevSig);
                }
            }
            return (0);
        }

        /// <summary>
        /// Looks up a token in the user field preferences stored under "Fields/UserFields/"; the
        /// first pair with a matching key wins, and an unknown token gives "".
        /// </summary>
        private string mapAutoTextFromRegistry(string token)
        {
            List<KeyValuePair<string, string>> fromRegistry = new List<KeyValuePair<string, string>>();
            this.framework_.getPref("Fields/UserFields/", ref fromRegistry);
            foreach (KeyValuePair<string, string> kvp in fromRegistry)
            {
                if (kvp.Key == token)
                {
                    return (kvp.Value);
                }
            }

            return ("");
        }

        /// <summary>
        /// Maps an autotext token to text from the signer's certificate info. Date and time names
        /// follow the current culture: "Date" gives the full month name, the day without a leading
        /// zero and a four-digit year. Certificate tokens give "" when isMouse is set, and unknown
        /// tokens go to the user field preferences.
        /// </summary>
        private string mapAutoText(string token, variant_interface.CertificateInfoLocalManagedCopy c)
        {
            System.DateTime dt = c.signTime;
            switch (token)
            {
                case "Signer":
                    {
                        return (c.signer);
                    }
                case "Date":
                    {
                        return (dt.ToString("MMMM d, yyyy"));
                    }
                case "ShortDate":
                    {
                        return (dt.ToString("MM/dd/yy"));
                    }
                case "Time":
                    {
                        return (dt.ToString("HH:mm"));
                    }
                case "Time12":
                    {
                        return (dt.ToString("hh:mm tt"));
                    }
                case "Year":
                    {
                        return (dt.ToString("yyyy"));
                    }
                case "ShortYear":
                    {
                        return (dt.ToString("yy"));
                    }
                case "DayOfYear":
                    {
                        return (dt.DayOfYear.ToString());
                    }
                case "Month":
                    {
                        return (dt.Month.ToString());
                    }
                case "0Month":
                    {
                        return (dt.ToString("MM"));
                    }
                case "MonthName":
                    {
                        return (dt.ToString("MMMM"));
                    }
                case "ShortMonthName":
                    {
                        return (dt.ToString("MMM"));
                    }
                case "Weekday":
                    {
                        return (dt.ToString("dddd"));
                    }
                case "ShortWeekday":
                    {
                        return (dt.ToString("ddd"));
                    }
                case "Day":
                    {
                        return (dt.Day.ToString());
                    }
                case "0Day":
                    {
                        return (dt.ToString("dd"));
                    }
                case "Hour":
                    {
                        return (dt.Hour.ToString());
                    }
                case "0Hour":
                    {
                        return (dt.ToString("HH"));
                    }
                case "Hour12":
                    {
                        // A lone "h" would be read as a standard format specifier and throw
                        // FormatException; the "%" makes it the custom hour-in-12 pattern without
                        // a leading zero.
                        return (dt.ToString("%h"));
                    }
                case "0Hour12":
                    {
                        return (dt.ToString("hh"));
                    }
                case "Minute":
                    {
                        return (dt.Minute.ToString());
                    }
                case "0Minute":
                    {
                        return (dt.ToString("mm"));
                    }
                case "Second":
                    {
                        return (dt.Second.ToString());
                    }
                case "0Second":
                    {
                        return (dt.ToString("ss"));
                    }
                case "AMPM":
                    {
                        return (dt.ToString("tt"));
                    }
                case "CertSerialNumber":
                    {
                        return ((c.isMouse) ? "" : c.serialNumber);
                    }
                case "CertSubjectName":
                    {
                        return ((c.isMouse) ? "" : c.subjectName);
                    }
                case "CertIssuerName":
                    {
                        return ((c.isMouse) ? "" : c.issuer);
                    }
                case "CertThumbprint":
                    {
                        return ((c.isMouse) ? "" : c.thumbprint);
                    }
                case "CertValidFrom":
                    {
                        return ((c.isMouse) ? "" : c.validFrom.ToString("yyyy-M-d H:m:s"));
                    }
                case "CertValidTo":
                    {
                        return ((c.isMouse) ? "" : c.validTo.ToString("yyyy-M-d H:m:s"));
                    }
                case "CertEDIPI":
                    {
                        // Extracts a ten-digit number from the subject name, or "" when the name
                        // does not have the expected shape.
                        return ((c.isMouse) ? "" : this.getEDIPI(c.subjectName));
                    }

                default:
                    {
                        return (this.mapAutoTextFromRegistry(token));
                    }
            }
        }

        /// <summary>
        /// True when every character is a digit; an empty string also returns true, and
        /// Char.IsDigit accepts Unicode decimal digits as well as ASCII ones.
        /// </summary>
        private bool isNumber(string s)
        {
            foreach (var x in s)
            {
                if (!System.Char.IsDigit(x))
                {
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// Splits on '.', needs 3 or 4 parts and returns the last part when it is exactly 10
        /// digits. With 4 parts the third must be exactly 2 digits: "A.B.1234567890" and
        /// "A.B.12.1234567890" give "1234567890", while "A.B.1.1234567890" gives "".
        /// </summary>
        private string getEDIPI(string s)
        {
            string[] splitted = s.Split('.');
            if ((splitted.Length != 3) && (splitted.Length != 4))
            {
                return (string.Empty);
            }

            if (splitted.Length == 4)
            {
                if (splitted[2].Length != 2)
                {
                    return (string.Empty);
                }

                if (!this.isNumber(splitted[2]))
                {
                    return (string.Empty);
                }

            }

            string last = splitted[(splitted.Length - 1)];
            if (last.Length != 10)
            {
                return (string.Empty);
            }

            if (!this.isNumber(last))
            {
                return (string.Empty);
            }

            return (last);
        }

        /// <summary>
        /// Fills or restores the autotext fields bound to a signature block. The framework returns
        /// a flat list of pairs, field name then template, so entry i is a field and entry i + 1 is
        /// its template. Pairs with an empty field or template are skipped. When signing, the
        /// current field text is saved in undoMap_; when undoing, that saved text is written back
        /// (a field with none saved is left empty) and no template is parsed.
        /// </summary>
        private bool handleAutoTextFields(bool isUndo, string sig, string sigBlock, variant_interface.CertificateInfoLocalManagedCopy c)
        {
            List<string> autoText = new List<string>();
            bool dummy = false;
            this.framework_.getBoundData(sigBlock, autoText, ref dummy, ref dummy);
            // Commits the view first so the text saved in undoMap_ is the field's current value.
            this.ip_.View.ForceUpdate();
            for (int i = 0; i < autoText.Count; i += 2)
            {
                string field = autoText[i];
                if ((field == null) || (field.Length == 0))
                {
                    continue;
                }

                string text = autoText[i + 1];
                if ((text == null) || (text.Length == 0))
                {
                    continue;
                }

                // The split field path is turned into a qualified name under "my:", and only the
                // first element with that tag is written.
                string qualifiedField = "my:" + Office_AddIn.CONSTANTS.getQualifiedNameOfSplittedPath(field);
                Xml.IXMLDOMNodeList lst = this.ip_.DOM.getElementsByTagName(qualifiedField);
                if ((lst != null) && (lst.length != 0))
                {
                    if (!isUndo)
                    {
                        this.undoMap_[field] = lst[0].text;
                    }
                    // Clean autotext field before writing.
                    lst[0].text = "";
                    // Write authotext fields.
                    string parsed = (isUndo && this.undoMap_.ContainsKey(field)) ? this.undoMap_[field] : "";
                    int pxy = 0;
                    // Template parsing runs only when signing. Text outside angle brackets is
                    // copied and each bracketed token is replaced by mapAutoText: "By <Signer> at
                    // <Time>" gives "By " + signer + " at " + the hour and minute. An unclosed "<"
                    // ends parsing, so "A <Signer" gives "A ".
                    while (!isUndo)
                    {
                        int last = text.IndexOf('<', pxy);
                        if (-1 == last)
                        {
                            parsed += text.Substring(pxy);
                            break;
                        }

                        // Check for invalid accesses inside.
                        if ((last - pxy) > 0)
                        {
                            parsed += text.Substring(pxy, last - pxy);
                        }

                        pxy = text.IndexOf('>', last);
                        if (-1 == pxy)
                        {
                            break;
                        }

                        ++last;
                        // The token is the text between the angle brackets, so "<<Signer>"
                        // produces the key "<Signer", which matches no case and goes to the user
                        // field preferences.
                        string key = text.Substring(last, pxy - last);
                        parsed += this.mapAutoText(key, c);
                        ++pxy;
                    }

                    lst[0].text = parsed;
                }
            }

            // Refreshes the view again after the fields have been written.
            this.ip_.View.ForceUpdate();
            return (true);
        }

        private bool setAutoTextFields(string sig, string sigBlock, variant_interface.CertificateInfoLocalManagedCopy c)
        {
            return (this.handleAutoTextFields(false, sig, sigBlock, c));
        }

        /// <summary>
        /// A default certificate struct is enough because no template is parsed when undoing.
        /// </summary>
        private bool undoAutoTextFields(string sig, string sigBlock)
        {
            variant_interface.CertificateInfoLocalManagedCopy dummy = new variant_interface.CertificateInfoLocalManagedCopy(); 
            return (this.handleAutoTextFields(true, sig, sigBlock, dummy));
        }

        /// <summary>
        /// Order matters here. Autotext fields are written before the form data is collected, so
        /// the filled-in values become part of the signed content. Only after every hidden slot has
        /// been written is the block marked signed. A failing framework step puts the autotext
        /// fields back. A failing hidden-node write means the form lacks the expected slots and is
        /// reported as DAMAGED_SOLUTION.
        /// </summary>
        private int doSigningProcess(string signatureBlock, int X, int Y, int dlgX, int dlgY)
        {
            // A non-zero result aborts before anything in the form changes.
            variant_interface.CertificateInfoLocalManagedCopy info = (variant_interface.CertificateInfoLocalManagedCopy)(this.framework_.startSigningProcess(X, Y, dlgX, dlgY));
            if (info.result != 0)
            {
                return (info.result);
            }

            // The qualified block name is the key of this block's hidden slots and of its autotext
            // bookkeeping.
            string signatureBlockName = Office_AddIn.CONSTANTS.getQualifiedNameOfSplittedPath(signatureBlock);
            // Store Autotext fields, if defined.
            this.setAutoTextFields(signatureBlockName, signatureBlock, info);

            List<variant_interface.FieldInfo> uv = new List<variant_interface.FieldInfo>();
            List<string> viewsParam = new List<string>();
            List<string> previousSignaturesParam = new List<string>();
            int ret = this.prepareParams4SigningOrVerification(true,
                                                               this.ip_,
                                                               signatureBlock,
                                                               uv,
                                                               viewsParam,
                                                               previousSignaturesParam);
            if (ret != (int)Office_AddIn.IERRORS.ALL_OK)
            {
                this.undoAutoTextFields(signatureBlockName, signatureBlock);
                return (ret);
            }

            // The framework fills these four values; they are stored below in the PEM,
            // CERT_THUMBPRINT, COMMITMENT_MESSAGE and ARG_SIGN slots in that order, with the extra
            // data block going to ROUTING_PROCEDURE.
            string pem = null;
            string gifPos = null;
            string args = null;
            string instruction = null;

            // Both picture buffers are cleared so bytes from an earlier signing do not mix with
            // the new picture. The main picture uses the caller's X and Y; the dialog picture gets
            // a fixed 315 by 56 instead of dlgX and dlgY.
            this.picture_.Clear();
            variant_interface.PictureHolder holder = new variant_interface.PictureHolder(this.picture_, X, Y);

            this.dlgPicture_.Clear();
            variant_interface.PictureHolder dlgHolder = new variant_interface.PictureHolder(this.dlgPicture_, 315, 56);
            ret = this.framework_.doSigningProcess(uv,
                                                   viewsParam,
                                                   previousSignaturesParam,
                                                   ref pem,
                                                   ref gifPos,
                                                   ref args,
                                                   ref instruction,
                                                   holder,
                                                   dlgHolder);
            if (ret != (int)Office_AddIn.IERRORS.ALL_OK)
            {
                this.undoAutoTextFields(signatureBlockName, signatureBlock);
                return (ret);
            }

            string encBlock = null;
            ret = this.framework_.getEncExtraDataBlock(ref encBlock);
            if (ret != (int)Office_AddIn.IERRORS.ALL_OK)
            {
                this.undoAutoTextFields(signatureBlockName, signatureBlock);
                return (ret);
            }

            try
            {
                this.setHiddenNodeValue(signatureBlockName, (int)LOCATION.PEM, pem);
                this.setHiddenNodeValue(signatureBlockName, (int)LOCATION.CERT_THUMBPRINT, gifPos);
                this.setHiddenNodeValue(signatureBlockName, (int)LOCATION.COMMITMENT_MESSAGE, args);
                this.setHiddenNodeValue(signatureBlockName, (int)LOCATION.ARG_SIGN, instruction);
                this.setHiddenNodeValue(signatureBlockName, (int)LOCATION.ROUTING_PROCEDURE, encBlock);
            }
            catch (System.Exception)
            {
                // Invalid inforpath solution?
                return Office_AddIn.INTERNAL_ERRORS.DAMAGED_SOLUTION;
            }

            // Marking the block signed comes last, after all slots hold their values, followed by
            // the log line and a redraw; relay throws when no view is attached.
            this.framework_.signCurrentSignature(signatureBlock, false, true);
            this.relay((int)Office_AddIn.TAGTYPE.SHOW_LOG, this.getLastAuditLogLine());
            this.displayInfo();

            return (0);
        }

        public void fireCbks()
        {
            this.framework_.fireCbks();
        }

        /// <summary>
        /// Rebuilds statusMap_ from scratch. Each signed block is verified again and its result
        /// recorded under its full name. A block reported as SIGS_NOT_SYNC is undone, which clears
        /// its slots and restores its autotext, and is recorded as -1. The method returns ALL_OK
        /// whatever the individual results were.
        /// </summary>
        public int verify()
        {
            this.statusMap_.Clear();
            IList<string> fullSigNames = this.framework_.getSignatures();
            foreach (string name in fullSigNames)
            {
                if (!this.isSigned(name))
                {
                    continue;
                }

                int ret = this.verify(name);
                if (ret == (int)IERRORS.SIGS_NOT_SYNC)
                {
                    string undoSig = Office_AddIn.CONSTANTS.getQualifiedNameOfSplittedPath(name);
                    this.undoImpl(undoSig);
                    this.statusMap_.Add(name, -1);
                }
                else
                {
                    this.statusMap_.Add(name, ret);
                }

            }

            return ((int)Office_AddIn.IERRORS.ALL_OK);
        }

        /// <summary>
        /// Collects the same inputs signing used and verifies them against the stored PEM and
        /// commitment message slot. An empty PEM gives BLOCK_NOT_SIGNED. Any exception inside the
        /// try, such as a missing hidden slot, gives DAMAGED_SOLUTION; errors while preparing the
        /// inputs are returned before it.
        /// </summary>
        private int verify(string signatureBlock)
        {
            List<variant_interface.FieldInfo> uv = new List<variant_interface.FieldInfo>();
            List<string> viewsParam = new List<string>();
            List<string> previousSignaturesParam = new List<string>();

            int ret = this.prepareParams4SigningOrVerification(false,
                                                               this.ip_,
                                                               signatureBlock,
                                                               uv,
                                                                    viewsParam,
                                                                    previousSignaturesParam);
            if (ret != (int)Office_AddIn.IERRORS.ALL_OK)
            {
                return(ret);
            }

            try
            {
                string qualifiedSigName = Office_AddIn.CONSTANTS.getQualifiedNameOfSplittedPath(signatureBlock);
                string sigBlock = this.getHiddenNodeValue(qualifiedSigName, (int)LOCATION.PEM);
                string messageLocation = this.getHiddenNodeValue(qualifiedSigName, (int)LOCATION.COMMITMENT_MESSAGE);

                // The block might be new!
                if (sigBlock.Length == 0)
                {
                    return (Office_AddIn.VALIDATE_ERRORS.BLOCK_NOT_SIGNED);
                }

                ret = this.framework_.verify(sigBlock,
                                             uv,
                                             viewsParam,
                                             previousSignaturesParam,
                                             messageLocation);

                return (ret);
            }
            catch
            {
                return Office_AddIn.INTERNAL_ERRORS.DAMAGED_SOLUTION;
            }
        }

        /// <summary>
        /// Writes to the live form. A missing slot makes getHiddenNode return null and this throws
        /// NullReferenceException, which doSigningProcess and verify catch and report as
        /// DAMAGED_SOLUTION.
        /// </summary>
        private void setHiddenNodeValue(string sig, int pos, string value)
        {
            Xml.IXMLDOMNode bindNode = this.getHiddenNode(this.ip_.DOM as Xml.IXMLDOMDocument3, sig, pos);
            bindNode.text = value;
        }

        /// <summary>
        /// Reads from the live form; a missing slot throws NullReferenceException in the same way
        /// as setHiddenNodeValue.
        /// </summary>
        private string getHiddenNodeValue(string sig, int pos)
        {
            Xml.IXMLDOMNode bindNode = this.getHiddenNode(this.ip_.DOM as Xml.IXMLDOMDocument3, sig, pos);
            return (bindNode.text);
        }

        /// <summary>
        /// Collects attributeName values from every element named node; elements without the
        /// attribute add nothing.
        /// </summary>
        private static IList<string> getNodeNamedAttributes(Xml.IXMLDOMDocument3 dom, string node, string attributeName)
        {
            IList<string> result = new List<string>();

            Xml.IXMLDOMNodeList selectSigningNode = dom.getElementsByTagName(node);
            foreach (Xml.IXMLDOMNode n in selectSigningNode)
            {
                Xml.IXMLDOMNode attributeType = n.attributes.getNamedItem(attributeName);
                if (attributeType != null)
                {
                    result.Add(attributeType.text);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the form manifest. It needs at least one xsf:file, to which "manifest.xsf" is
        /// added, plus the rootElement property and, for each xsf:view, its caption and the
        /// transform of its first mainpane. A missing file list or mainpane shows an alert and
        /// returns, leaving docInfo_ and sigs_ as they were.
        /// </summary>
        private void grabInfo(XDocument currentDoc)
        {
            Xml.IXMLDOMDocument3 dom = currentDoc.Solution.DOM as Xml.IXMLDOMDocument3;
            IList<string> files = AddInAction.getNodeNamedAttributes(dom, "xsf:file", "name");
            if ((null == files) || (files.Count <= 0))
            {
                this.ip_.UI.Alert(WelroLor.Properties.Resources.damagedManifest);
                return;
            }

            files.Add("manifest.xsf");

            // Find out the root of the document
            string root = AddInAction.findAttribute(dom, "//xsf:property [@name='rootElement']", "value");

            // Find out all views present in the document
            Xml.IXMLDOMNodeList views = dom.getElementsByTagName("xsf:view");
            IDictionary<string, string> viewNameFileMap = new Dictionary<string, string>();
            foreach (Xml.IXMLDOMNode view in views)
            {
                // Name
                Xml.IXMLDOMNode attName = view.attributes.getNamedItem("caption");
                Xml.IXMLDOMNode attFile = null;
                // The first main pane of a view
                foreach (Xml.IXMLDOMNode child in view.childNodes)
                {
                    if (child.baseName == "mainpane")
                    {
                        attFile = child.attributes.getNamedItem("transform");
                        break;
                    }
                }

                if (attFile == null)
                {
                    this.ip_.UI.Alert(WelroLor.Properties.Resources.damagedManifest);
                    return;
                }

                viewNameFileMap.Add(attName.text, attFile.text);
            }

            // docInfo_ is rebuilt on every call, while sigs_ is computed only on the first
            // successful call and then kept for the life of the instance.
            this.docInfo_ = new AddInAction.DocInfo(files, viewNameFileMap, root, currentDoc);
            if (null == this.sigs_)
            {
                this.sigs_ = this.getSignatures(currentDoc);
            }
        }

        public int hook(variant_interface.PRINT_DELEGATE pd)
        {
            return this.framework_.hook(pd);
        }


        /// <summary>
        /// Holds the manifest data for one form: the file list, the view caption to transform-file
        /// map, the root element name, and for each view a count of how often each node name is
        /// referenced.
        /// </summary>
        private class DocInfo : Office_AddIn.IDocInfo
        {
            public DocInfo(IList<string> files, IDictionary<string, string> viewNameFileMap, string root, XDocument doc)
            {
                this.files_ = files;
                this.rootElement_ = root;
                this.doc_ = doc;
                this.viewNameFileMap_ = viewNameFileMap;

                // Each view's transform file is loaded while the object is being built.
                foreach (string view in this.viewNameFileMap_.Keys)
                {
                    this.viewItems_.Add(view, this.getViewNodes(this.viewNameFileMap_[view]));
                }
            }

            public ICollection<string> getViews()
            {
                return (this.viewNameFileMap_.Keys);
            }

            public ICollection<string> getViewFiles()
            {
                return (this.viewNameFileMap_.Values);
            }

            public string getRoot()
            {
                return (this.rootElement_);
            }

            /// <summary>
            /// Counts references to each node name found in match and xd:binding attributes of one
            /// view file. When the attribute text yields more than one name, the second is used as
            /// the key. A repeated key makes Add throw ArgumentException, which is caught and
            /// turned into an increment, so two bindings to the same field give a count of 2.
            /// </summary>
            private IDictionary<string, int> getViewNodes(string view)
            {
                Xml.IXMLDOMDocument3 viewDom = AddInAction.createDOM(this.doc_, view, "xd");
                // XD:BINDING nodes apply always to a form field
                // the MATCH nodes in a DataObject element apply only when its id is used in the BINDING
                Xml.IXMLDOMNodeList allNodes = viewDom.selectNodes("//@match | //@xd:binding");

                IDictionary<string, int> hash = new Dictionary<string, int>(allNodes.length);

                foreach (Xml.IXMLDOMNode n in allNodes)
                {
                    string[] items = Office_AddIn.CONSTANTS.getQualifiedNames(n.text);
                    string hashName = (items.Length > 1) ? items[1] : items[0];

                    try
                    {
                        hash.Add(hashName, 1);
                    }
                    catch (System.ArgumentException)
                    {
                        ++hash[hashName];
                    }
                }

                return (hash);
            }

            public readonly IList<string> files_;
            private string rootElement_;
            private XDocument doc_;

            private IDictionary<string, string> viewNameFileMap_;
            // + String: view name
            // - String: node referenced in view
            // - int: number of references to the view
            private IDictionary<string, IDictionary<string, int>> viewItems_ = new Dictionary<string, IDictionary<string, int>>();
        }

        /// <summary>
        /// Current form; replaced through refreshDocument or setDoc.
        /// </summary>
        XDocument ip_;
        /// <summary>
        /// Target of relay; null until attach is called.
        /// </summary>
        Office_AddIn.IView view_;
        /// <summary>
        /// Framework accessor for this form's URI, fetched once in the constructor.
        /// </summary>
        variant_interface.IFrameworkAccessor framework_;

        /// <summary>
        /// Picture buffers filled during doSigningProcess and passed again to the framework when
        /// unbinding.
        /// </summary>
        List<byte> picture_ = new List<byte>();
        List<byte> dlgPicture_ = new List<byte>();

        /// <summary>
        /// Binding names of the signature controls in all views; null until grabInfo first runs,
        /// then never reassigned.
        /// </summary>
        IList<string> sigs_;

        /// <summary>
        /// Manifest data from the latest grabInfo; navigate and getSignatures need it.
        /// </summary>
        private DocInfo docInfo_;
        /// <summary>
        /// Form node of this control; its baseName is the signature name getSelf returns.
        /// </summary>
        private Xml.IXMLDOMNode selfNode_;
        /// <summary>
        /// Set by setPrintedOn and setPostSave.
        /// </summary>
        private bool isPostSave_;
        /// <summary>
        /// Only ever set to true, by setPrintedOn.
        /// </summary>
        private bool isPrinted_;

        /// <summary>
        /// Captured from the factory in setNewDocument; action builds a generic document only when
        /// it is true.
        /// </summary>
        private bool isNewDocument_;
        private string identity_;

        // Verification status of each signature, keyed by the signature with its path.
        Dictionary<string, int> statusMap_ = new Dictionary<string, int>();

        // Remembers what an autotext field held before signing, so undoing the signature can restore it.
        Dictionary<string, string> undoMap_ = new Dictionary<string, string>();
    }
}
