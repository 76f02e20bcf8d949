// Stands in for InfoPath itself, without its window: opens a form, creates the signature controls
// of its view, and plays the user's save, print, close and form-script state queries.
// Program.cs puts a window around it; tests use it directly (under a display, e.g. xvfb-run).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.InfoPath;
using Microsoft.Office.Interop.InfoPath.Xml;
using Microsoft.Office.Tools;

namespace InfoPathHost
{
    public class FormHost
    {
        public FormHost()
        {
            Application = new Microsoft.Office.Interop.InfoPath.Application();
        }

        /// <summary>The folder of InfoPathHost.exe, where InfoPath_AddIn.dll and WelroLor.dll are looked for.</summary>
        public static string Folder
        {
            get { return Path.GetDirectoryName(typeof(FormHost).Assembly.Location); }
        }

        public Microsoft.Office.Interop.InfoPath.Application Application { get; private set; }
        public XDocument Document { get; private set; }

        /// <summary>The signature controls, each with the node it is bound to.</summary>
        public Dictionary<Control, IXMLDOMNode> Controls { get; } = new Dictionary<Control, IXMLDOMNode>();

        /// <summary>Loads the Designer add-in's start class with this application and these task panes.</summary>
        public object StartDesigner(CustomTaskPaneCollection panes)
        {
            Type type = Assembly.LoadFrom(Path.Combine(Folder, "InfoPath_AddIn.dll")).GetType("InfoPath_AddIn.ThisAddIn", true);
            return Activator.CreateInstance(type, Application, panes);
        }

        /// <summary>Opens a form (see XDocuments.Open) and raises its OnLoad.</summary>
        public XDocument Open(string template, string form)
        {
            Document = Application.XDocuments.Open(template, form);
            Document.Load();
            return Document;
        }

        /// <summary>
        /// Creates a control for each object element of the view, from the WelroLor.dll type whose
        /// Guid is the element's class id, puts it in <paramref name="parent"/> (or only gives it a
        /// window handle when parent is null) and calls Init with the node of its xd:binding.
        /// </summary>
        public IList<Control> CreateControls(Control parent)
        {
            Assembly controls = Assembly.LoadFrom(Path.Combine(Folder, "WelroLor.dll"));
            List<Control> made = new List<Control>();
            IXMLDOMDocument3 view = firstView();
            foreach (IXMLDOMNode o in view.getElementsByTagName("object"))
            {
                IXMLDOMNode classid = o.attributes.getNamedItem("classid");
                IXMLDOMNode binding = o.attributes.getNamedItem("xd:binding");
                Type type = classid == null ? null : controlType(controls, classid.text.Replace("clsid:", ""));
                if (type == null || binding == null)
                {
                    continue;
                }
                Control c = (Control)Activator.CreateInstance(type);
                c.Size = size(o.attributes.getNamedItem("style"));
                if (parent != null)
                {
                    parent.Controls.Add(c);
                }
                // The control needs its window handle before Init; reading Handle creates it (and its parents').
                IntPtr handle = c.Handle;
                IXMLDOMNode node = Document.DOM.documentElement.selectSingleNode(binding.text);
                Controls[c] = node;
                made.Add(c);
                ((InfoPathControl)c).Init(new InfoPathControlSite(Document, node));
            }
            return made;
        }

        /// <summary>
        /// The form's fields as the view shows them: the nodes that the view's controls bind, apart
        /// from the signature objects, in document order. A binding is relative to the nodes that
        /// its xsl:template matches.
        /// </summary>
        public IList<KeyValuePair<string, IXMLDOMNode>> Fields()
        {
            HashSet<IXMLDOMNode> bound = new HashSet<IXMLDOMNode>();
            IXMLDOMDocument3 view = firstView();
            foreach (IXMLDOMNode template in view.getElementsByTagName("xsl:template"))
            {
                foreach (IXMLDOMNode context in Document.DOM.selectNodes("//" + template.attributes.getNamedItem("match").text))
                {
                    foreach (IXMLDOMNode binding in template.selectNodes(".//*[name() != 'object']/@*[name() = 'xd:binding']"))
                    {
                        foreach (IXMLDOMNode node in context.selectNodes(binding.text))
                        {
                            bound.Add(node);
                        }
                    }
                }
            }
            List<KeyValuePair<string, IXMLDOMNode>> fields = new List<KeyValuePair<string, IXMLDOMNode>>();
            addFields(Document.DOM.documentElement, Document.DOM.documentElement.nodeName, bound, fields);
            return fields;
        }

