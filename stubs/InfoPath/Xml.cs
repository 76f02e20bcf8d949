// Stands in for the MSXML DOM that InfoPath hands out (Microsoft.Office.Interop.InfoPath.Xml):
// the interfaces the code uses, implemented over System.Xml.
// As in MSXML: whitespace-only text is dropped on load, load/loadXML return false instead of
// throwing, getElementsByTagName matches the literal qualified name, XPath prefixes come from
// setProperty("SelectionNamespaces", "xmlns:p='uri' ..."), attributes include the xmlns
// declarations, and removeNamedItem returns null for an absent item.
// Differences: nodeTypedValue is always the text (a string); dataType is the schema type of a
// node of a validated form ("integer", "double", ...) and "string" for any other node.
// A path that is not rooted is read from the folder of the form's solution; backslashes are
// turned into the local separator.
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;

namespace Microsoft.Office.Interop.InfoPath.Xml
{
    public enum DOMNodeType
    {
        NODE_INVALID, NODE_ELEMENT, NODE_ATTRIBUTE, NODE_TEXT, NODE_CDATA_SECTION, NODE_ENTITY_REFERENCE,
        NODE_ENTITY, NODE_PROCESSING_INSTRUCTION, NODE_COMMENT, NODE_DOCUMENT, NODE_DOCUMENT_TYPE,
        NODE_DOCUMENT_FRAGMENT, NODE_NOTATION
    }

    public interface IXMLDOMNode
    {
        string nodeName { get; }
        string baseName { get; }
        DOMNodeType nodeType { get; }
        string text { get; set; }
        string xml { get; }
        object nodeTypedValue { get; }
        object dataType { get; }
        IXMLDOMNamedNodeMap attributes { get; }
        IXMLDOMNodeList childNodes { get; }
        IXMLDOMNode appendChild(IXMLDOMNode newChild);
        IXMLDOMNode selectSingleNode(string queryString);
        IXMLDOMNodeList selectNodes(string queryString);
    }

    public interface IXMLDOMElement : IXMLDOMNode
    {
    }

    public interface IXMLDOMAttribute : IXMLDOMNode
    {
    }

    public interface IXMLDOMDocument : IXMLDOMNode
    {
        IXMLDOMElement documentElement { get; }
        bool validateOnParse { get; set; }
        bool load(object xmlSource);
        bool loadXML(string bstrXML);
        void save(object destination);
        IXMLDOMElement createElement(string tagName);
        IXMLDOMAttribute createAttribute(string name);
        IXMLDOMNodeList getElementsByTagName(string tagName);
    }

    public interface IXMLDOMDocument2 : IXMLDOMDocument
    {
        void setProperty(string name, object value);
    }

    public interface IXMLDOMDocument3 : IXMLDOMDocument2
    {
    }

    public interface IXMLDOMNodeList : IEnumerable
    {
        int length { get; }
        IXMLDOMNode this[int index] { get; }
        // MSXML's item(i) is a named indexed property; C# reaches it as list.item[i].
        IXMLDOMNodeList item { get; }
    }

    public interface IXMLDOMNamedNodeMap : IEnumerable
    {
        int length { get; }
        IXMLDOMNode getNamedItem(string name);
        IXMLDOMNode setNamedItem(IXMLDOMNode newItem);
        IXMLDOMNode removeNamedItem(string name);
    }

    internal class DOMNode : IXMLDOMNode
    {
        internal static readonly ConditionalWeakTable<XmlNode, DOMNode> wrappers = new ConditionalWeakTable<XmlNode, DOMNode>();

        internal readonly XmlNode node;

        internal DOMNode(XmlNode node)
        {
            this.node = node;
        }

        /// <summary>The one wrapper of a System.Xml node, so the same node is always the same object.</summary>
        public static IXMLDOMNode Wrap(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            return wrappers.GetValue(node, n =>
                n is XmlDocument ? new DOMDocument((XmlDocument)n)
                : n is XmlElement ? new DOMElement(n)
                : n is XmlAttribute ? (DOMNode)new DOMAttribute(n)
                : new DOMNode(n));
        }

