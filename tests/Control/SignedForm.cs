/*
 * Builds a test form for the signature control. It first copies the sample template into a new
 * temporary folder, binds each signature there through the add-in action and the framework
 * accessor, and adds the hidden fields to the sample data, the template and the schema. The
 * constructor then opens form.xml against that template in the one shared FormHost, creates the
 * view's controls in a shown window, and picks out the sig1 control and the other one. The
 * remaining members give tests the DOM, the hidden slots, clicks, private menu items and the
 * static audit window. Close and Reopen end a form or restart it over the same folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Interop.InfoPath;
using Microsoft.Office.Interop.InfoPath.Xml;
using Tests.Framework;
using WelroLor;

namespace Tests.Control
{
    /// <summary>
    /// A new form of a bound copy of the sample template, opened in the stand-in InfoPath, with a
    /// signature control for sig1 created in a window and started by Init, as InfoPath does.
    /// </summary>
    class SignedForm
    {
        public const string Hidden = "STI_08E623D3-BEAD-4BD3-8401-EFF51FD754CE";
        /// <summary>
        /// Suffixes of the hidden fields, in slot order. Slot(0) to Slot(5) append a signature
        /// name, so Slot(2) reads Hidden + "_P_sig1", while Slot(6) reads the single Hidden + "_G"
        /// node.
        /// </summary>
        static readonly string[] repos_ = { "_S_", "_A_", "_P_", "_D_", "_E_", "_B_", "_G" };

        /// <summary>
        /// One InfoPath per process, as in real use: the controls subscribe to the application's
        /// events once.
        /// </summary>
        public static readonly InfoPathHost.FormHost Host = new InfoPathHost.FormHost();
        public static readonly Microsoft.Office.Interop.InfoPath.Application App = Host.Application;

        /// <summary>
        /// The temporary folder that holds template and form.xml; Reopen opens the same folder
        /// again.
        /// </summary>
        public readonly string Dir;
        public readonly XDocument Doc;
        public readonly BraviTroSignatureInfopathControl Signature;
        public readonly BraviTroSignatureInfopathControl Second;
        public readonly Form Frame;
        public readonly variant_interface.IFrameworkAccessor Framework;

        /// <summary>
        /// With chained, sig2 also signs the earlier signature sig1 and fills the autotext field
        /// "street" with its signer.
        /// </summary>
        public SignedForm(bool chained = false) : this(boundTemplate(chained))
        {
        }

        /// <summary>
        /// Frame is shown before the controls are created in it. A control bound to a node named
        /// sig1 becomes Signature, and any other control becomes Second, so with more than two
        /// controls Second holds the last one. The framework accessor is looked up from the opened
        /// document's URI after the controls exist.
        /// </summary>
        SignedForm(string dir)
        {
            Dir = dir;
            Frame = new Form();
            Frame.Show();
            Doc = Host.Open(Path.Combine(Dir, "template"), Path.Combine(Dir, "form.xml"));
            foreach (System.Windows.Forms.Control c in Host.CreateControls(Frame))
            {
                if (Host.Controls[c].baseName == "sig1")
                {
                    Signature = (BraviTroSignatureInfopathControl)c;
                }
                else
                {
                    Second = (BraviTroSignatureInfopathControl)c;
                }
            }
            Framework = variant_pp.FrameworkAccessorFactory.getFrameworkAccessor(Doc.URI);
        }

        /// <summary>
        /// Closes the form and opens its saved file again.
        /// </summary>
        public SignedForm Reopen()
        {
            // Closes this form first, then opens form.xml in the same folder without binding the
            // template again, so only what Save wrote carries over.
            Close();
            return new SignedForm(Dir);
        }

        static string boundTemplate(bool chained)
        {
            // A new GUID-named folder for each form keeps the forms, and their logs, apart between
            // tests.
            string dir = Path.Combine(Path.GetTempPath(), "control-" + Guid.NewGuid().ToString("N"));
            string template = Path.Combine(dir, "template");
            copy(findSample(), template);
            bind(template, Path.Combine(dir, "design.xml"), chained);
            return dir;
        }

        public IXMLDOMNode Node(string name)
        {
            // Returns the first element named my:name in the form's DOM.
            return Doc.DOM.getElementsByTagName("my:" + name)[0];
        }

        public string Slot(int slot)
        {
            return Node(Hidden + repos_[slot] + (slot == 6 ? "" : "sig1")).text;
        }

        /// <summary>
        /// Left click on the unsigned control: the signing dialog opens, the user draws and
        /// presses OK.
        /// </summary>
        public void Approve()
        {
            SigningDialogDriver.Answer(100, true);
            Ui.Click(Signature, MouseButtons.Left);
        }

        /// <summary>
        /// Right click, then the named item of the control's menu.
        /// </summary>
        public void Menu(string item)
        {
            Ui.Click(Signature, MouseButtons.Right);
            // The item and the strip are read by name from private fields of the control. The
            // strip is closed before the item is clicked, and a disabled item fails the test
            // instead of being clicked.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)Member(Signature, item);
            ((ContextMenuStrip)Member(Signature, "contextMenuStrip1")).Close();
            Xunit.Assert.True(menuItem.Enabled, item + " is disabled");
            menuItem.PerformClick();
        }

        static object Member(object o, string name)
        {
            // GetField gives null for an unknown name, so a wrong name ends in a
            // NullReferenceException here.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// The lines of the control's audit window (one window serves every control).
        /// </summary>
        public static List<string> AuditLines()
        {
            // aLog_ is a static field, so every control shares this window. Each row's sub-items
            // are joined with "|"; for example, columns a and b give "a|b".
            Form log = (Form)typeof(BraviTroSignatureInfopathControl).GetField("aLog_", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            List<string> lines = new List<string>();
            foreach (ListViewItem item in Ui.Find<ListView>(log, "lines").Items)
            {
                List<string> parts = new List<string>();
                foreach (ListViewItem.ListViewSubItem s in item.SubItems)
                {
                    parts.Add(s.Text);
                }
                lines.Add(string.Join("|", parts.ToArray()));
            }
            return lines;
        }

        public void Close()
        {
            // Runs only while Frame is still visible, so a second Close, such as the one run makes
            // after Reopen, does nothing. The InfoPath window is closed before Frame.
            if (Frame.Visible)
            {
                Doc.View.Window.Close();
                Frame.Close();
            }
        }

        static string findSample()
        {
            // Climbs from the base directory up to the root, where GetDirectoryName returns null
            // and ends the loop. It throws if no folder on the way holds
            // stubs/InfoPathHost/SampleForm.
            for (string d = AppDomain.CurrentDomain.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
            {
                string sample = Path.Combine(d, "stubs", "InfoPathHost", "SampleForm");
                if (Directory.Exists(sample))
                {
                    return sample;
                }
            }
            throw new DirectoryNotFoundException("stubs/InfoPathHost/SampleForm");
        }

        static void copy(string from, string to)
        {
            // Copies only the files at the top of from, not its subfolders. File.Copy throws if a
            // file of the same name already exists in to.
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
        }

        /// <summary>
        /// Binds the template as the designer's Save does: an action reads the template's fields
        /// into the framework (the designer's reads them the same way), each signature is bound to every data field (sig1 also fills the autotext field
        /// "city" with its signer), and the hidden fields go into sampledata.xml (with the
        /// bindings), template.xml and myschema.xsd.
        /// </summary>
        static void bind(string template, string designUri, bool chained)
        {
            // Opens the design document from the copied template and runs the add-in action on its
            // sig1 node, so the framework reads the template's fields.
            XDocument design = App.XDocuments.Open(template, designUri);
            IXMLDOMNode sig1 = design.DOM.getElementsByTagName("my:sig1")[0];
            InfoPath_AddIn.AddInAction action = new InfoPath_AddIn.AddInAction(design, sig1, "designer");
            action.action(design, default(Office_AddIn.TagTypeLoadGenericDocument));
            variant_interface.IFrameworkAccessor fw = variant_pp.FrameworkAccessorFactory.getFrameworkAccessor(design.URI);
            IList<string> sigs = fw.getSignatures();
            Dictionary<string, string> bindings = new Dictionary<string, string>();
            // For each signature, pairs holds a field and its autotext in turn, for every field
            // that is not itself a signature. The autotext is "<Signer>" for city under sig1 and,
            // when chained, for street under sig2; otherwise it is empty. For example, sig1 with
            // fields title and city gives title, "", city, "<Signer>".
            foreach (string sig in sigs)
            {
                List<string> pairs = new List<string>();
                foreach (string field in fw.getFields())
                {
                    if (!sigs.Contains(field))
                    {
                        pairs.Add(field);
                        pairs.Add((sig.EndsWith("sig1") && field.EndsWith("city")) || (chained && sig.EndsWith("sig2") && field.EndsWith("street")) ? "<Signer>" : "");
                    }
                }
                // The last argument is true only for sig2 when chained. The second bind call must
                // return 0 and yields the binding text. That text is stored under the part of the
                // name after the last backslash: "x\sig1" becomes "sig1", and a name without a
                // backslash stays whole.
                fw.bind(sig, pairs, false, chained && sig.EndsWith("sig2"));
                string bound = null;
                Xunit.Assert.Equal(0, fw.bind(sig, ref bound));
                bindings[sig.Substring(sig.LastIndexOf('\\') + 1)] = bound;
            }
            // The accessor is removed and the design window closed before the template files are
            // edited.
            variant_pp.FrameworkAccessorFactory.removeFrameworkAccessor(design.URI);
            design.View.Window.Close();
            addHiddenFields(Path.Combine(template, "sampledata.xml"), bindings, true);
            addHiddenFields(Path.Combine(template, "template.xml"), bindings, false);
            addHiddenFieldsToSchema(Path.Combine(template, "myschema.xsd"), bindings.Keys);
        }

        static IEnumerable<string> hiddenNames(IEnumerable<string> sigs)
        {
            // Yields every repos_ suffix for each signature, except _G, which only the first
            // signature yields and without a signature name. For sig1 and sig2 that gives 13
            // names: the six names from Hidden + "_S_sig1" to Hidden + "_B_sig1", then Hidden +
            // "_G", then the six _S_ to _B_ names of sig2.
            bool first = true;
            foreach (string sig in sigs)
            {
                foreach (string s in repos_)
                {
                    if (s != "_G" || first)
                    {
                        yield return Hidden + (s == "_G" ? s : s + sig);
                    }
                }
                first = false;
            }
        }

        static void addHiddenFields(string file, Dictionary<string, string> bindings, bool withBindings)
        {
            XmlDocument x = new XmlDocument();
            x.Load(file);
            XmlElement root = x.DocumentElement;
            foreach (string name in hiddenNames(bindings.Keys))
            {
                // Each name becomes an empty element in the root's my namespace, appended at the
                // end of the root. Only with withBindings does a _B_ element get text: the binding
                // of the signature named after "_B_".
                XmlElement e = x.CreateElement("my", name, root.GetNamespaceOfPrefix("my"));
                if (withBindings && name.Contains("_B_"))
                {
                    e.InnerText = bindings[name.Substring(name.IndexOf("_B_") + 3)];
                }
                root.AppendChild(e);
            }
            x.Save(file);
        }

        static void addHiddenFieldsToSchema(string file, IEnumerable<string> sigs)
        {
            const string xsd = "http://www.w3.org/2001/XMLSchema";
            XmlDocument x = new XmlDocument();
            x.Load(file);
            // Each name gets a global string declaration at the root of the schema, plus a
            // reference with minOccurs 0 at the end of the first xsd:sequence, so documents
            // without these fields still fit the schema.
            XmlNode sequence = x.GetElementsByTagName("sequence", xsd)[0];
            foreach (string name in hiddenNames(sigs))
            {
                XmlElement decl = x.CreateElement("xsd", "element", xsd);
                decl.SetAttribute("name", name);
                decl.SetAttribute("type", "xsd:string");
                x.DocumentElement.AppendChild(decl);
                XmlElement r = x.CreateElement("xsd", "element", xsd);
                r.SetAttribute("ref", "my:" + name);
                r.SetAttribute("minOccurs", "0");
                sequence.AppendChild(r);
            }
            x.Save(file);
        }
    }
}
