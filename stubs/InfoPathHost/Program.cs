// Stands in for the InfoPath program:
//   InfoPathHost design <template>                    the Designer add-in with its menu and task pane
//   InfoPathHost fill <template or .xsn> [form.xml]   fill a form (default form file: Form1.xml here)
// The fill window shows a text box per field that the view binds (entering one is a context change), the
// signature controls of the view, Save, Print, Close, and a "Script" row that sets a named node
// property and saves, the way a form script asks the controls a question.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.InfoPath.Xml;
using Microsoft.Office.Tools;

namespace InfoPathHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2 || (args[0] != "design" && args[0] != "fill"))
            {
                Console.Error.WriteLine("usage: InfoPathHost design <template> | fill <template or .xsn> [form.xml]");
                return 1;
            }
            System.Windows.Forms.Application.EnableVisualStyles();
            FormHost host = new FormHost();
            host.Application.ShowAlert = s => MessageBox.Show(s, "InfoPath");
            Form window = new Form { Text = "InfoPath - " + args[1], Size = new Size(900, 650) };
            FlowLayoutPanel page = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            window.Controls.Add(page);
            MenuStrip menu = new MenuStrip();
            if (args[0] == "design")
            {
                Panel panes = new Panel { Dock = DockStyle.Right, Width = 320, Visible = false };
                window.Controls.Add(panes);
                host.StartDesigner(new CustomTaskPaneCollection(panes));
                host.Open(args[1], null);
                showFields(host, page, false);
                showMenu(menu, ((CommandBars)host.Application.ActiveWindow.CommandBars).ActiveMenuBar.Controls);
            }
            else
            {
                host.Open(args[1], args.Length > 2 ? args[2] : "Form1.xml");
                try
                {
                    host.CreateControls(page);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                showFields(host, page, true);
                page.Controls.Add(scriptRow(host));
                menu.Items.Add("&Save", null, (s, e) => host.Document.Save());
                menu.Items.Add("&Print", null, (s, e) => host.Print());
            }
            menu.Items.Add("&Close", null, (s, e) => window.Close());
            window.Controls.Add(menu);
            window.MainMenuStrip = menu;
            window.FormClosing += (s, e) => e.Cancel = host.Application.Windows.Count > 0 && !host.Close();
            window.FormClosed += (s, e) => host.Application.Quit();
            System.Windows.Forms.Application.Run(window);
            return 0;
        }

        /// <summary>A text box per field that the view binds; edits go to the DOM, ForceUpdate brings the DOM back.</summary>
        private static void showFields(FormHost host, FlowLayoutPanel page, bool editable)
        {
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            Dictionary<TextBox, IXMLDOMNode> boxes = new Dictionary<TextBox, IXMLDOMNode>();
            foreach (KeyValuePair<string, IXMLDOMNode> field in host.Fields())
            {
                IXMLDOMNode node = field.Value;
                TextBox box = new TextBox { Text = node.text, Width = 300, ReadOnly = !editable, Name = field.Key };
                box.Enter += (s, e) => host.Document.ChangeContext(node);
                box.TextChanged += (s, e) => { if (node.text != box.Text) node.text = box.Text; };
                boxes[box] = node;
                table.Controls.Add(new Label { Text = field.Key, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(box);
            }
            host.Document.View.Updated += (s, e) =>
            {
                foreach (KeyValuePair<TextBox, IXMLDOMNode> b in boxes)
                {
                    b.Key.Text = b.Value.text;
                }
            };
            page.Controls.Add(table);
            page.Controls.SetChildIndex(table, 0);
        }

        /// <summary>
        /// Node XPath (at first the controls' instruction node), property name and value; "Ask" sets
        /// the property, saves and shows the reply, or why there is none.
        /// </summary>
        private static Control scriptRow(FormHost host)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true };
            TextBox xpath = new TextBox { Width = 260, Text = "//my:STI_08E623D3-BEAD-4BD3-8401-EFF51FD754CE_G", Name = "xpath" };
            TextBox property = new TextBox { Width = 80, Text = "method", Name = "property" };
            TextBox value = new TextBox { Width = 120, Text = "getDocState", Name = "value" };
            Label reply = new Label { AutoSize = true, Name = "reply" };
            Button ask = new Button { Text = "Ask" };
            ask.Click += (s, e) =>
            {
                try
                {
                    reply.Text = host.Ask(xpath.Text, property.Text, value.Text);
                }
                catch (Exception ex)
                {
                    reply.Text = ex.Message;
                }
            };
            row.Controls.Add(new Label { Text = "Script:", AutoSize = true });
            row.Controls.AddRange(new Control[] { xpath, property, value, ask, reply });
            return row;
        }

        /// <summary>Mirrors the command bar controls as menu items; clicking a button executes it.</summary>
        private static void showMenu(ToolStrip strip, CommandBarControls controls)
        {
            showMenu(strip.Items, controls);
        }

        private static void showMenu(ToolStripItemCollection items, CommandBarControls controls)
        {
            foreach (CommandBarControl c in controls)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(c.Caption) { Visible = c.Visible };
                if (c is CommandBarPopup)
                {
                    showMenu(item.DropDownItems, ((CommandBarPopup)c).Controls);
                }
                else
                {
                    item.Click += (s, e) => c.Execute();
                }
                items.Add(item);
            }
        }
    }
}
