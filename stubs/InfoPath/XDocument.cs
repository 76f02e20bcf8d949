// Stands in for InfoPath's form object model (Microsoft.Office.Interop.InfoPath): the open form
// (XDocument), its solution (the template), UI, view, named node properties and the per-form
// events. A form is opened through Application.XDocuments.Open (see Application.cs).
//
// The form's solution is a folder holding manifest.xsf; a .xsn is first extracted with cabextract.
// DOM holds the form data: the saved form when its file exists, otherwise the solution's
// template.xml. It is validated against the solution's myschema.xsd, so dataType gives schema
// types. The SelectionNamespaces of DOM and Solution.DOM are their root element's xmlns declarations.
// CreateDOM gives an empty document that reads bare file names from the solution folder.
// Solution.URI is "file:///" + the full path of the .xsn (or of manifest.xsf), spaces as %20.
// UI.Alert records the text in Application.Alerts, writes it to the console and calls
// Application.ShowAlert when one is set (the host shows a message box; tests leave it null).
// Named node properties live in memory, per node.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Microsoft.Office.Interop.InfoPath.Xml;

namespace Microsoft.Office.Interop.InfoPath
{
    public interface _XDocument
    {
        string URI { get; }
    }

    public interface _XDocument3 : _XDocument
    {
        IXMLDOMDocument DOM { get; }
        void SetNamedNodeProperty(IXMLDOMNode pxmlNode, string bstrNamespaceURI, string varValue);
        string GetNamedNodeProperty(IXMLDOMNode pxmlNode, string bstrNamespaceURI, string varDefaultValue);
    }

    public delegate void XDocumentEvents_OnSignEventHandler(SignEventObject pEvent);
    public delegate void XDocumentEvents_DocReturnEventHandler(DocReturnEvent pEvent);
    public delegate void XDocumentEvents_OnMergeRequestEventHandler(MergeEvent pEvent);
    public delegate void XDocumentEvents_DocEventHandler(DocEvent pEvent);
    public delegate void XDocumentEvents_OnContextChangeEventHandler(DocContextChangeEvent pEvent);
    public delegate void XDocumentEvents_OnSaveRequestEventHandler(SaveEvent pEvent);

    public interface XDocumentEvents_Event
    {
        event XDocumentEvents_OnSignEventHandler OnSign;
        event XDocumentEvents_DocReturnEventHandler OnLoad;
        event XDocumentEvents_DocReturnEventHandler OnSubmitRequest;
        event XDocumentEvents_OnMergeRequestEventHandler OnMergeRequest;
        event XDocumentEvents_DocEventHandler OnSwitchView;
        event XDocumentEvents_DocEventHandler OnAfterImport;
        event XDocumentEvents_OnContextChangeEventHandler OnContextChange;
        event XDocumentEvents_OnSaveRequestEventHandler OnSaveRequest;
    }

    public class SignEventObject
    {
        public bool ReturnStatus { get; set; }
    }

    public class DocReturnEvent
    {
        public bool ReturnStatus { get; set; } = true;
    }

    public class SaveEvent
    {
        public bool ReturnStatus { get; set; } = true;
    }

    public class MergeEvent
    {
    }

    public class DocEvent
    {
    }

    public class DocContextChangeEvent
    {
        public XDocument XDocument { get; internal set; }
        public IXMLDOMNode Context { get; internal set; }
    }

    public class Solution
    {
        public IXMLDOMDocument DOM { get; internal set; }
        public string URI { get; internal set; }
    }

    public class UIObject
    {
        private readonly Application application;

        internal UIObject(Application application)
        {
            this.application = application;
        }

        public void Alert(string bstrAlertString)
        {
            application.Alerts.Add(bstrAlertString);
            Console.WriteLine("Alert: " + bstrAlertString);
            if (application.ShowAlert != null)
            {
                application.ShowAlert(bstrAlertString);
            }
        }
    }

    public class ViewObject
    {
        public Window Window { get; internal set; }

        /// <summary>Raised by ForceUpdate: the host redraws its fields from the DOM.</summary>
        public event EventHandler Updated;

        public void ForceUpdate()
        {
            if (Updated != null)
            {
                Updated(this, EventArgs.Empty);
            }
        }
    }

    public class XDocument : _XDocument3, XDocumentEvents_Event
    {
        private readonly Dictionary<IXMLDOMNode, Dictionary<string, string>> properties = new Dictionary<IXMLDOMNode, Dictionary<string, string>>();
        private readonly string folder;

