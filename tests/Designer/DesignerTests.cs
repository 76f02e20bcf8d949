/*
 * Drives the designer add-in's start class on an application object inside the shared window
 * thread of Tests.Control.Ui, on fresh copies of a sample template folder. Each test opens a
 * template, runs the add-in's menu command and works the returned task pane through controls found
 * by name and protected event methods raised by reflection. Save builds one bound template and
 * caches it in a static field, so every later test that calls it reuses the same file and recorded
 * selections. Message boxes are answered by a polling timer whose collected texts the tests check.
 * Written templates are checked by extracting the cabinet with cabextract and reading its XML
 * files and the binder log beside it.
 */
extern alias designer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using designer::InfoPath_AddIn;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using designer::Office_AddIn;
using Xunit;
using InfoPathApplication = Microsoft.Office.Interop.InfoPath.Application;

namespace Tests.Designer
{
    /// <summary>
    /// The Designer as InfoPath runs it: the add-in's start class on the stand-in application, driven
    /// through its menu and its task pane, on copies of the sample template.
    /// </summary>
    public class DesignerTests
    {
        /// <summary>
        /// Prefix of the fields Save adds for each signature; the save test expects each one as
        /// prefix + "_B_" + the last path part of the signature in the data, the schema and the
        /// template.
        /// </summary>
        const string hiddenField = "STI_08E623D3-BEAD-4BD3-8401-EFF51FD754CE";
        /// <summary>
        /// The autotext entry Tag picks; after save, viewing or import, the binder log and the
        /// pane's autoText box are expected to show it for the tagged field.
        /// </summary>
        const string tag = "<Signer>";

        // The add-in keeps the first application it is given, so the tests share it. They run on the
        // window thread of the control tests: Mono's forms take one such thread. The form holds
        // the task panes.
        static Form ui;
        static InfoPathApplication app;
        static CustomTaskPaneCollection panes;
        static ThisAddIn addIn;
        /// <summary>
        /// Set only at the end of a Save that got through all its asserts, and returned by every
        /// later call; a failed Save leaves it null, so the next test builds the template again.
        /// </summary>
        static Saved saved;

        /// <summary>A bound template written by Save, with each signature's selection.</summary>
        class Saved
        {
            public string folder;
            public string xsn;
            public string[] signatures;
            /// <summary>
            /// Keyed by signature name; each value is the sorted list from Selection for that
            /// screen, compared later against a reopened or imported pane.
            /// </summary>
            public Dictionary<string, List<string>> selection = new Dictionary<string, List<string>>();
            /// <summary>
            /// FullPath of the node tagged on screen 0; plainField is the FullPath of the field
            /// ticked on screen 1.
            /// </summary>
            public string taggedField;
            public string plainField;
        }

        static void OnUi(Action a)
        {
            // Ui.Run runs this on its window thread and rethrows, wrapped, any exception the test
            // throws, so asserts fail the test normally.
            Tests.Control.Ui.Run(() =>
            {
                // Created on the first call only, on the window thread, and reused by every later
                // test.
                if (app == null)
                {
                    ui = new Form { Width = 300, Height = 600 };
                    app = new InfoPathApplication();
                    panes = new CustomTaskPaneCollection(ui);
                    addIn = new ThisAddIn(app, panes);
                }
                try
                {
                    // Shown only while a test runs, so it covers no other test's windows.
                    ui.Show();
                    a();
                }
                finally
                {
                    // In the finally so that a failing test still leaves no document window open
                    // to confuse the next test's ActiveWindow and pane lookups.
                    CloseAll();
                    ui.Hide();
                }
            });
        }

        static void CloseAll()
        {
            // Always closes index 0, so the loop ends only if each Close removes that window from
            // app.Windows.
            while (app.Windows.Count > 0)
                app.Windows[0].Close();
        }

        /// <summary>Runs a, answering every message box it shows; returns their texts.</summary>
        static List<string> Answering(DialogResult answer, Action a)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            // A Windows Forms timer ticks on this thread; while a() shows a modal box, that box's
            // own message loop keeps it ticking.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    // Skips other forms and boxes already given a result, so no box is answered
                    // twice.
                    if (f.GetType().Name != "MessageBoxForm" || f.DialogResult != DialogResult.None)
                        continue;
                    // Pressed on a later tick than the one that first sees it, once it is shown.
                    if (seen.Add(f))
                        continue;
                    // The message text is read from this private field when the form's type has
                    // one; otherwise the caption is recorded instead.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(text == null ? f.Text : (string)text.GetValue(f));
                    // Setting DialogResult on a modal form closes it, so the call that showed it
                    // returns with answer.
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                a();
            }
            finally
            {
                // Stopped even when a() throws, so this timer cannot answer boxes shown by a later
                // test.
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        static string SampleForm()
        {
            // Walks up from the test binaries' folder; for example from bin/Debug it tries
            // bin/Debug/stubs, then bin/stubs, then the folder above, and throws once the root is
            // passed.
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string sample = Path.Combine(d.FullName, "stubs", "InfoPathHost", "SampleForm");
                if (Directory.Exists(sample))
                    return sample;
            }
            throw new DirectoryNotFoundException("stubs/InfoPathHost/SampleForm");
        }