        /// <summary>
        /// What a form script does to ask the controls a question: sets the named property of the
        /// node found by <paramref name="xpath"/>, saves, and returns the property's value after the save.
        /// </summary>
        public string Ask(string xpath, string property, string value)
        {
            IXMLDOMNode node = Document.DOM.selectSingleNode(xpath);
            if (node == null)
            {
                throw new ArgumentException("no node at " + xpath);
            }
            Document.SetNamedNodeProperty(node, property, value);
            Document.Save();
            return Document.GetNamedNodeProperty(node, property, "");
        }

        /// <summary>Raises XDocumentBeforePrint and, unless cancelled, shows the print dialog; returns the button pressed ("Print", "Preview" or "Cancel").</summary>
        public string Print()
        {
            if (!Document.PrintOut())
            {
                return "Cancel";
            }
            string pressed = "Cancel";
            using (Form dialog = new Form { Text = "Print", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new System.Drawing.Size(270, 50), StartPosition = FormStartPosition.CenterScreen })
            {
                foreach (string name in new[] { "Print", "Preview", "Cancel" })
                {
                    Button b = new Button { Text = name, Name = name, Left = 5 + 88 * dialog.Controls.Count, Top = 12 };
                    b.Click += (s, e) => { pressed = b.Text; dialog.DialogResult = b.Text == "Cancel" ? DialogResult.Cancel : DialogResult.OK; };
                    dialog.Controls.Add(b);
                }
                dialog.ShowDialog();
            }
            return pressed;
        }

        /// <summary>Closes the form's window (raising XDocumentBeforeClose); true when it closed.</summary>
        public bool Close()
        {
            return Document.View.Window.Close();
        }

        private void addFields(IXMLDOMNode element, string path, HashSet<IXMLDOMNode> bound, List<KeyValuePair<string, IXMLDOMNode>> fields)
        {
            if (bound.Contains(element))
            {
                fields.Add(new KeyValuePair<string, IXMLDOMNode>(path, element));
            }
            foreach (IXMLDOMNode a in element.attributes)
            {
                if (bound.Contains(a))
                {
                    fields.Add(new KeyValuePair<string, IXMLDOMNode>(path + "/@" + a.nodeName, a));
                }
            }
            foreach (IXMLDOMNode child in element.childNodes)
            {
                if (child.nodeType == DOMNodeType.NODE_ELEMENT)
                {
                    addFields(child, path + "/" + child.nodeName, bound, fields);
                }
            }
        }

        /// <summary>The form's first view (its .xsl), loaded.</summary>
        private IXMLDOMDocument3 firstView()
        {
            IXMLDOMNode file = Document.Solution.DOM.selectSingleNode("//*[local-name()='view']/*[local-name()='mainpane']/@transform");
            IXMLDOMDocument3 view = (IXMLDOMDocument3)Document.CreateDOM();
            view.load(file.text);
            return view;
        }

        private static Type controlType(Assembly assembly, string classid)
        {
            foreach (Type t in assembly.GetTypes())
            {
                GuidAttribute g = (GuidAttribute)Attribute.GetCustomAttribute(t, typeof(GuidAttribute));
                if (g != null && String.Equals(g.Value, classid, StringComparison.OrdinalIgnoreCase) && typeof(Control).IsAssignableFrom(t))
                {
                    return t;
                }
            }
            return null;
        }

        private static System.Drawing.Size size(IXMLDOMNode style)
        {
            Match w = Regex.Match(style == null ? "" : style.text, @"WIDTH:\s*(\d+)px", RegexOptions.IgnoreCase);
            Match h = Regex.Match(style == null ? "" : style.text, @"HEIGHT:\s*(\d+)px", RegexOptions.IgnoreCase);
            return new System.Drawing.Size(w.Success ? int.Parse(w.Groups[1].Value) : 200, h.Success ? int.Parse(h.Groups[1].Value) : 80);
        }
    }
}
