/*
 * Builds a WinForms tree of one signature's fields under a single root and stores each node's
 * selection state in its image index. 0 marks an unbound node, 1 a node the user picked, 2 the
 * descendants of a picked node, and 3 a field with tag text. getBoundedFieldsFromTreeView turns
 * every node whose image is not 0 into a pair of full path and tag text, and
 * treeTraversal(selected, txt) reads such pairs back into images. Selecting a leaf sends its path
 * to the injected AutoText, which can call switchAutoText on the last selected node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Office_AddIn
{
    class TreeImpl : ITreeImpl 
    {
        /// <summary>
        /// Order matters: the view must exist before initTree adds the root, and the root must
        /// exist before the default images are set. The AutoText is linked last and this tree is
        /// injected into it.
        /// </summary>
        public TreeImpl(IList<String> fields, ImageList imgLst, 
            IAutoText autoText, String sig, IDocInfo di) 
        {
            fields_ = fields;
            this.createTreeView(imgLst);
            sig_ = sig;
            di_ = di;
            this.initTree();
            this.setDefaultTreeImageMultipleSig();
            autoText_ = autoText;
            autoText_.injectTree(this);        
        }

        public TreeView getView() 
        {
            return treeView_;
        }

        public String getSignature()
        {
            return sig_;
        }

        private void treeTraversal(TreeNodeCollection c, TREE_TRAVERSAL_DLGT apply) 
        {
            foreach(TreeNode n in c)
            {
                apply(n);

                if(n.Nodes != null)
                    this.treeTraversal(n.Nodes, apply);
            }
        }


        private delegate void TREE_TRAVERSAL_DLGT(TreeNode n);

        private void treeTraversal(TreeNodeCollection c, TreeTraversal traversal)
        {
            foreach (TreeNode n in c)
            {
                traversal.setTreeImage(n);

                if (n.Nodes != null)
                    this.treeTraversal(n.Nodes, traversal);
            }
        }


        private class TreeTraversal
        {
            private IList<String> selected_;
            private TreeImpl tree_;
            private AutoText autoText_;

            public TreeTraversal(IList<String> selected, TreeImpl tree, AutoText txt)
            {
                selected_ = selected;
                tree_ = tree;
                autoText_ = txt;
            }

            /// <summary>
            /// Looks up the node's full path in the even slots of the pair list. Example: the pair
            /// [P, ""] gives node P image 1 and its descendants image 2. The pair [P,
            /// "&lt;Date&gt;"] gives image 3, sets its descendants to 0 except those at 3, and
            /// loads P into the AutoText. A node that is not in the list keeps its images.
            /// </summary>
            public void setTreeImage(TreeNode n)
            {
                int refectchild = -1;
                for (int i = 0; i < selected_.Count; i += 2)
                {
                    if (n.FullPath == selected_[i])
                    {
                        // Empty or null tag text means a plain selection (0). Any text means the
                        // field has tags (1).
                        refectchild = String.IsNullOrEmpty(selected_[i + 1]) ? 0 : 1;
                        break;
                    }
                }

                int idx = -1;
                int childIdx = -1;
                switch (refectchild)
                {
                    case 0:
                        childIdx = 2;
                        idx = 1;
                        break;

                    case 1:
                        childIdx = 0;
                        idx = 3;

                        autoText_.initAutoText(n.FullPath);
                        break;

                    default:
                        return;
                }


                n.ImageIndex = idx;

                // Nodes are visited before their children, so a child with its own entry in the
                // list overrides the image set here when the walk reaches it.
                tree_.setTreeImageFrom(n.Nodes, childIdx);

                n.SelectedImageIndex = n.ImageIndex;
            }
        }


        public void treeTraversal(IList<String> selected, AutoText txt)
        {
            TreeTraversal traversal = new TreeTraversal(selected, this, txt);

            // The root is reset to 0 first, and only the nodes below it are matched against the
            // list.
            treeView_.Nodes[0].ImageIndex = 0;

            TreeNodeCollection c = treeView_.Nodes[0].Nodes;

            this.treeTraversal(c, traversal);
        }


        private void setTreeImage(TreeNode n)
        {
            // Do not change node if leaf (not selectable)
            if(n.ImageIndex > 2)
                return;
            
            n.ImageIndex = imageIndex4Delegate_;
        }

        /// <summary>
        /// Carries the image index into setTreeImage, because its delegate type takes only the
        /// node; setTreeImageFrom sets it just before each walk.
        /// </summary>
        private int imageIndex4Delegate_;

        private void setTreeImageFrom(TreeNodeCollection c, int imgIdx)
        {
            imageIndex4Delegate_ = imgIdx;

            this.treeTraversal(c, setTreeImage);
        }

        public void setDefaultTreeImageSingleSig()
        {
            // The single-signature default puts the root at 1 and every descendant not at 3 at 2,
            // the same state that a click on the root's icon produces.
            treeView_.Nodes[0].ImageIndex = 1;
            
            this.setTreeImageFrom(treeView_.Nodes[0].Nodes, 2);
        }

        private void setDefaultTreeImageMultipleSig()
        {
            // The multiple-signature default, used by the constructor, puts the root and every
            // descendant not at 3 at 0, so no field starts bound.
            treeView_.Nodes[0].ImageIndex = 0;

            this.setTreeImageFrom(treeView_.Nodes[0].Nodes, 0);
        }

        private void treeView_NodeMouseClick(
            object sender, TreeNodeMouseClickEventArgs e)
        {
            // Bounds.X is where the node's label starts, so a click to the left of it lands on the
            // image.
            int x  = e.Node.Bounds.X;

            if (e.X >= x) // didn't click on root icon
                return;

            int idxSelected = -1;
            int childRefecthIdx = -1;
            // Only nodes at 0 or 1 toggle. 0 becomes 1 and its descendants become 2; 1 becomes 0
            // and its descendants become 0. Nodes at 2 or 3 ignore the click, and descendants at 3
            // keep their image either way.
            switch (e.Node.ImageIndex)
            {
                case 0:
                    childRefecthIdx = 2;
                    idxSelected = 1;
                    break;
                case 1:
                    childRefecthIdx = 0;
                    idxSelected = 0;
                    break;
                default:
                    return;
            }
            e.Node.ImageIndex = idxSelected;

            this.setTreeImageFrom(e.Node.Nodes, childRefecthIdx);

            e.Node.SelectedImageIndex = e.Node.ImageIndex;
        }

        public String getLastSelectedNodeText()
        {
            if (lastSelectedNode_ == null)
                return null;

            return lastSelectedNode_.FullPath;
        }

        public void switchAutoText(int val, int checkedCount)
        {
            try
            {
                // Example: val 1 with checkedCount 0 gives image 3. val -1 with checkedCount 1
                // sums to 0, so a node at 3 falls back to 2 under a parent above 0, or to 0
                // otherwise; a node not at 3 keeps its image. An exception here, such as from a
                // null last node or a root with no parent, is swallowed.
                int parentNodeImageIndex = lastSelectedNode_.Parent.ImageIndex
                    > 0 ? 2 : 0;

                treeView_.BeginUpdate();
                lastSelectedNode_.ImageIndex =
                    (checkedCount + val > 0) ?
                   3 :
                   lastSelectedNode_.ImageIndex == 3 ?
                   parentNodeImageIndex : lastSelectedNode_.ImageIndex;

                lastSelectedNode_.SelectedImageIndex = lastSelectedNode_.ImageIndex;

                treeView_.Refresh();
                treeView_.EndUpdate();
            }
            catch (Exception){ }
           
        }

        private bool isAutoTextField(TreeNode n)
        {
            return n.Nodes.Count == 0;
        }

        private void treeView_BeforeSelect(
            object sender, TreeViewCancelEventArgs e)
        {
            // nothing to do if same node as before
            if (lastSelectedNode_ == e.Node)
                return;

            String path = null;
            // Only leaves pass their full path to initAutoText; every other node passes null.
            if (this.isAutoTextField(e.Node))
                path = e.Node.FullPath;

            e.Node.SelectedImageIndex = e.Node.ImageIndex;

            lastSelectedNode_ = e.Node;

            autoText_.initAutoText(path);
        }

        private void createTreeView(ImageList imgLst)
        {
            treeView_ = new TreeView();
            treeView_.HideSelection = false;
            treeView_.ImageIndex = 0;
            treeView_.ImageList = imgLst;
            treeView_.Location = new System.Drawing.Point(8, 59);
            treeView_.Name = "treeView";
            treeView_.SelectedImageIndex = 0;
            treeView_.Size = new System.Drawing.Size(237, 238);
            treeView_.TabIndex = 6;
            treeView_.NodeMouseClick += 
                new TreeNodeMouseClickEventHandler(treeView_NodeMouseClick);
            treeView_.BeforeSelect += 
                new TreeViewCancelEventHandler(treeView_BeforeSelect);
        }

        /// <summary>
        /// Reconciles the built tree with fields that already carry tag text under another
        /// signature. The leaf of such a field is removed. A field that is neither in the tree nor
        /// assigned is added as a leaf at image 0 in the collection where the walk stopped. This
        /// needs the root that the private initTree builds.
        /// </summary>
        public void initTree(IAlgo a)
        {
            bool sorted = false;
            TreeNodeCollection p = treeView_.Nodes[0].Nodes;
            foreach(String s in fields_)
            {
                IList<String> splitted = CONSTANTS.getSplittedPath(s);
                TreeNodeCollection nodes = p;
                
                String last = splitted[splitted.Count - 1];

                bool alreadyAssigned = a.isAutoTextAlreadyAssigned(sig_, s);
                TreeNode found = null;

                // start at 1 to skip view
                for (int i = 1; i < splitted.Count; ++i)
                {
                    String sp = splitted[i];
                    TreeNode n = nodes[sp]; 
                    if (n == null)
                        break;

                    if (n.Text == last)
                    {
                        found = n;
                        break;
                    }
                    nodes = n.Nodes == null ? p : n.Nodes;
                }

                if (found != null && alreadyAssigned != false)
                {
                    nodes.Remove(found);
                }
                else if(found == null && !alreadyAssigned)
                {  
                    TreeNode add = nodes.Add(last);
                    add.Name = last;
                    add.ImageIndex = 0;
                    sorted = true;
                }
            }

            if (sorted)
                treeView_.Sort();

            // CAREFUL!!!
            treeView_.SelectedNode = treeView_.Nodes[0];
            autoText_.initAutoText(null);
        }

        private void initTree()
        {
            treeView_.BeginUpdate();
            // Clearing first makes a rebuild replace the whole tree, and the root text comes from
            // the document info.
            treeView_.Nodes.Clear();

            treeView_.Nodes.Add(di_.getRoot());
            TreeNodeCollection p = treeView_.Nodes[0].Nodes;
            foreach (String s in fields_)
            {
                IList<String> splitted = CONSTANTS.getSplittedPath(s);
                TreeNodeCollection nodes = p;
                // start at 1 to skip view/file
                for (int i = 1; i < splitted.Count; ++i)
                {
                    String sp = splitted[i];
                    TreeNode n = nodes[sp];
                    if (n == null)
                    {
                        n = nodes.Add(sp);
                        // Setting Name lets the string indexer of TreeNodeCollection, which looks
                        // nodes up by key, find this node for the next field that shares the
                        // segment.
                        n.Name = sp;
                    }

                    nodes = n.Nodes == null ? p : n.Nodes;
                }
            }

            treeView_.ExpandAll();
            treeView_.EndUpdate();
        }

        public IList<String> getBoundedFieldsFromTreeView()
        {
            // Each call creates a new list, and the walk below fills it through this field, so
            // lists handed out earlier are not changed.
            boundedFieldsList_ = new List<String>();

            TreeNodeCollection c = treeView_.Nodes[0].Nodes;

            this.treeTraversal(c, getBoundedFieldsFromTreeViewImpl);

            return boundedFieldsList_;
        }

        private void getBoundedFieldsFromTreeViewImpl(TreeNode n)
        {
            // refecth
            if (n.ImageIndex == 0)
                return;

            boundedFieldsList_.Add(n.FullPath);
            // The tag text comes from the static Tags map and is null when none was recorded,
            // which gives pairs such as [path, null].
            String t = Tags.getSelected(n.FullPath);
            boundedFieldsList_.Add(t);
        }

        IList<String> fields_;
        TreeView treeView_;
        TreeNode lastSelectedNode_;
        IAutoText autoText_;
        String sig_;
        IDocInfo di_;
        IList<String> boundedFieldsList_;
    }
}
