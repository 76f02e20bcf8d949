/*
 * Keeps one screen per signature in a dictionary keyed by signature text; each screen pairs a
 * field tree, an AutoText editor and two signing flags. addScreen creates a screen and setCurrent
 * chooses the one that the forwarding methods act on, so setCurrent must be called with a
 * registered signature before any of them. Every AutoText built here shares the same TextBox and
 * ComboBox. As IAlgo it lets a tree ask whether a field already carries tag text under another
 * signature; initTree passes this handler to the tree for that check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Office_AddIn
{
    class PerSignatureDataHandler : IAlgo
    {
        public PerSignatureDataHandler(ImageList imgLst, 
            /*XX: not dependent on AutoText component*/
            TextBox autoText, ComboBox autoTextSelector,
            IDocInfo di,
            IS_FLD_TYPE_TXT_DELEGATE isFldTypeTextDlgt
            )
        {
            imgLst_ = imgLst;
            autoText_ = autoText;
            autoTextSelector_ = autoTextSelector;
            di_ = di;
            isFldTypeTextDlgt_ = isFldTypeTextDlgt;
        }

        public void setDefaultTreeImageSingleSig()
        {
            currentData_.tree_.setDefaultTreeImageSingleSig();
        }

        public TreeView getView()
        {
            return currentData_.tree_.getView();
        }

        public void autoText_ItemCheck(object sender, ItemCheckEventArgs e)
        {

        }

        public void autoTextDisplay_TextChanged(object sender, EventArgs e)
        {
            currentData_.autoText_.autoTextDisplay_TextChanged(sender, e);
        }
 
        public void autoTextSelector_SelectionChangeCommitted(object sender, EventArgs e)
        {
            currentData_.autoText_.autoTextSelector_SelectionChangeCommitted(sender, e);
        }

        public IList<String> getBoundedFieldsFromTreeView()
        {
            return currentData_.tree_.getBoundedFieldsFromTreeView();
        }

        public void initAutoText(String fld)
        {
            currentData_.autoText_.initAutoText(fld);
        }

        public bool isTemplateSigned()
        {
            return currentData_.isTemplateSigned_;
        }

        public bool arePreviousSignaturesSigned()
        {
            return currentData_.arePreviousSignaturesSigned_;
        }

        public void setCurrent(String sig)
        {
            PerSignatureData data = null;
            // An unknown signature leaves currentData_ null, and the forwarding methods then have
            // no screen to act on.
            currentData_ = screens_.TryGetValue(sig, out data) ?
                data : null;
        }

        /// <summary>
        /// Scans the selected list of every other signature; each list holds pairs of field path
        /// and tag text. Example: if another signature holds ["X", "", "Y", "&lt;Date&gt;"], f =
        /// "Y" gives true and f = "X" gives false, because a field whose tag text is empty or null
        /// does not count as assigned. The signature passed in as sig is skipped.
        /// </summary>
        public bool isAutoTextAlreadyAssigned(string sig, string f)
        {
            foreach (String s in screens_.Keys)
            {
                if (s == sig)
                    continue;

                PerSignatureData PSD = null;

                if (!screens_.TryGetValue(s, out PSD))
                    continue;

                IList<String> selected = PSD.autoText_.selected_;

                if (selected == null)
                    continue;

                for (int i = 0; i < selected.Count; i += 2)
                {
                    if (selected[i] != f)
                        continue;

                    if(selected[i + 1] != null && selected[i + 1] != "")
                        return true;
                }
            }

            return false;
        }

        public void setData(bool isTemplateSigned, bool arePreviousSignaturesSigned)
        {
            currentData_.isTemplateSigned_ = isTemplateSigned;
            currentData_.arePreviousSignaturesSigned_ = arePreviousSignaturesSigned;
            // The selection is rebuilt from the tree's current node images rather than taken from
            // the caller.
            currentData_.autoText_.selected_ = currentData_.tree_.getBoundedFieldsFromTreeView();
        }

        public void setData(IList<String> selected, bool isTemplateSigned, 
            bool arePreviousSignaturesSigned)
        {
            currentData_.isTemplateSigned_ = isTemplateSigned;
            currentData_.arePreviousSignaturesSigned_ = arePreviousSignaturesSigned;
            currentData_.autoText_.selected_ = selected;
        }


        public void getData(ref IList<String> selected,
            out bool isTemplateSigned, out bool arePreviousSignaturesSigned)
        {
            isTemplateSigned = currentData_.isTemplateSigned_;
            arePreviousSignaturesSigned = currentData_.arePreviousSignaturesSigned_;

            // The caller's list is replaced only when this screen has a selection; otherwise the
            // list it passed in stays.
            if(currentData_.autoText_.selected_ != null)
                selected = currentData_.autoText_.selected_; 
        }

        public int addScreen(String sig, IList<String> fields)
        {
            // A null or already registered signature returns -101 and leaves the existing screen
            // untouched; 0 means a new screen was added.
            if(sig == null || screens_.ContainsKey(sig))
                return -101; // CAREFUL

            AutoText autoText
                = new AutoText(autoText_, autoTextSelector_, isFldTypeTextDlgt_);

            // The TreeImpl constructor injects itself into this AutoText, which links the two for
            // the life of the screen. New screens start with both flags false.
            TreeImpl tree = new TreeImpl(fields, imgLst_, autoText, sig, di_);

            PerSignatureData data 
                = new PerSignatureData(tree, autoText, false, false);

            screens_.Add(sig, data);

            return 0;
        }

        public void setTreeData(IList<String> selected)
        {
            // Reapplies a stored selection as node images; pairs that have tag text also load
            // their path into the AutoText.
            currentData_.tree_.treeTraversal(selected, currentData_.autoText_);
        }

        public void initTree()
        {
            // Passing this lets the tree call isAutoTextAlreadyAssigned to remove fields that
            // other signatures have taken.
            currentData_.tree_.initTree(this);
        }

        public void clear()
        {
            screens_.Clear();
        }

        private class PerSignatureData
        {
            public PerSignatureData(TreeImpl t, AutoText a, 
                bool isTemplateSigned, bool arePreviousSignaturesSigned)
            {
                tree_ =  t;
                autoText_ = a;
                isTemplateSigned_ = isTemplateSigned;
                arePreviousSignaturesSigned_ = arePreviousSignaturesSigned;
            }

            public TreeImpl tree_;
            public AutoText autoText_;
            public bool isTemplateSigned_;
            public bool arePreviousSignaturesSigned_;
        }

        private PerSignatureData currentData_;
        private ImageList imgLst_;

        TextBox autoText_;
        ComboBox autoTextSelector_;
        IDocInfo di_;
        IS_FLD_TYPE_TXT_DELEGATE isFldTypeTextDlgt_;

        IDictionary<String, PerSignatureData> screens_
            = new Dictionary<String, PerSignatureData>();
    }
}
