using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;

namespace Office_AddIn
{
    public class AddIn_UI_Wrapper : IView
    {
        public AddIn_UI_Wrapper(object panes, CommandBars bars, IAddInAction action)
        {
            ctps_ = (CustomTaskPaneCollection)panes;
            action_ = action;
            bars_ = bars;
            addMenu();
        }

        /// <summary>
        /// Opens the designer pane for the active window, but only after checks for full trust and
        /// for the presence of controls. Both failures are reported before returning.
        /// </summary>
        private void menuCommandClick()
        {
            // portable solution to know if current active window is 
            // associated with custom task pane
            if (!action_.isActiveWindow(ctp_.Window))
                return;

            String preface = "This form cannot be used in BraviTro Designer: ";
            bool trusted = action_.isFullyTrusted();
            bool hasBraviTroCtrl = action_.hasBraviTroControls();

            if(!trusted)
                display_.show(preface + 
                    "the security level of this form has to be 'Full Trust'");
            
            if(!hasBraviTroCtrl)
                display_.show(preface + "this form contains no BraviTro Control");

            if(!trusted || !hasBraviTroCtrl)
                return;

            if (action_.isBound())
            {
                int res = display_.displayDialog(
                preface + "this form has been already designed.\nDisplay binding information?");

                // 0 from the dialog means the user declined, so the pane stays closed.
                if (res == 0)
                    return;

                res = action_.viewBinding();
                if (res == 0)
                {
                    atp_.showBindings();
                    atp_.disableSaveImport();
                }
            }

            // Missing register rights only gives a warning. The pane is still shown.
            if(!action_.canDesignerRegister())
                display_.show("Current user doesn't have the right to register a form; please refer to documentation");

            ctp_.Width = atp_.getWidth();
            ctp_.Visible = true;
        }

        // encapsulate cross process methods and implement them here
        private void taskPaneCommandClick(String file, String path, String fullPath)
        {
            action_.applyBinding(file, path, fullPath);
        }

        public void initBoundData(IList<String> signatures, IList<String> fields, IDocInfo di)
        {
            atp_.initBoundData(signatures, fields, di);
        }

        private void ctp__VisibleChanged(object o, EventArgs e)
        {
        }
        
        // called when user clicks X to close; when recompiling VSTO project;
        // when closing word (!);
        private void Control_Disposed(Object o, EventArgs e)
        {
            // Disposes the collection only when one pane is left.
            if (ctps_.Count == 1)
                ctps_.Dispose();
        }

        private void createATP()
        {
            atp_ = new AddIn_TaskPane_UI();
            atp_.inject(new COMPRESS_DELEGATE(taskPaneCommandClick));
            atp_.inject(new GET_BOUND(action_.getBoundData));
            atp_.inject(new BIND(action_.bind));
            atp_.inject(new VOID_DELEGATE(removeTaskPane));
            atp_.inject(new IMPORT_DELEGATE(action_.import));
            atp_.inject(new IS_FLD_TYPE_TXT_DELEGATE(action_.isFieldTypeText));
            atp_.injectAutoText(new GET_AUTO_TXT_REG(action_.getAutoTextKeysFromRegistry));
            display_ = atp_;
        }

        private void removeTaskPane()
        {
            if (ctp_.Control.IsDisposed)
                return;
            
            ctps_.Remove(ctp_);
        }

        private void createCTP(object window)
        {
            ctp_ = ctps_.Add(atp_, "Ralnevio BraviTro Designer", window);
            ctp_.Visible = false;
        }

        /// <summary>
        /// A pane that is still alive belongs to another window, so only the references are dropped
        /// and both objects are built again. A disposed one is rebuilt anyway.
        /// </summary>
        private void createTP(object window)
        {          
            if (ctp_ != null && !ctp_.Control.IsDisposed)
            {
                ctp_ = null;
                atp_ = null;
            }

            // Recreate the task pane only if has been disposed; 
            // this happens mainly using file>open for the same scheme
            if (atp_ == null || atp_.IsDisposed)
                createATP();

            // same task pane, not disposed but new window                
            if (ctp_ == null || ctp_.Control.IsDisposed)
                createCTP(window);
        }

        /// <summary>
        /// Messages: 1 create a pane for the window in data; 2 remove panes bound to the window in
        /// data; 3 take new command bars and add the menu; 4 show an empty dialog.
        /// </summary>
        public void publish(int message, object data)
        {
            switch (message)
            {
                case 1:
                    createTP(data);
                    break;
 
                case 2:
                    // Iterates downwards, so RemoveAt does not shift indexes that are still to be
                    // visited.
                    for(int i = ctps_.Count; --i >= 0; )
                    {
                        // if there are two PUBISH_WINDOW in a row followed by a CANCEL
                        // we need to deletes the reference to the previous ctp since it has
                        // not be registered with the Office framework, and thus, using ctp.
                        // Control / ctp.Window will throw an exception
                        if(ctps_[i] != null 
                            && !ctps_[i].Control.IsDisposed
                            && ctps_[i].Window == data)
                            ctps_.RemoveAt(i);
                    }
                    break;
                case 3:
                    bars_ = (CommandBars)data;
                    addMenu();
                    break;
                case 4:
                    display_.displayDialog("");
                    break;
           }
        }

        /// <summary>
        /// Adds the menu to the current command bars. An existing menu entry with the same caption
        /// gets only its click handler rebound.
        /// </summary>
        private void addMenu()
        {
            String menuName = "&BraviTro";
            foreach (CommandBarControl ctrl in bars_.ActiveMenuBar.Controls)
            {
                if (ctrl.Caption == menuName)
                {
                    // If user selects "Add Files to Protected Document",
                    // menu.command_ == null && existing (?) ralnevio menu:
                    // in this case, do nothing and add menu afterwards
                    if (menu_ == null)
                        break;

                    // Ralnevio menu existing: can inject delegate;
                    // happens when user changes document
                    menu_.inject(new VOID_DELEGATE(menuCommandClick));

                    return;
                }
            }

            menu_ = new MenuWrapper(bars_);
            menu_.inject(new VOID_DELEGATE(menuCommandClick));
            menu_.addMenuBar();
        }

        /// <summary>
        /// For a zero error id, data must be a string or null. Any other type throws on the cast.
        /// </summary>
        public void displayDataOrError<T>(T data, Error err)
        {
            String s = null;

            if (err.id != 0)
                s = err.msg;
            else
                s = (String)(object)data;

            display_.show(s);
        }
        

        private CustomTaskPane ctp_;
        private AddIn_TaskPane_UI atp_;
        private IAddInAction action_;
        private IDisplay display_;
        private MenuWrapper menu_;
        private CustomTaskPaneCollection ctps_;
        private CommandBars bars_; // only used for menu
    }
}