        static string NewDir()
        {
            // A GUID name gives each call an empty folder of its own; nothing here deletes these
            // folders.
            string dir = Path.Combine(Path.GetTempPath(), "designer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string CopySample()
        {
            string dir = NewDir();
            // Only the sample's top-level files are copied, and tests change only the copy.
            foreach (string f in Directory.GetFiles(SampleForm()))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            return dir;
        }

        static void Raise(object target, string method, EventArgs e)
        {
            // With NonPublic and Instance, protected members inherited from base classes are found
            // too, such as Control.OnClick, so the event is raised without real input.
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
            m.Invoke(target, new object[] { e });
        }

        static T Find<T>(System.Windows.Forms.Control pane, string name) where T : System.Windows.Forms.Control
        {
            // Looks only at the pane's direct children; a missing name yields null.
            return (T)pane.Controls[name];
        }

        /// <summary>Opens the template for design and presses BraviTro's menu command.</summary>
        static AddIn_TaskPane_UI OpenAndPressMenu(string template, out List<string> messages)
        {
            app.XDocuments.Open(template, null);
            CommandBars bars = (CommandBars)app.ActiveWindow.CommandBars;
            // Single throws unless exactly one popup has this caption, and the next line unless
            // that popup holds exactly one button.
            CommandBarPopup menu = bars.ActiveMenuBar.Controls.OfType<CommandBarPopup>().Single(c => c.Caption == "&BraviTro");
            CommandBarButton command = menu.Controls.OfType<CommandBarButton>().Single();
            // Any box the command shows is answered Yes and its text returned to the caller.
            messages = Answering(DialogResult.Yes, () => command.Execute());
            // Takes the most recently added task pane as the one the command showed.
            return (AddIn_TaskPane_UI)panes[panes.Count - 1].Control;
        }

        static string[] Signatures(AddIn_TaskPane_UI pane)
        {
            // The combo's items are the signature names, in the order ShowScreen picks screens by
            // index.
            return Find<ComboBox>(pane, "signatures").Items.Cast<string>().ToArray();
        }

        static TreeView ShowScreen(AddIn_TaskPane_UI pane, int i)
        {
            // Changing the index switches the screen; the first test checks that the same TreeView
            // control is reused for every screen.
            Find<ComboBox>(pane, "signatures").SelectedIndex = i;
            return Find<TreeView>(pane, "treeView");
        }

        static List<TreeNode> Nodes(TreeNodeCollection c)
        {
            // Depth-first and pre-order: a node A with child B and sibling C gives A, B, C.
            List<TreeNode> all = new List<TreeNode>();
            foreach (TreeNode n in c)
            {
                all.Add(n);
                all.AddRange(Nodes(n.Nodes));
            }
            return all;
        }

        /// <summary>
        /// The screen's nodes that are not in state 0, with their state. A ticked group's children (2)
        /// are bound with it and read back as ticked (1), so both count as 1.
        /// </summary>
        static List<string> Selection(TreeView tree)
        {
            // The root node itself is left out. Example: a group ticked as 2 under the root
            // becomes "root\group=1"; sorting makes the lists comparable whatever the tree order.
            return Nodes(tree.Nodes[0].Nodes).Where(n => n.ImageIndex != 0)
                .Select(n => n.FullPath + "=" + (n.ImageIndex == 2 ? 1 : n.ImageIndex)).OrderBy(s => s).ToList();
        }

        static string Last(string path)
        {
            // FullPath joins node texts with a backslash, so "root\address\city" gives "city".
            return path.Split('\\').Last();
        }

        /// <summary>The fields of the tree, leaving out the signatures' own nodes.</summary>
        static List<TreeNode> Fields(TreeView tree, string[] signatures)
        {
            // Keeps only leaves, and drops those whose last name matches the last name of any
            // signature.
            return Nodes(tree.Nodes[0].Nodes).Where(n => n.Nodes.Count == 0
                && !signatures.Any(s => Last(s) == Last(n.FullPath))).ToList();
        }

        static void ClickIcon(TreeView tree, TreeNode node)
        {
            // The click is placed 8 pixels left of the node's text, over its image, and 2 pixels
            // down; the pane changes a node's image state on such clicks.
            Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X - 8, node.Bounds.Y + 2));
        }

