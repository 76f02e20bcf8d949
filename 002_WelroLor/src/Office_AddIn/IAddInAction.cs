using System;
using Microsoft.Office.Interop.InfoPath;
namespace Office_AddIn
{
	/// <summary>
	/// Type for functions that drive release actions on the shared data.
	/// </summary>
	public delegate int AUDIT();
	/// <summary>
	/// Type for function that when called  will drive generation of the result of a double signature. 
	/// </summary>
	public delegate void BIND(string signer,System.Collections.Generic.IList<string> f,bool isTemplateSigned,bool isPreviousSignatureSigned);
	/// <summary>
	/// Function called to show certificate info.
	/// </summary>
	public delegate int DISPLAY_CERT(string sig);
	/// <summary>
	/// A delegate that can be called when two string values are available as did for the InfoPath print activities.
	/// </summary>
	public delegate void DOUBLE_STRING_DELEGATE(string s,string ss);
	/// <summary>
	/// Respond to a request to produce a JSONiffied concatenation of strings indicating the content of the X-signature parameterization.
	/// Marked as ref because the C++ implementation uses  Attribute(cpp.ref).
	/// </summary>
	public delegate void GET_BOUND(string signatureBlock, ref System.Collections.Generic.IList<string> v,ref bool isTemplateSigned,ref bool isPreviousSignatureSigned);
	/// <summary>
	/// For code called from COM client that pushes an activity into the AddIn.
	/// One method is for the Sign activity  another is for print activities which sometimes have extra arguments.
	/// </summary>
	public interface IAddInAction
	{
		/// <summary>
		/// Drives generating X-signature or Y-signature - required parameterization. The "registration function".
		/// </summary>
		bool action<X>(X x, Office_AddIn.TagTypeLoadGenericDocument t);
		/// <summary>
		/// The two pairs of sizes are passed separately, one for the control and one for the
		/// signing dialog.
		/// </summary>
		int sign(int width, int height, int dlgWidth, int dlgHeight);
		/// <summary>
		/// The message code is routed untyped alongside an object payload; senders and receivers
		/// must agree on the payload type for each code.
		/// </summary>
		void relay(int message, object o);
		/// <summary>
		/// Hands the action a view to publish to; hasView and displayInfo(IView) depend on whether
		/// a view is attached.
		/// </summary>
		void attach(IView v);
		void dumpData();
		void unbind();
		/// <summary>
		/// Produces audit trail in rudimentary forma as an XML fragment.
		/// </summary>
		int audit(string dataType, string name, string value);
		/// <summary>
		/// Drive internal validation process
		/// </summary>
		int audit();
		/// <summary>
		/// Ends the action's use of its shared data, as done by AUDIT-typed delegates.
		/// </summary>
		void release();
		/// <summary>
		/// Audit Trail that has pulled in the data from the BraviTro Signature CryptoStore in the form of a list.
		/// </summary>
		void refreshLog();
		/// <summary>
		/// This is a wrap the document was approved or not. Not intended to be meaningful except when
		/// there is an audit trail and the document has not been modified since an approval action.
		/// </summary>
		bool isDocumentSigned();
		/// <summary>
		/// Diagnostic to tell if template is (has been) signed.
		/// </summary>
		bool isBound();
		/// <summary>
		/// Takes an untyped object so COM clients can pass the document without interop type
		/// binding.
		/// </summary>
		void setDoc(object ip);
		string getSelf();
		int verify();
		/// <summary>
		/// Generate the sequence of screens that contain approve.It Signature information.
		/// </summary>
		void displayInfo(IView v);
		/// <summary>
		/// Generate the sequence of screens that contain approve.It Signature information on the SigningScreen.
		/// </summary>
		void displayInfo();
		/// <summary>
		/// Runs the delegates registered through IInjector.
		/// </summary>
		void fireCbks();
		bool isPostSave();
		void undo();
		/// <summary>
		/// Predicate to say if the document is in process of being signed and is in its approved state.
		/// </summary>
		bool isSigned(string sig);
		/// <summary>Predicate asking if set new document call has been made.</summary>
		bool isNewDocument();
		/// <summary>Call to set flag to say we saw feedback that there is a new document encountered to be signed.</summary>
		void setNewDocument(string docURI);
		/// <summary>
		/// Fills the caller's list; myIdx is passed by ref so the index of mySig's own entry can be
		/// written back.
		/// </summary>
		void getCertificatesInfo(string mySig, System.Collections.Generic.IList<InfoPath_AddIn.CertificateInfoWithPict> ci, ref int myIdx);
		int displayCertificateInfo(string sig);
		string getIdentity();
		void setPrintedOn();
		void setPostSave();
		void refreshDocument(Microsoft.Office.Interop.InfoPath.XDocument ip);
		/// <summary>
		/// Returns an int status instead of throwing, in line with the other COM-facing members.
		/// </summary>
		int hook(variant_interface.PRINT_DELEGATE pd);
		bool hasView();
		bool  hasCertificate(string sig);
		/// <summary>
		/// Both instruction calls report through an int status; getInstruction writes the found
		/// value back through ref.
		/// </summary>
		int setInstruction(Microsoft.Office.Interop.InfoPath._XDocument3  doc, string key,string value);
		int getInstruction(Microsoft.Office.Interop.InfoPath._XDocument3  doc, string key, ref string value);
		/// <summary>
		/// The overload without a signature reports the state of the whole document, while the
		/// other is scoped to the given signature block.
		/// </summary>
		int getDocState();
		int getDocState(string sig);
		bool isDocSigned();
		/// <summary>
		/// Gives all signatures as one string, a shape that COM callers can carry.
		/// </summary>
		string getCompressedSignatures();
		string getRegPref(string key);
	}
	/// <summary>
	/// The display interface is designed to use with the AdviceOnly window types. 
	/// </summary>
	public interface IDisplay
	{
		/// <summary>
		/// Each audit line is drawn in its own color, so a caller can mark a line by its status.
		/// </summary>
		void appendAuditLine(string s,System.Drawing.Color color);
	}
	/// <summary>
	/// Interface declaration for information we want to show in the form about the documentation that is open.
	/// Document View state information is of course updateded upon new Active XDocument announcements.
	/// getViews and getViewFiles return an ICollections which is the case where there are several file elements
	/// naming the associated internal nodes.
	/// </summary>
	public interface IDocInfo
	{
		/// <summary>
		/// Returns collections because several file elements may name the views that belong to one
		/// document.
		/// </summary>
		System.Collections.Generic.ICollection<string> getViews();
		string getRoot();
		System.Collections.Generic.ICollection<string> getViewFiles();
	}
	/// <summary>
	/// Plug decorations into certain actions. 
	/// </summary>
	public interface IInjector
	{
		/// <summary>
		/// One overload exists per delegate type; which callback is replaced is chosen by the
		/// argument's type at compile time.
		/// </summary>
		void inject(VOID_DELEGATE voidDlgt);
		void inject(DOUBLE_STRING_DELEGATE dblDlgt);
		void inject(BIND dblDlgt);
		void inject(GET_BOUND dblDlgt);
		void inject(SIGN signDlgt);
	}
	/// <summary>
	/// Target for publish messages; isDisposed lets senders skip a view whose window is already
	/// closed.
	/// </summary>
	public interface IView
	{
		void publish(int message, object data);
		void isReady2Approve(bool b);
		bool isDisposed();
	}
	/// <summary>
	/// Receives the signature block and returns an int status to the caller.
	/// </summary>
	public delegate int SIGN(string signatureBlock);
	public delegate void VOID_DELEGATE();
}