        public string nodeName { get { return node.Name; } }

        public string baseName { get { return node.NodeType == XmlNodeType.ProcessingInstruction ? node.Name : node.LocalName; } }

        public DOMNodeType nodeType
        {
            get
            {
                switch (node.NodeType)
                {
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                        return DOMNodeType.NODE_TEXT;
                    case XmlNodeType.XmlDeclaration:
                        return DOMNodeType.NODE_PROCESSING_INSTRUCTION;
                    default:
                        return (DOMNodeType)(int)node.NodeType;
                }
            }
        }

        public string text
        {
            get { return node.InnerText; }
            set { node.InnerText = value; }
        }

        public string xml { get { return node.OuterXml; } }

        public object nodeTypedValue { get { return node.InnerText; } }

        public object dataType
        {
            get
            {
                IXmlSchemaInfo info = node.SchemaInfo;
                XmlSchemaDatatype type = info == null || info.SchemaType == null ? null : info.SchemaType.Datatype;
                if (type == null || type.TypeCode == XmlTypeCode.None || type.TypeCode == XmlTypeCode.AnyAtomicType)
                {
                    return "string";
                }
                String name = type.TypeCode.ToString();
                return Char.ToLowerInvariant(name[0]) + name.Substring(1);
            }
        }

        public IXMLDOMNamedNodeMap attributes { get { return node.Attributes == null ? null : new DOMNamedNodeMap(node.Attributes); } }

        public IXMLDOMNodeList childNodes { get { return new DOMNodeList(node.ChildNodes); } }

        public IXMLDOMNode appendChild(IXMLDOMNode newChild)
        {
            return Wrap(node.AppendChild(((DOMNode)newChild).node));
        }

        public IXMLDOMNode selectSingleNode(string queryString)
        {
            return Wrap(node.SelectSingleNode(queryString, owner().namespaces));
        }

        public IXMLDOMNodeList selectNodes(string queryString)
        {
            return new DOMNodeList(node.SelectNodes(queryString, owner().namespaces));
        }

        private DOMDocument owner()
        {
            return (DOMDocument)Wrap(node as XmlDocument ?? node.OwnerDocument);
        }
    }

    internal class DOMElement : DOMNode, IXMLDOMElement
    {
        internal DOMElement(XmlNode node) : base(node)
        {
        }
    }

    internal class DOMAttribute : DOMNode, IXMLDOMAttribute
    {
        internal DOMAttribute(XmlNode node) : base(node)
        {
        }
    }

    internal class DOMDocument : DOMNode, IXMLDOMDocument3
    {
        internal XmlNamespaceManager namespaces;
        private readonly string folder;

        /// <summary>A new empty document; <paramref name="folder"/> is where bare file names are read from.</summary>
        public DOMDocument(string folder) : this(new XmlDocument { PreserveWhitespace = false, XmlResolver = null })
        {
            this.folder = folder;
            wrappers.Add(node, this);
        }

        internal DOMDocument(XmlDocument document) : base(document)
        {
            namespaces = new XmlNamespaceManager(document.NameTable);
        }

        internal XmlDocument Document { get { return (XmlDocument)node; } }

        public IXMLDOMElement documentElement { get { return (IXMLDOMElement)Wrap(Document.DocumentElement); } }

        /// <summary>
        /// validateOnParse is only stored here, and load never reads it; in MSXML it defaults to
        /// true and makes load check the document against its DTD.
        /// </summary>
        public bool validateOnParse { get; set; }

