using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;

// The managed state of a GenericDocument, kept in its slot at +72. The field values themselves are
// in the document's form_view map, the audit log in its ElementBlock at +40.
internal class DocumentState
{
	internal class Binding
	{
		// Pairs: field name, autotext template ("" when none).
		public List<string> Fields = new List<string>();
		public bool TemplateSigned;
		public bool PreviousSigned;
	}

	internal class Signature
	{
		public bool Signed;
		// The last verify found it invalid.
		public bool Invalid;
		public bool Mouse;
		// The signatures before it when it was signed; null until it is signed or unbound.
		public List<string> Previous;
	}

	public readonly List<string> Fields = new List<string>();
	public readonly Dictionary<string, int> Types = new Dictionary<string, int>();
	public readonly List<string> SignatureFields = new List<string>();
	public readonly Dictionary<string, Binding> Bindings = new Dictionary<string, Binding>();
	public readonly Dictionary<string, Signature> Signatures = new Dictionary<string, Signature>();
	// The signature named by the last getSigBlockInfo.
	public string Current;
	// The signing dialog's choice, used by the next doSigningProcess.
	public Bitmap Drawing;
	public X509Certificate2 Certificate;
	public string Signer;
	public DateTime SignTime;
	// The field whose change the last audit call logged.
	public string Logged;
	// Log lines already written by dumpAuditLog.
	public int DumpedLines;

	public Signature GetSignature(string name)
	{
		Signature s;
		if (!Signatures.TryGetValue(name, out s))
		{
			s = new Signature();
			Signatures.Add(name, s);
		}
		return s;
	}

	public bool IsKnown(string name)
	{
		return name != null && (SignatureFields.Contains(name) || Bindings.ContainsKey(name));
	}

	// A name matches a field by its full path or, failing that, by its last path segment.
	public string FindField(string name)
	{
		if (name == null)
		{
			return null;
		}
		if (Types.ContainsKey(name))
		{
			return name;
		}
		string last = LastSegment(name);
		foreach (string f in Fields)
		{
			if (LastSegment(f) == last)
			{
				return f;
			}
		}
		return null;
	}

	public static string LastSegment(string path)
	{
		int i = path.LastIndexOfAny(new char[] { '\\', '/' });
		return i < 0 ? path : path.Substring(i + 1);
	}
}
