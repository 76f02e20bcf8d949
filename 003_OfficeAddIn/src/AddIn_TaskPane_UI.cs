/*
 * Builds the Designer pane by hand and, through PerSignatureDataHandler, keeps one screen of field
 * selections and flags for each signature. Delegates injected from outside do the real work:
 * listing autotext keys, testing field types, reading and writing bindings, compressing the
 * template, importing and closing. initBoundData starts a form, and switching the signature
 * selector stores the shown screen and shows another. Save writes every screen through BIND and
 * then COMPRESS, and Import runs IMPORT and reads the bindings back with showBindings. Only one
 * screen's tree is among the pane's controls at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Office_AddIn
{
    /// <summary>
    /// The Designer's task pane: one screen per signature (its field tree, the autotext of its text
    /// fields and its two flags), and the Save, Import and Close commands. Save and Import take the
    /// template path typed in their box, or ask for one when the box is empty.
    /// </summary>
    public class AddIn_TaskPane_UI : UserControl, IDisplay, IInjector
    {
        private const String title = "Ralnevio BraviTro Designer";

        private ComboBox signatureSelector_ = new ComboBox();
        private TreeView tree_;
        private TextBox autoTextDisplay_ = new TextBox();
        private ComboBox autoTextSelector_ = new ComboBox();
        private CheckBox templateSigned_ = new CheckBox();
        private CheckBox previousSigned_ = new CheckBox();
        private TextBox saveFile_ = new TextBox();
        private TextBox importFile_ = new TextBox();
        private Button save_ = new Button();
        private Button import_ = new Button();
        private Button close_ = new Button();
        private ImageList images_ = new ImageList();

        /// <summary>
        /// Holds every signature's screen; initBoundData replaces it as a whole, so the screens of
        /// an earlier form are dropped.
        /// </summary>
        private PerSignatureDataHandler handler_;
        private IList<String> signatures_ = new List<String>();
        /// <summary>
        /// Field paths of the form, with levels separated by backslashes; Import also derives the
        /// group paths from them.
        /// </summary>
        private IList<String> fields_ = new List<String>();
        /// <summary>
        /// The signature whose screen is shown; null until the first screen is shown and again
        /// after initBoundData, so storeScreen then has nothing to keep.
        /// </summary>
        private String current_;

        private COMPRESS_DELEGATE compressDlgt_;
        private GET_BOUND getBoundDlgt_;
        private BIND bindDlgt_;
        private VOID_DELEGATE closeDlgt_;
        private IMPORT_DELEGATE importDlgt_;
        private IS_FLD_TYPE_TXT_DELEGATE isFldTypeTextDlgt_;
        private GET_AUTO_TXT_REG autoTextKeysDlgt_;

        public AddIn_TaskPane_UI()
        {
            Name = "AddIn_TaskPane_UI";
            Size = new Size(255, 500);
            createImages();
            createSignatureControls();
            createAutoTextControls();
            createCommands();
        }

        private void createImages()
        {
            // The tree's states: 0 not selected, 1 selected, 2 child of a selected node, 3 tagged.
            images_.Images.Add(stateImage(Color.White));
            images_.Images.Add(stateImage(Color.ForestGreen));
            images_.Images.Add(stateImage(Color.LightGreen));
            images_.Images.Add(stateImage(Color.RoyalBlue));
        }

        /// <summary>
        /// Draws a 12x12 square, filled and outlined in black, inside a 16x16 image, so each state
        /// keeps a margin.
        /// </summary>
        private static Bitmap stateImage(Color fill)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
            using (Brush brush = new SolidBrush(fill))
            {
                g.FillRectangle(brush, 2, 2, 12, 12);
                g.DrawRectangle(Pens.Black, 2, 2, 12, 12);
            }
            return b;
        }

        /// <summary>
        /// All layout uses fixed pixel positions within the 255-pixel-wide pane; each control is
        /// named, labelled, placed and added in one call.
        /// </summary>
        private void place(Control c, String name, String text, int x, int y, int width)
        {
            c.Name = name;
            c.Text = text;
            c.Location = new Point(x, y);
            c.Width = width;
            Controls.Add(c);
        }

        private void createSignatureControls()
        {
            place(new Label(), "signatureLabel", "Signature", 8, 11, 60);
            place(signatureSelector_, "signatures", "", 70, 8, 175);
            // DropDownList allows only listed signatures, so SelectedItem is either a signature or
            // null.
            signatureSelector_.DropDownStyle = ComboBoxStyle.DropDownList;
            signatureSelector_.SelectedIndexChanged += new EventHandler(signatureSelector_SelectedIndexChanged);
            place(new Label(), "fieldsLabel", "Signed fields and their autotext", 8, 38, 237);
        }

        private void createAutoTextControls()
        {
            place(autoTextDisplay_, "autoText", "", 8, 305, 237);
            // The autotext box and list start disabled and are passed to the handler in
            // initBoundData.
            autoTextDisplay_.Enabled = false;
            autoTextDisplay_.TextChanged += new EventHandler(autoTextDisplay_TextChanged);

            place(autoTextSelector_, "autoTextSelector", "", 8, 331, 237);
            autoTextSelector_.DropDownStyle = ComboBoxStyle.DropDownList;
            autoTextSelector_.Enabled = false;
            // SelectionChangeCommitted fires only when the user picks an item, not when code
            // changes the selection, so only real picks reach the handler.
            autoTextSelector_.SelectionChangeCommitted += new EventHandler(autoTextSelector_SelectionChangeCommitted);

            place(templateSigned_, "templateSigned", "Template signed", 8, 360, 237);
            place(previousSigned_, "previousSigned", "Previous signatures signed", 8, 383, 237);
        }

        private void createCommands()
        {
            place(new Label(), "saveLabel", "Save as", 8, 415, 70);
            place(saveFile_, "saveFile", "", 80, 412, 165);
            place(new Label(), "importLabel", "Import from", 8, 441, 70);
            place(importFile_, "importFile", "", 80, 438, 165);

            place(save_, "save", "Save", 8, 467, 75);
            save_.Click += new EventHandler(save_Click);
            place(import_, "import", "Import", 89, 467, 75);
            import_.Click += new EventHandler(import_Click);
            place(close_, "close", "Close", 170, 467, 75);
            close_.Click += new EventHandler(close_Click);
        }

        /// <summary>
        /// These setters must run before initBoundData, which calls the autotext keys delegate and
        /// hands the field type test to the new handler.
        /// </summary>
        public void inject(COMPRESS_DELEGATE dblDlgt)
        {
            compressDlgt_ = dblDlgt;
        }

        public void inject(GET_BOUND dblDlgt)
        {
            getBoundDlgt_ = dblDlgt;
        }

        public void inject(BIND dblDlgt)
        {
            bindDlgt_ = dblDlgt;
        }

        public void inject(VOID_DELEGATE dblDlgt)
        {
            closeDlgt_ = dblDlgt;
        }

        public void inject(IMPORT_DELEGATE dblDlgt)
        {
            importDlgt_ = dblDlgt;
        }

        public void inject(IS_FLD_TYPE_TXT_DELEGATE dblDlgt)
        {
            isFldTypeTextDlgt_ = dblDlgt;
        }

        public void injectAutoText(GET_AUTO_TXT_REG dblDlgt)
        {
            autoTextKeysDlgt_ = dblDlgt;
        }

        /// <summary>
        /// Builds one screen per signature over the same fields and shows the first one. The tags
        /// of an earlier form are forgotten.
        /// </summary>
        public void initBoundData(IList<String> signatures, IList<String> fields, IDocInfo di)
        {
            signatures_ = signatures;
            fields_ = fields;
            // Cleared before the selector is refilled, so the first selection does not store the
            // old screen into the new handler.
            current_ = null;
            Tags.clear();
            fillAutoTextSelector();

            handler_ = new PerSignatureDataHandler(images_, autoTextDisplay_, autoTextSelector_, di, isFldTypeTextDlgt_);
            signatureSelector_.Items.Clear();
            foreach (String sig in signatures)
            {
                handler_.addScreen(sig, fields);
                signatureSelector_.Items.Add(sig);
            }

            // With no signatures, no screen is shown and current_ stays null, so the autotext
            // events and storeScreen do nothing.
            if (signatures.Count > 0)
            {
                // Raises SelectedIndexChanged, which stores nothing because current_ is null, and
                // then shows the first screen.
                signatureSelector_.SelectedIndex = 0;
            }
        }

        private void fillAutoTextSelector()
        {
            autoTextSelector_.Items.Clear();
            // Tag names come first, then the registered autotext keys.
            autoTextSelector_.Items.AddRange(Tags.getTags());
            autoTextSelector_.Items.AddRange(autoTextKeysDlgt_());
        }

        private void signatureSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            String sig = (String)signatureSelector_.SelectedItem;
            // Null when the list has no selection.
            if (sig == null)
            {
                return;
            }

            // The old screen is stored before current_ moves to the new signature.
            storeScreen();
            showScreen(sig);
        }

        /// <summary>
        /// Keeps the shown screen's selection and flags, which the other screens and Save read.
        /// </summary>
        private void storeScreen()
        {
            if (current_ == null)
            {
                return;
            }

            // setData writes to the handler's current signature, so that is set to the shown one
            // first.
            handler_.setCurrent(current_);
            handler_.setData(templateSigned_.Checked, previousSigned_.Checked);
        }

        /// <summary>
        /// Shows the signature's tree, without the fields that another signature has tagged, and
        /// its flags.
        /// </summary>
        private void showScreen(String sig)
        {
            current_ = sig;
            handler_.setCurrent(sig);
            handler_.initTree();

            // The old tree leaves the pane before the new signature's view is added, so only one
            // tree is shown; on the first call tree_ is null.
            Controls.Remove(tree_);
            tree_ = handler_.getView();
            Controls.Add(tree_);

            IList<String> selected = null;
            bool isTemplateSigned;
            bool arePreviousSignaturesSigned;
            // Only the two flags are read back into the check boxes here.
            handler_.getData(ref selected, out isTemplateSigned, out arePreviousSignaturesSigned);
            templateSigned_.Checked = isTemplateSigned;
            previousSigned_.Checked = arePreviousSignaturesSigned;
        }

        private void autoTextDisplay_TextChanged(object sender, EventArgs e)
        {
            // Text changes made before any screen is shown are not passed on.
            if (current_ != null)
            {
                handler_.autoTextDisplay_TextChanged(sender, e);
            }
        }

        private void autoTextSelector_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (current_ != null)
            {
                handler_.autoTextSelector_SelectionChangeCommitted(sender, e);
            }
        }

        /// <summary>
        /// The full path typed in the box, else the one picked in the dialog, which then fills the
        /// box. Null when the dialog is cancelled.
        /// </summary>
        private static String askFile(TextBox box, FileDialog dialog)
        {
            if (box.Text.Length == 0)
            {
                dialog.Filter = "InfoPath form templates (*.xsn)|*.xsn";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                box.Text = dialog.FileName;
            }

            // A relative path in the box is resolved against the process's current directory, and
            // the dialog's filter applies only when the box was empty.
            return Path.GetFullPath(box.Text);
        }

        private void save_Click(object sender, EventArgs e)
        {
            String fullPath = askFile(saveFile_, new SaveFileDialog());
            if (fullPath == null)
            {
                return;
            }

            // The shown screen's check boxes are stored first, or their latest changes would be
            // missing from its binding.
            storeScreen();
            foreach (String sig in signatures_)
            {
                // A field that another signature tagged after this screen was last shown leaves it
                // here, as it would on showing the screen.
                handler_.setCurrent(sig);
                handler_.initTree();
                bindDlgt_(sig, handler_.getBoundedFieldsFromTreeView(),
                    handler_.isTemplateSigned(), handler_.arePreviousSignaturesSigned());
            }
            // Leaves the handler on the shown signature, as storeScreen and the autotext events
            // expect.
            handler_.setCurrent(current_);

            // Example: D:\x\f.xsn gives the file name f.xsn, the directory D:\x and the full path
            // itself.
            compressDlgt_(Path.GetFileName(fullPath), Path.GetDirectoryName(fullPath), fullPath);
        }

        private void import_Click(object sender, EventArgs e)
        {
            String fullPath = askFile(importFile_, new OpenFileDialog());
            if (fullPath == null)
            {
                return;
            }

            if (!File.Exists(fullPath))
            {
                show(fullPath + " does not exist.");
                return;
            }

            // The groups above the fields are in the form too, and a binding may hold them.
            List<String> existingFields = new List<String>(fields_);
            foreach (String field in fields_)
            {
                // Each backslash from the right cuts off one level: a\b\c adds a\b at i = 3, then
                // a at i = 1, and stops when no earlier backslash is left. A backslash at index 0
                // is never cut, so no empty path is added. Fields that share a group add that
                // group more than once.
                for (int i = field.LastIndexOf('\\'); i > 0; i = field.LastIndexOf('\\', i - 1))
                {
                    existingFields.Add(field.Substring(0, i));
                }
            }

            // Zero means success; any other value is reported as an error number, and the screens
            // stay as they were.
            int result = importDlgt_(Path.GetDirectoryName(fullPath), Path.GetFileName(fullPath), signatures_, existingFields);
            if (result != 0)
            {
                show("The binding of " + fullPath + " cannot be imported (error " + result + ").");
                return;
            }

            showBindings();
        }

        private void close_Click(object sender, EventArgs e)
        {
            closeDlgt_();
        }

        /// <summary>
        /// Reads each signature's stored binding into its screen, tags included.
        /// </summary>
        public void showBindings()
        {
            foreach (String sig in signatures_)
            {
                IList<String> selected = new List<String>();
                bool isTemplateSigned = false;
                bool arePreviousSignaturesSigned = false;
                // A signature without a stored binding keeps its screen unchanged.
                if (!getBoundDlgt_(sig, ref selected, ref isTemplateSigned, ref arePreviousSignaturesSigned))
                {
                    continue;
                }

                // The tags go into the shared Tags store, and the same list, tags included,
                // becomes the screen's selection.
                restoreTags(sig, selected);
                handler_.setCurrent(sig);
                handler_.setData(selected, isTemplateSigned, arePreviousSignaturesSigned);
                handler_.setTreeData(selected);
            }

            if (current_ != null)
            {
                // Showing the current signature again rebuilds its tree and check boxes from the
                // imported data.
                showScreen(current_);
            }
        }

        /// <summary>
        /// selected holds pairs (field, tags).
        /// </summary>
        private static void restoreTags(String sig, IList<String> selected)
        {
            for (int i = 0; i < selected.Count; i += 2)
            {
                // An empty tag leaves the field untagged: for [f1, "", f2, T], only f2 is tagged,
                // with T.
                if (!String.IsNullOrEmpty(selected[i + 1]))
                {
                    Tags.setSelected(sig, selected[i], selected[i + 1]);
                }
            }
        }

        public void disableSaveImport()
        {
            // Disables only Save and Import; Close stays usable.
            save_.Enabled = false;
            import_.Enabled = false;
        }

        public int getWidth()
        {
            return Width;
        }

        public void show(String s)
        {
            MessageBox.Show(s, title);
        }

        public int displayDialog(String s)
        {
            // Returns 1 for Yes and 0 for No.
            return MessageBox.Show(s, title, MessageBoxButtons.YesNo) == DialogResult.Yes ? 1 : 0;
        }
    }
}