        public bool load(object xmlSource)
        {
            try
            {
                Document.Load(LocalPath(folder, (string)xmlSource));
                return true;
            }
            catch (Exception e) when (e is XmlException || e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public bool loadXML(string bstrXML)
        {
            try
            {
                Document.LoadXml(bstrXML);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public void save(object destination)
        {
            // Only a file path is accepted here, since the destination is cast to string. MSXML's
            // save also takes other destinations, such as another DOM document or a stream.
            write(LocalPath(folder, (string)destination));
        }

        /// <summary>Writes the document as MSXML does: as loaded (no indentation added), UTF-8 without a byte order mark.</summary>
        internal void write(string path)
        {
            using (XmlWriter w = XmlWriter.Create(path, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                Document.Save(w);
            }
        }

        public IXMLDOMElement createElement(string tagName)
        {
            return (IXMLDOMElement)Wrap(Document.CreateElement(tagName, namespaceOf(tagName)));
        }

        public IXMLDOMAttribute createAttribute(string name)
        {
            return (IXMLDOMAttribute)Wrap(Document.CreateAttribute(name, namespaceOf(name)));
        }

        public IXMLDOMNodeList getElementsByTagName(string tagName)
        {
            return new DOMNodeList(Document.GetElementsByTagName(tagName));
        }

        public void setProperty(string name, object value)
        {
            // Only SelectionNamespaces is kept. Any other name throws here, whereas MSXML also
            // accepts properties such as SelectionLanguage.
            if (name != "SelectionNamespaces")
            {
                throw new ArgumentException("unsupported property " + name);
            }
            namespaces = new XmlNamespaceManager(Document.NameTable);
            foreach (Match m in Regex.Matches((string)value, "xmlns:([^\\s=]+)\\s*=\\s*(['\"])(.*?)\\2"))
            {
                namespaces.AddNamespace(m.Groups[1].Value, m.Groups[3].Value);
            }
        }

        /// <summary>Makes the root element's xmlns:p declarations the XPath prefixes.</summary>
        internal void useRootNamespaces()
        {
            foreach (XmlAttribute a in Document.DocumentElement.Attributes)
            {
                if (a.Prefix == "xmlns")
                {
                    namespaces.AddNamespace(a.LocalName, a.Value);
                }
            }
        }

        /// <summary>Like MSXML, a prefixed name made by createElement takes the namespace the prefix has in the document.</summary>
        private string namespaceOf(string qualifiedName)
        {
            int colon = qualifiedName.IndexOf(':');
            if (colon < 0)
            {
                return "";
            }
            String prefix = qualifiedName.Substring(0, colon);
            if (prefix == "xmlns")
            {
                return "http://www.w3.org/2000/xmlns/";
            }
            return Document.DocumentElement == null ? "" : Document.DocumentElement.GetNamespaceOfPrefix(prefix);
        }

        /// <summary>Backslashes become the local separator; a relative path is taken from <paramref name="folder"/>.</summary>
        public static string LocalPath(string folder, string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            return folder == null || Path.IsPathRooted(path) ? path : Path.Combine(folder, path);
        }
    }

    internal class DOMNodeList : IXMLDOMNodeList
    {
        private readonly XmlNodeList list;

        internal DOMNodeList(XmlNodeList list)
        {
            this.list = list;
        }

        public int length { get { return list.Count; } }

        public IXMLDOMNode this[int index] { get { return DOMNode.Wrap(list.Item(index)); } }

        public IXMLDOMNodeList item { get { return this; } }

        public IEnumerator GetEnumerator()
        {
            foreach (XmlNode n in list)
            {
                yield return DOMNode.Wrap(n);
            }
        }
    }

    internal class DOMNamedNodeMap : IXMLDOMNamedNodeMap
    {
        private readonly XmlAttributeCollection map;

        internal DOMNamedNodeMap(XmlAttributeCollection map)
        {
            this.map = map;
        }

        public int length { get { return map.Count; } }

        public IXMLDOMNode getNamedItem(string name)
        {
            return DOMNode.Wrap(map[name]);
        }

        public IXMLDOMNode setNamedItem(IXMLDOMNode newItem)
        {
            return DOMNode.Wrap(map.SetNamedItem(((DOMNode)newItem).node));
        }

        public IXMLDOMNode removeNamedItem(string name)
        {
            return DOMNode.Wrap(map.RemoveNamedItem(name));
        }

        public IEnumerator GetEnumerator()
        {
            foreach (XmlNode n in map)
            {
                yield return DOMNode.Wrap(n);
            }
        }
    }
}
