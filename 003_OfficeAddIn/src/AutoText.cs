/*
 * Ties a text box and a selector combo box to a tree for fields of text type. initAutoText loads a
 * field's stored text, or clears and disables both controls when the delegate rejects the field.
 * Text set by code does not trigger a save, because calledByUser_ is cleared meanwhile. A
 * committed combo box choice is appended to the text, and that change is then handled like typing.
 * Handling a change reports to the tree whether text exists, then stores the text under the tree's
 * signature and last selected node. injectTree must be called before any user edit, since the
 * change handler dereferences tree_.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Office_AddIn
{
    /// <summary>
    /// Implements functions for document fields of the type text.
    /// </summary>
    internal class AutoText : IAutoText
    {
        private TextBox autoText_;
        public IList<string> selected_;
        private ITreeImpl tree_;
        private ComboBox autoTextSelector_;
        /// <summary>
        /// False only while initAutoText runs, so that setting or clearing the text there is not
        /// saved back as a user edit.
        /// </summary>
        private bool calledByUser_ = true;
        private IS_FLD_TYPE_TXT_DELEGATE isFldTypeTextDlgt_;

        public AutoText(TextBox autoTextDisplay, ComboBox autoTextSelector, IS_FLD_TYPE_TXT_DELEGATE isFldTypeTextDlgt)
        {
            this.autoText_ = autoTextDisplay;
            this.autoTextSelector_ = autoTextSelector;
            this.isFldTypeTextDlgt_ = isFldTypeTextDlgt;
        }

        public void initAutoText(string fld)
        {
            try
            {
                calledByUser_ = false;
                if (fld != null && this.isFldTypeTextDlgt_(fld))
                {
                    autoText_.Enabled = true;
                    autoTextSelector_.Enabled = true;
                    string selected = Tags.getSelected(fld);
                    autoText_.Text = selected;
                }
                else
                {
                    autoText_.Clear();
                    autoText_.Enabled = false;
                    autoTextSelector_.Enabled = false;
                }
            }
            finally
            {
                // Restored in finally so that later user edits are still handled even if loading
                // throws.
                calledByUser_ = true;
            }
        }


        public void autoTextSelector_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            // Appending raises TextChanged, so the combined text is saved through
            // autoTextDisplay_TextChanged.
            autoText_.Text += box.SelectedItem;
            autoText_.Focus();
        }

        public void autoTextDisplay_TextChanged(object sender, EventArgs e)
        {
            if (!calledByUser_)
                return;
            try
            {
                autoText_.Focus();
                autoTextSelector_.Enabled = false; // Do not allow re-selection while changing the text
                // Text "abc" gives 1 and empty text gives -1.
                int tag = (autoText_.Text.Length > 0) ? 1 : -1;
                tree_.switchAutoText(tag, 0);
                // Was a tag on allowed position selected?
                if (tree_.getLastSelectedNodeText() == null)
                    return;
                Tags.setSelected(tree_.getSignature(), tree_.getLastSelectedNodeText(), autoText_.Text);
            }
            finally
            {
                autoTextSelector_.Enabled = true;
            }
        }


        public void injectTree(ITreeImpl tree)
        {
            tree_ = tree;
        }
    }
}
