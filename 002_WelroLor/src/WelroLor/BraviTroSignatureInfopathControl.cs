/*
 * A WinForms control, exposed to COM, that the InfoPath host embeds on a form field so a user can
 * approve (sign), verify, undo and inspect signatures on the bound XML node. Init ties the control
 * to its node and document and either reuses or creates an IAddInAction, stored in a static
 * dictionary keyed by node name plus document URI and shared by every instance in the process. The
 * action calls back through IView.publish with numeric message codes, while mouse clicks and the
 * context menu route into approveImpl, verifyImpl and undoImpl. The static helpers find actions
 * whose key ends with a document URI, and one static audit log window is shared by all instances.
 */
namespace WelroLor
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;

    using System.Runtime.InteropServices;

    using Microsoft.Office.Interop.InfoPath.Xml;
    using Microsoft.Office.Interop.InfoPath;
    using InfoPath_AddIn;
    using Office_AddIn;


    /// <summary>
    /// AutoDual makes the public members callable by the COM host, and the fixed Guid is the class
    /// identity used for COM registration, so changing it breaks hosts that refer to it.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("08E623D3-BEAD-4BD3-8401-EFF51FD754CE")]
    public class BraviTroSignatureInfopathControl : UserControl, IObjectSafety, IComplexCOMControl, InfoPathControl, IView
    {
        ///
        /// <summary>
        /// this is class constructor
        /// </summary>
        ///

        public BraviTroSignatureInfopathControl()
        {
            // Builds the context menu and wires MouseDown to onMouseDown; Init, isReady2Approve
            // and the click handlers all rely on these menu items existing.
            InitializeComponent();
        }

        /// <summary>
        /// Bound XML node; its baseName is the name passed to the sign, verify and certificate
        /// queries on the action.
        /// </summary>
        private IXMLDOMNode domNode_;
        private XDocument xDocument_;
        private IAddInAction action_;
        private InfoPath_AddIn.AddInEvents events_;
        /// <summary>
        /// Static, so every control in the process writes to one audit log window; initLog
        /// recreates it when it is null or has been disposed.
        /// </summary>
        private static AuditLog aLog_;

        // value is linked to InfoPathControl property "ctrlData"
        public IXMLDOMNode Value
        {
            // Returns the node stored by Init, or null before Init has run.
            get
            {
                try
                {
                    return domNode_;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                IXMLDOMNode sd = domNode_;
            }
        }
        ///
        /// <summary>
        /// IObjectSafety functions for making complex control
        /// safe for initializing and scripting
        /// source: INITIALIZING AN ACTIVEX CONTROL BY USING PARAMETERS FROM AN XML ATTRIBUTE (MSDN http://support.microsoft.com/default.aspx?scid=kb;en-us;Q188204&sd=tech)
        /// </summary>
        /// 

        internal const Int32 DISPID_VALUE = 0, DISPID_ENABLED = 1, DISPID_TEST = 2;
        //
        // implemented interface IObjectSafety ensures
        // InfoPath can load and initialize this ActiveX
        //
        internal const Int32 INTERFACESAFE_FOR_UNTRUSTED_CALLER = 1;
        /// <summary>
        /// Bit flags OR-ed together in GetInterfaceSafetyOptions.
        /// </summary>
        internal const Int32 INTERFACESAFE_FOR_UNTRUSTED_DATA = 2;
        /// <summary>
        /// COM success HRESULT returned by both IObjectSafety methods.
        /// </summary>
        internal const Int32 S_OK = 0;
        //
        // interface exists so you can returns interface safety options for
        // interface and the interface safety options currently set for the interface,
        // epends on what capabilities you make availabe to have a ActiveX control with 
        // godd ideas what it can do 
        //
        int IObjectSafety.GetInterfaceSafetyOptions(ref System.Guid riid, out Int32 pdwSupportedOptions, out Int32 pdwEnabledOptions)
        {
            // each bit indicates that the corresponding action can be performed
            // on the interface clear, the interface is considered unsafe 
            // for scripting
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            // each bit indicates that the corresponding action has been de-activiated. 
            pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            // riid is ignored, so the same supported and enabled flags are reported for whatever
            // interface the host asks about.
            return S_OK;
        }

        //
        // ActiveX container asks if its enabled for scripting
        // 
        int IObjectSafety.SetInterfaceSafetyOptions(ref System.Guid riid, Int32 dwOptionSetMask, Int32 dwEnabledOptions)
        {
            //
            // there is only the case for interface IDispatch, however it could be extended
            // 
            return S_OK;
        }


        // implemented interface IComplexCOMControl
        public void Enable(bool vfEnabled)
        {
        }

        /// <summary>
        /// Concatenates node name and URI, for example node "approval" and URI "C:\f.xml" give
        /// "approvalC:\f.xml"; removeActions, getAction and setPostSaveOn depend on the URI being
        /// the key's suffix and match with EndsWith.
        /// </summary>
        private string getKey(InfoPathControlSite pControlSite)
       {
            String node = pControlSite.Node.nodeName;
            String uri = pControlSite.XDocument.URI;
            return node + uri;
       }
 

        //
        // implemented interface InfoPathControl
        //

        public bool isDisposed()
        {
            // Forwards Control.IsDisposed to the host.
            return IsDisposed;
        }


        private void BraviTroSignatureInfopathControl_HandleDestroyed(object o, EventArgs e)
        {
            CreateControl();
        }

        private void BraviTroSignatureInfopathControl_HandleCreated(object o, EventArgs e)
        {
        }


        // Allow Init only once: If help is called you come back in here when you are hosted by MS InfoPath an MS XDocument Version
        // if you call Central Infopath Controls CIC and you have your artifacts in Central, it may already be there, however but it will
        // never be removed so that you need to look into management in the central solution if it is from you or ignore it

        // implemented interface IComplexCOMControl+

        public void Init(InfoPathControlSite pControlSite)
        {
            // Node and document are stored first because the lines below and every later handler
            // read them.
            domNode_ = pControlSite.Node;
            xDocument_ = (XDocument)pControlSite.XDocument;
            Visible = true;

            // A window handle is required; throwing here happens before any action is looked up or
            // registered.
            if (!IsHandleCreated)
            {
                throw new Exception("no Handle");
            }

            String key = getKey(pControlSite);
            if (actions_.ContainsKey(key))
            {
                // reuse actions (like reopening the same document in the same session)
                action_ = actions_[key];
                // A reused action gets the current URI and XDocument object, since the object
                // passed in comes from this Init call.
                action_.setNewDocument(pControlSite.XDocument.URI);
                action_.refreshDocument(xDocument_);
            }
            else
            {
                // create new framework and action 
                action_ = new AddInAction(xDocument_, domNode_, key);

                // On failure the key is not registered, events_ is not created and displayInfo is
                // skipped, so a later Init with the same key tries loading again.
                bool success = action_.action(xDocument_, default(TagTypeLoadGenericDocument) /* useless in InfoPath */);
                if (!success)
                {
                    xDocument_.UI.Alert("Cannot load " + xDocument_.URI);
                    return;
                }
                // Registered before attachThis so the static helpers can find the action from then
                // on.
                actions_.Add(key,action_);
                attachThis();
                action_.setPostSave();
            }
            // events_ is only created for bound actions; onMouseDown checks isBound before
            // reaching approveImpl or verifyImpl, which call events_.attachModel.
            if (action_.isBound())
            {
                events_ = new InfoPath_AddIn.AddInEvents(xDocument_, action_, domNode_);

                // this is a new document or the value of this node is default
                // we unbind afterwards, otherwise we are required to save and close twice (the second time after unbinding)
                if (action_.isNewDocument())
                {
                    // Unbinding happens before the optional verify, per the comment above, so one
                    // save and close is enough.
                    action_.unbind(); 
                    if (action_.isDocumentSigned())
                    {
                        // verify as well
                        String pref = action_.getRegPref("Verification/AutoAuthenticate");
                        // Only the exact string "1" enables the dialog; any other value, including
                        // null, gives false.
                        Boolean displayAutoVDialog = (pref == "1" ? true : false);
                        verifyImpl(displayAutoVDialog);
                    }

                }
            }

            // Runs on every path that gets this far, both for reused and for newly created
            // actions.
            action_.displayInfo(this);
        }

        
        public void SaveState()
        {
        }

        // implemented interface IComplexCOMControl-

        public void Uninit()
        {
        }

        private void RestoreState()
        {
        }
        /// <summary>
        /// Print and save callback hooked by publish message 6; only codes 0 and 100 are handled,
        /// and any other code does nothing.
        /// </summary>
        private void print_cbk(int i)
        {
            switch (i)
            {
                case 0:
                case 100:
                    // Code 0 is logged with option 1 and code 100 with option 3.
                    int opt = (i == 0 ? 1 : 3);
                    variant_pp.FrameworkAccessorFactory.addPrintSaveToLog(xDocument_.URI,
                        opt);
                    action_.refreshLog();
                    variant_pp.FrameworkAccessorFactory.dumpAuditLog(xDocument_.URI);

                    // set any associated action posted save printed
                    foreach (AddInAction action in actions_.Values)
                    {
                        // Marks every action in the static dictionary, including those of other
                        // documents, not only the actions for this URI.
                        action.setPrintedOn();
                    }

                    break;
            }
        }


        /// <summary>
        /// Keys are collected first because removing entries while enumerating a Dictionary throws
        /// InvalidOperationException.
        /// </summary>
        public static void removeActions(String docURI)
        {
            List<String> toBeRemoved = new List<string>();
            foreach (String key in actions_.Keys)
            {
                if (key.EndsWith(docURI))
                    toBeRemoved.Add(key);
            }
            // The framework for the URI is removed before the matching keys are dropped, and it is
            // removed even if no key matched.
            AddInAction.removeFramework(docURI);
            foreach (String key in toBeRemoved)
                actions_.Remove(key);
        }

        /// <summary>
        /// Returns the first action whose key ends with uri and that has a view, or null; when
        /// several match, which one comes first depends on Dictionary enumeration order.
        /// </summary>
        public static IAddInAction getAction(String uri) {
            foreach (String key in actions_.Keys)
            {
                if (key.EndsWith(uri))
                {
                    IAddInAction action = actions_[key];
                    if(action.hasView())
                        return action;
                }
            }
            return null;
        }


        /// <summary>
        /// Calls setPrintedOn on each action whose key ends with uri; with no match it does
        /// nothing.
        /// </summary>
        public static void setPostSaveOn(String uri)
        {
            foreach (String key in actions_.Keys)
            {
                if (key.EndsWith(uri))
                {
                    actions_[key].setPrintedOn();
                }
            }
        }

        /////// implement IView

        public void publish(int message, object data)
        {
            // Message codes sent by the action; 8 to 11, 14 and any unknown code are ignored.
            switch (message)
            {
                case 6:// hook for below
                    // Verifies without a dialog and then hooks print_cbk so later print and save
                    // notifications reach this control.
                    verifyImpl(false);
                    action_.hook(new variant_interface.PRINT_DELEGATE(print_cbk));
                    break;

                case 7:
                    // data is either a byte array holding an image or null, which selects the
                    // default unapproved picture.
                    displayImage(data);
                    break;
                case 12:
                    // Needs aLog_ to have been created by an earlier initLog call, since the field
                    // is static and only set there.
                    aLog_.appendAuditLine((String)data, Color.Black);
                    break;
                case 13:
                    verifyImpl(false);
                    break;
                case 15:
                    xDocument_.UI.Alert((String)data);
                    break;
                case 16:
                    verifyImpl(true); // "all speaking" and maximizing window (if old) 
                    break;
                case 8:
                case 9:
                case 10:
                case 11:
                case 14:
                default:
                    break;
            }
        }
        /// <summary>
        /// undo/verify/approve - store this state 
        /// </summary>
        /// <param name="state"></param>
        public void isReady2Approve(bool state)
        {
            // state is true when the node is unsigned (see onMouseDown), so Verify is offered only
            // for signed nodes and Approve only for unsigned ones.
            verifyApprovalToolStripMenuItem.Enabled = !state;
            viewToolStripMenuItem.Enabled = action_.hasCertificate(domNode_.baseName);
            String pref = action_.getRegPref("Signing/AllowUndo");
            Boolean undoEnabled = (pref == "1" ? true : false);

            if (undoEnabled)
            {
                // Undo needs the registry value "1", no post-save and a signed node; for example
                // "1", not post-saved and signed (state false) gives enabled.
                undoEnabled = !action_.isPostSave() && !state;
            }
            undoToolStripMenuItem.Enabled = undoEnabled;
            approveToolStripMenuItem.Enabled = state;
        }

        private void onMouseDown(object sender, MouseEventArgs e)
        {
            // Unbound templates only get an alert; neither the menu nor signing is reachable.
            if (!action_.isBound())
            {
                xDocument_.UI.Alert(Properties.Resources.tmplNotBound);
                return;
            }

            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    isReady2Approve(!action_.isSigned(domNode_.baseName));
                    contextMenuStrip1.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
                else // undersign
                {
                    // Any button other than the right one signs an unsigned node, or verifies a
                    // signed one with the dialog.
                    if (!action_.isSigned(domNode_.baseName))
                    {
                        approveImpl();
                    }
                    else
                    {
                        verifyImpl(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown as an alert and not passed back to the COM host.
                xDocument_.UI.Alert("Exception: " + ex.Message);
            }
        

        }

        /// <summary>
        /// Keyed by getKey and shared by all instances; entries remain until removeActions drops
        /// them.
        /// </summary>
        private static Dictionary<String, IAddInAction> actions_ = new Dictionary<string, IAddInAction>();


        private void initLog()
        {
            if ((aLog_ == null) || aLog_.IsDisposed)
            {
                aLog_ = new AuditLog();
                aLog_.appendAuditLine("n/a|" + getNowGMT() + "|log initialized", Color.Black);
            }
            // Rebinds the shared log to the audit delegate of whichever control called initLog
            // last.
            aLog_.inject(new AUDIT(action_.audit));
            aLog_.Visible = false;
        }

        // sign
        private void approveImpl()
        {
            initLog();

            // The previous cursor is kept so the finally block can restore it on every path.
            Cursor old = displayCursor(Cursors.WaitCursor);
            // Shows the approving picture scaled to the control and keeps the previous background
            // so it can be restored if signing fails.
            Image current = resizeImage(Properties.Resources.ApprovingReduced, Size);
            Image readyToSign = displayImage(current);
            try
            {
                // View and model are reattached to this control before signing so the action's
                // callbacks reach it.
                attachThis();
                events_.attachModel(action_);

                int res = action_.sign(Width, Height, 315, 56);
                // Result 0 means success; the following silent verify repaints the control.
                if (res == 0)
                {
                    verifyImpl(false); // Signed so verify - will cause approved image painted
                }
                else
                {
                    // Result 5 restores the picture without an alert; every other nonzero result
                    // is appended to the error text.
                    if (res != 5)
                        xDocument_.UI.Alert(Properties.Resources.signingError + res);
                    displayImage(readyToSign);
                }

             }
            catch (Exception ex)
            {
                xDocument_.UI.Alert("Error in approval process: " + ex.Message);
                displayImage(readyToSign);
            }
            finally
            {
                displayCursor(old);
            }

        }

        private static String getNowGMT()
        {
            // Local time converted to UTC, formatted as abbreviated weekday and month, day,
            // 24-hour time, four-digit year and the literal text UTC; names follow the current
            // culture.
            DateTime now = DateTime.Now.ToUniversalTime();
            return now.ToString("ddd MMM dd HH:mm:ss yyyy UTC");
        }




        /// <summary>
        /// Sets the given cursor and returns the previous one so the caller can restore it.
        /// </summary>
        private Cursor displayCursor(Cursor c)
        {
            Cursor cur = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = c;
            return cur;
        }

  
        /// <summary>
        /// Passed to VerifierForm to show one signature's certificate; displayCertificateInfo
        /// instead looks up by the node's baseName.
        /// </summary>
        private int displayCertificateInfoWithSig(String sig)
        {
            return action_.displayCertificateInfo(sig);
        }
        private int displayCertificateInfo()
        {
            return action_.displayCertificateInfo(domNode_.baseName);
        }
        /// <summary>
        /// Verification failures only raise an alert; the certificate list is still loaded and the
        /// dialog still shown when asked for.
        /// </summary>
        private void verifyImpl(bool displayVerifyDlg)
        {
            initLog();


            Cursor old = displayCursor(System.Windows.Forms.Cursors.WaitCursor);
            try
            {
                action_.verify();

                // get back - they are changed since unsigned fields are removed
                attachThis();
                events_.attachModel(action_);
                action_.fireCbks();
            }
            catch (Exception e)
            {
                xDocument_.UI.Alert("Failure in verify:" + e.Message);
            }
            finally
            {
                displayCursor(old);
            }



            // load data to be displayed
            IList<CertificateInfoWithPict> certsInfo = new List<CertificateInfoWithPict>();
            // Starts at -1 and is passed by ref so getCertificatesInfo can set it while filling
            // certsInfo.
            int anyInvalid = -1;
            action_.getCertificatesInfo(domNode_.baseName, /* in */certsInfo, /* out */ref anyInvalid);
            action_.audit();


            if (!displayVerifyDlg)
                return;
 
 
            // The modal form is disposed by the using block once ShowDialog returns.
            using (VerifierForm myForm = new VerifierForm(aLog_, 
                new AUDIT(displayCertificateInfo),
                new DISPLAY_CERT(displayCertificateInfoWithSig)))
            {
                myForm.setStatus(certsInfo, anyInvalid); 
                myForm.ShowDialog();
            }
        }


        /// <summary>
        /// Swaps the background image and returns the previous one for callers to restore; the old
        /// image is not disposed here.
        /// </summary>
        private Image displayImageImpl(Image img)
        {
            try
            {
                if (!IsHandleCreated)
                {
                    throw new Exception("No handle");
                }

                Image old = null;
                SuspendLayout();
                old = BackgroundImage;
                BackgroundImage = img;
                BackgroundImageLayout = ImageLayout.Center;
                BackColor = SystemColors.Window;
                return old;
            }
            finally
            {
                Refresh();
                ResumeLayout();
            }
        }
        /// <summary>
        /// Calls with an Image argument resolve to this overload, while publish passes an object
        /// and so reaches the byte-array overload below.
        /// </summary>
        private Image displayImage(Image img)
        {
            return displayImageImpl(img);
        }


        /// <summary>
        /// Scales uniformly by the smaller of the two ratios so the picture fits inside size; for
        /// example 300x100 into 172x47 gives ratios 0.573 and 0.47, so 0.47 and a 141x47 result,
        /// with the int casts truncating.
        /// </summary>
        private static Image resizeImage(Image imgToResize, Size size)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);

            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // The new bitmap belongs to the caller; only the Graphics object is disposed here.
            Bitmap b = new Bitmap(destWidth, destHeight);

            Graphics g = Graphics.FromImage((Image)b);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
           
             g.Dispose();
            return b;
        }

        private void displayImage(Object data)
        {
            Image img = null;

            if(data != null)
            {
                // The cast throws InvalidCastException if data is not a byte array.
                byte [] bmp = (byte[])data;
                img = GetBitmapFromByteArray(bmp);
            }
            else
            { // resize
                Image tmpImg =Properties.Resources.UnappprovedBitmapReduced;
 
                // Without image data the default unapproved picture is scaled to the control's
                // current size.
                img = resizeImage(tmpImg, Size);
            }
            displayImageImpl(img);
        }


  

        private void attachThis()
        {
            action_.attach(this);
        }
        /// <summary>
        /// Attaches first so the undo's callbacks update this control.
        /// </summary>
        private void undoImpl()
        {
            attachThis();
            action_.undo();
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            undoImpl();
        }

        private void verifyApprovalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.verifyImpl(true); // "speaking"
        }

        private void approveToolStripMenuItem_Click(object sender, EventArgs e)
        {
             approveImpl();
        }

        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            displayCertificateInfo();
        }
        /// <summary>
        /// Copies the bytes into a MemoryStream and builds the Bitmap from it; the stream is left
        /// open because a Bitmap created from a stream needs that stream for its lifetime.
        /// </summary>
        private static Bitmap GetBitmapFromByteArray(byte[] BMPArray)
        {

            MemoryStream ms = new MemoryStream();
            ms.Write(BMPArray, 0, BMPArray.Length);
            Bitmap bmp = new Bitmap(ms);
            return bmp;


        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.approveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verifyApprovalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.approveToolStripMenuItem,
            this.verifyApprovalToolStripMenuItem,
            this.undoToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(206, 92);
            // 
            // approveToolStripMenuItem
            // 
            this.approveToolStripMenuItem.Name = "approveToolStripMenuItem";
            this.approveToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.approveToolStripMenuItem.Text = "Approve...";
            this.approveToolStripMenuItem.Click += new System.EventHandler(this.approveToolStripMenuItem_Click);
            // 
            // verifyApprovalToolStripMenuItem
            // 
            this.verifyApprovalToolStripMenuItem.Name = "verifyApprovalToolStripMenuItem";
            this.verifyApprovalToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.verifyApprovalToolStripMenuItem.Text = "Verify Approval...";
            this.verifyApprovalToolStripMenuItem.Click += new System.EventHandler(this.verifyApprovalToolStripMenuItem_Click);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.undoToolStripMenuItem.Text = "Undo Approval";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Enabled = false;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.viewToolStripMenuItem.Text = "View Signer Certificate...";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // BraviTroSignatureInfopathControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "BraviTroSignatureInfopathControl";
            this.Size = new System.Drawing.Size(172, 47);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onMouseDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns the context menu, which Dispose releases through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem verifyApprovalToolStripMenuItem;
        private ToolStripMenuItem approveToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;

        #region IComplexCOMControl Members

        /// <summary>
        /// Forwards the host's Enabled property to Control.Enabled; this is separate from the empty
        /// Enable method.
        /// </summary>
        bool Microsoft.Office.Interop.InfoPath.IComplexCOMControl.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
               Enabled = value;
            }
        }

        #endregion
    }
}