        internal XDocument(Application application, string folder, string solutionFile, string form)
        {
            this.folder = folder;
            Application = application;
            UI = new UIObject(application);
            View = new ViewObject();
            URI = form == null ? "" : Path.GetFullPath(form);
            Solution = new Solution { DOM = CreateDOM(), URI = "file:///" + Path.GetFullPath(solutionFile).Replace('\\', '/').Replace(" ", "%20") };
            Solution.DOM.load("manifest.xsf");
            ((DOMDocument)Solution.DOM).useRootNamespaces();

            XmlDocument data = new XmlDocument { XmlResolver = null };
            data.Load(form != null && File.Exists(URI) ? URI : Path.Combine(folder, "template.xml"));
            validate(data);
            DOM = (DOMDocument)DOMNode.Wrap(data);
            ((DOMDocument)DOM).useRootNamespaces();
            data.NodeChanged += (s, e) => IsDirty = true;
            data.NodeInserted += (s, e) => IsDirty = true;
            data.NodeRemoved += (s, e) => IsDirty = true;
        }

        public Application Application { get; private set; }
        public string URI { get; private set; }
        public IXMLDOMDocument DOM { get; private set; }
        public Solution Solution { get; private set; }
        public UIObject UI { get; private set; }
        public ViewObject View { get; private set; }
        public bool IsDirty { get; private set; }

        /// <summary>The folder the solution's files are read from (the extracted .xsn for a .xsn).</summary>
        internal string SolutionFolder { get { return folder; } }

        public IXMLDOMDocument CreateDOM()
        {
            return new DOMDocument(folder);
        }

        public void SetNamedNodeProperty(IXMLDOMNode pxmlNode, string bstrNamespaceURI, string varValue)
        {
            if (!properties.ContainsKey(pxmlNode))
            {
                properties[pxmlNode] = new Dictionary<string, string>();
            }
            properties[pxmlNode][bstrNamespaceURI] = varValue;
        }

        public string GetNamedNodeProperty(IXMLDOMNode pxmlNode, string bstrNamespaceURI, string varDefaultValue)
        {
            string value;
            if (properties.ContainsKey(pxmlNode) && properties[pxmlNode].TryGetValue(bstrNamespaceURI, out value))
            {
                return value;
            }
            return varDefaultValue;
        }

        public event XDocumentEvents_OnSignEventHandler OnSign;
        public event XDocumentEvents_DocReturnEventHandler OnLoad;
        public event XDocumentEvents_DocReturnEventHandler OnSubmitRequest;
        public event XDocumentEvents_OnMergeRequestEventHandler OnMergeRequest;
        public event XDocumentEvents_DocEventHandler OnSwitchView;
        public event XDocumentEvents_DocEventHandler OnAfterImport;
        public event XDocumentEvents_OnContextChangeEventHandler OnContextChange;
        public event XDocumentEvents_OnSaveRequestEventHandler OnSaveRequest;

        /// <summary>Raises OnLoad, as InfoPath does once the form is loaded; false when a handler refused it.</summary>
        public bool Load()
        {
            DocReturnEvent e = new DocReturnEvent();
            if (OnLoad != null)
            {
                OnLoad(e);
            }
            return e.ReturnStatus;
        }

        /// <summary>The user moved to another field: raises OnContextChange with that node.</summary>
        public void ChangeContext(IXMLDOMNode node)
        {
            if (OnContextChange != null)
            {
                OnContextChange(new DocContextChangeEvent { XDocument = this, Context = node });
            }
        }

        /// <summary>
        /// Saves the form to its URI: raises XDocumentBeforeSave (a handler may cancel) and
        /// OnSaveRequest (a handler may refuse), then writes the DOM. False when nothing was written.
        /// </summary>
        public bool Save()
        {
            if (URI == "")
            {
                throw new InvalidOperationException("the form has no file name");
            }
            if (Application.beforeSave(this))
            {
                return false;
            }
            SaveEvent e = new SaveEvent();
            if (OnSaveRequest != null)
            {
                OnSaveRequest(e);
            }
            if (!e.ReturnStatus)
            {
                return false;
            }
            ((DOMDocument)DOM).write(URI);
            IsDirty = false;
            return true;
        }

        /// <summary>Raises XDocumentBeforePrint; true when no handler cancelled the print.</summary>
        public bool PrintOut()
        {
            return !Application.beforePrint(this);
        }

        private void validate(XmlDocument data)
        {
            string schema = Path.Combine(folder, "myschema.xsd");
            if (!File.Exists(schema))
            {
                return;
            }
            try
            {
                data.Schemas.XmlResolver = new XmlUrlResolver();
                data.Schemas.Add(null, schema);
                data.Validate((s, e) => { });
            }
            catch (XmlSchemaException)
            {
                // A schema that does not compile leaves the data untyped.
            }
        }
    }
}