        /// <summary>Selects the node and picks the tag in the autotext selector; false when the field takes no text.</summary>
        static bool Tag(AddIn_TaskPane_UI pane, TreeView tree, TreeNode node)
        {
            // Selecting the node makes the pane set whether its autoText box is enabled for that
            // field.
            tree.SelectedNode = node;
            ComboBox selector = Find<ComboBox>(pane, "autoTextSelector");
            if (!Find<TextBox>(pane, "autoText").Enabled)
                return false;
            selector.SelectedItem = tag;
            // Setting SelectedItem from code does not raise SelectionChangeCommitted, so it is
            // raised here as a user's choice would be.
            Raise(selector, "OnSelectionChangeCommitted", EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Signature 1 gets a tagged text field and the template flag; signature 2 a plain field and a group; then
        /// Save writes the bound template.
        /// </summary>
        static Saved Save()
        {
            // Later calls return the first successful result without opening the template again.
            if (saved != null)
                return saved;

            Saved s = new Saved { folder = NewDir() };
            s.xsn = Path.Combine(s.folder, "bound.xsn");
            List<string> messages;
            AddIn_TaskPane_UI pane = OpenAndPressMenu(CopySample(), out messages);
            s.signatures = Signatures(pane);

            TreeView tree = ShowScreen(pane, 0);
            // Tag is the predicate, so it tags the first field that takes text; earlier fields are
            // only selected, and First throws if none takes text.
            TreeNode tagged = Fields(tree, s.signatures).First(n => Tag(pane, tree, n));
            s.taggedField = tagged.FullPath;
            // Checked after tagging, on screen 0; AssertShowsSavedBindings expects it set after
            // viewing or import.
            Find<CheckBox>(pane, "templateSigned").Checked = true;
            s.selection[s.signatures[0]] = Selection(tree);

            tree = ShowScreen(pane, 1);
            // A field tagged for signature 0 is expected to be absent from signature 1's tree.
            Assert.DoesNotContain(Nodes(tree.Nodes), n => n.FullPath == s.taggedField);
            TreeNode plain = Fields(tree, s.signatures).First();
            s.plainField = plain.FullPath;
            ClickIcon(tree, plain);
            // Ticks the group named "address"; its children then show state 2, which Selection
            // counts as 1.
            ClickIcon(tree, Nodes(tree.Nodes).Single(n => n.Text == "address"));
            s.selection[s.signatures[1]] = Selection(tree);

            Find<TextBox>(pane, "saveFile").Text = s.xsn;
            // Saving is expected to show no message box, to raise an alert ending in the success
            // text and to register the written path.
            messages = Answering(DialogResult.OK, () => Raise(Find<Button>(pane, "save"), "OnClick", EventArgs.Empty));
            Assert.Empty(messages);
            Assert.Contains(app.Alerts, a => a.EndsWith("bound.xsn succesfully created."));
            Assert.Contains(s.folder + "\\bound.xsn", app.RegisteredSolutions);
            // Closes the template's window before the caller opens any other template.
            CloseAll();
            saved = s;
            return s;
        }

        static string Run(string file, string args)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            {
                // All output is read before waiting, so a child that fills the pipe cannot block
                // while this thread waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // A nonzero exit code fails the test.
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        static XmlDocument Load(string file)
        {
            XmlDocument x = new XmlDocument();
            x.Load(file);
            return x;
        }

        /// <summary>A copy of the bound template alone in a folder: import extracts what it reads.</summary>
        static string XsnAlone(Saved s)
        {
            // The saved folder also holds the binder log, so import reads a folder holding only
            // the template.
            string xsn = Path.Combine(NewDir(), "bound.xsn");
            File.Copy(s.xsn, xsn);
            return xsn;
        }

        static void AssertShowsSavedBindings(AddIn_TaskPane_UI pane, Saved s)
        {
            Assert.Equal(s.signatures, Signatures(pane));
            for (int i = 0; i < s.signatures.Length; ++i)
                Assert.Equal(s.selection[s.signatures[i]], Selection(ShowScreen(pane, i)));

            TreeView tree = ShowScreen(pane, 0);
            Assert.True(Find<CheckBox>(pane, "templateSigned").Checked);
            // Selecting the tagged node makes the pane fill autoText with that field's text.
            tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.FullPath == s.taggedField);
            Assert.Equal(tag, Find<TextBox>(pane, "autoText").Text);
        }

        [Fact]
        public void MenuCommandOpensThePaneWithOneScreenPerSignature()
        {
            OnUi(() =>
            {
                List<string> messages;
                AddIn_TaskPane_UI pane = OpenAndPressMenu(CopySample(), out messages);

                Assert.True(pane.Visible);
                Assert.Equal("Ralnevio BraviTro Designer", panes[panes.Count - 1].Title);
                string[] signatures = Signatures(pane);
                // Save and the later tests rely on screens 0 and 1.
                Assert.Equal(2, signatures.Length);
                for (int i = 0; i < signatures.Length; ++i)
                {
                    TreeView tree = ShowScreen(pane, i);
                    Assert.Same(tree, pane.Controls["treeView"]);
                    Assert.NotEmpty(Fields(tree, signatures));
                    // A template that was never bound shows no ticked nodes on any screen.
                    Assert.Empty(Selection(tree));
                }
                Assert.True(Find<Button>(pane, "save").Enabled);

                // A second form opened beside the first gets the menu in its own window too.
                Assert.True(OpenAndPressMenu(CopySample(), out messages).Visible);
            });
            // With no form open, an action finds no form.
            OnUi(() => Assert.False(AddInAction.getAddInActionInstance(app).isBound()));
        }

        [Fact]
        public void SaveWritesTheBoundTemplateAndTheBinderLog()
        {
            OnUi(() =>
            {
                Saved s = Save();

                // "-l" only lists the cabinet's files; the next extraction goes to a fresh folder.
                string listing = Run("cabextract", "-l \"" + s.xsn + "\"");
                foreach (string f in new[] { "manifest.xsf", "template.xml", "sampledata.xml", "myschema.xsd" })
                    Assert.Contains(f, listing);
                string files = NewDir();
                Run("cabextract", "-q -d \"" + files + "\" \"" + s.xsn + "\"");

                XmlDocument data = Load(Path.Combine(files, "sampledata.xml"));
                string schema = File.ReadAllText(Path.Combine(files, "myschema.xsd"));
                XmlDocument template = Load(Path.Combine(files, "template.xml"));
                foreach (string sig in s.signatures)
                {
                    string binding = hiddenField + "_B_" + Last(sig);
                    Assert.NotEmpty(data.GetElementsByTagName("my:" + binding)[0].InnerText);
                    Assert.Contains("name=\"" + binding + "\"", schema);
                    // Each binding is expected exactly once in template.xml.
                    Assert.Equal(1, template.GetElementsByTagName("my:" + binding).Count);
                }
                Assert.Contains("name=\"urn:frm:bound:ralnevio:", template.OuterXml);

                // The log is written beside the template, named after it with "_binder_log.txt"
                // added.
                string log = File.ReadAllText(s.xsn + "_binder_log.txt");
                foreach (string sig in s.signatures)
                    Assert.Contains("*****BOUND DATA: " + sig + "*****", log);
                Assert.Contains(s.taggedField + "->" + tag, log);
                Assert.Contains(s.plainField + "->", log);
            });
        }

        [Fact]
        public void SaveCopiesAFileOfTheTemplateThatIsNotXmlAsItIs()
        {
            OnUi(() =>
            {
                string template = CopySample();
                // Bytes that are not XML; after save they must come back byte for byte.
                byte[] logo = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 1, 2, 3 };
                File.WriteAllBytes(Path.Combine(template, "logo.png"), logo);
                XmlDocument manifest = Load(Path.Combine(template, "manifest.xsf"));
                // Listed in the manifest so the file is part of the template the add-in reads and
                // writes.
                XmlElement entry = manifest.CreateElement("xsf", "file", manifest.DocumentElement.NamespaceURI);
                entry.SetAttribute("name", "logo.png");
                manifest.GetElementsByTagName("xsf:files")[0].AppendChild(entry);
                manifest.Save(Path.Combine(template, "manifest.xsf"));
                string source = Path.Combine(NewDir(), "logo.xsn");
                // gcab packs every file of the changed copy into a new cabinet to open as the
                // template.
                Run("gcab", "-c -n \"" + source + "\" " + string.Join(" ", Directory.GetFiles(template).Select(f => "\"" + f + "\"")));
                List<string> messages;
                AddIn_TaskPane_UI pane = OpenAndPressMenu(source, out messages);

                string xsn = Path.Combine(NewDir(), "bound.xsn");
                Find<TextBox>(pane, "saveFile").Text = xsn;
                Assert.Empty(Answering(DialogResult.OK, () => Raise(Find<Button>(pane, "save"), "OnClick", EventArgs.Empty)));
                string files = NewDir();
                // "-F" extracts only logo.png.
                Run("cabextract", "-q -F logo.png -d \"" + files + "\" \"" + xsn + "\"");
                Assert.Equal(logo, File.ReadAllBytes(Path.Combine(files, "logo.png")));
            });
        }

        [Fact]
        public void ViewingTheBindingOfTheBoundTemplateShowsTheSameSelection()
        {
            OnUi(() =>
            {
                Saved s = Save();
                List<string> messages;
                AddIn_TaskPane_UI pane = OpenAndPressMenu(s.xsn, out messages);

                // Opening an already bound template shows a box containing this text, which
                // OpenAndPressMenu answers Yes.
                Assert.Contains(messages, m => m.Contains("already designed"));
                Assert.True(pane.Visible);
                // Viewing a bound template leaves save and import disabled while still showing its
                // bindings.
                Assert.False(Find<Button>(pane, "save").Enabled);
                Assert.False(Find<Button>(pane, "import").Enabled);
                AssertShowsSavedBindings(pane, s);
            });
        }

        [Fact]
        public void ImportOfTheBoundTemplateIntoTheUnboundOneShowsItsBindings()
        {
            OnUi(() =>
            {
                Saved s = Save();
                List<string> messages;
                AddIn_TaskPane_UI pane = OpenAndPressMenu(CopySample(), out messages);

                // The pane imports the bindings from this template file when its import button is
                // pressed.
                Find<TextBox>(pane, "importFile").Text = XsnAlone(s);
                messages = Answering(DialogResult.OK, () => Raise(Find<Button>(pane, "import"), "OnClick", EventArgs.Empty));

                Assert.Empty(messages);
                AssertShowsSavedBindings(pane, s);
            });
        }

        [Fact]
        public void ImportFailsWithMissingFieldsWhenABoundFieldIsAbsent()
        {
            OnUi(() =>
            {
                Saved s = Save();
                string template = CopySample();
                string field = Last(s.plainField);
                // Removes every element named after the plain field from both files, so this copy
                // lacks a field the bound template binds.
                foreach (string file in new[] { "template.xml", "sampledata.xml" })
                {
                    XmlDocument x = Load(Path.Combine(template, file));
                    foreach (XmlNode n in x.GetElementsByTagName("my:" + field).Cast<XmlNode>().ToList())
                        n.ParentNode.RemoveChild(n);
                    x.Save(Path.Combine(template, file));
                }
                List<string> messages;
                AddIn_TaskPane_UI pane = OpenAndPressMenu(template, out messages);
                // The removed field no longer appears in screen 1's tree.
                Assert.DoesNotContain(Nodes(ShowScreen(pane, 1).Nodes), n => n.FullPath == s.plainField);

                Find<TextBox>(pane, "importFile").Text = XsnAlone(s);
                messages = Answering(DialogResult.OK, () => Raise(Find<Button>(pane, "import"), "OnClick", EventArgs.Empty));

                Assert.Single(messages);
                // Import is expected to show exactly one box, whose text carries this error code.
                Assert.Contains("(error -3002)", messages[0]);
            });
        }

        [Fact]
        public void SaveLeavesAFieldThatAnotherSignatureTaggedOutOfTheFirst()
        {
            OnUi(() =>
            {
                List<string> messages;
                AddIn_TaskPane_UI pane = OpenAndPressMenu(CopySample(), out messages);
                string[] signatures = Signatures(pane);
                TreeView tree = ShowScreen(pane, 0);
                // "title" is ticked on screen 0 and then tagged on screen 1.
                TreeNode field = Fields(tree, signatures).First(n => n.Text == "title");
                string path = field.FullPath;
                ClickIcon(tree, field);
                tree = ShowScreen(pane, 1);
                Assert.True(Tag(pane, tree, Nodes(tree.Nodes).Single(n => n.FullPath == path)));

                string xsn = Path.Combine(NewDir(), "bound.xsn");
                Find<TextBox>(pane, "saveFile").Text = xsn;
                Answering(DialogResult.OK, () => Raise(Find<Button>(pane, "save"), "OnClick", EventArgs.Empty));
                string log = File.ReadAllText(xsn + "_binder_log.txt");
                // The part of the log before signature 1's header must not mention the field,
                // while the tagged line still appears.
                Assert.DoesNotContain(path, log.Substring(0, log.IndexOf("*****BOUND DATA: " + signatures[1])));
                Assert.Contains(path + "->" + tag, log);
            });
        }
    }
}
