/*
 * Connects InfoPath document and application events to a signing model (IAddInAction).
 * Document-level handlers mostly accept their events, and a context change audits the node that
 * just lost focus. Application-level handlers send print, close and save to the action looked up
 * by the document's URI. A save first runs runStateLogic, which reads the document's "method"
 * instruction as a request and writes the answer back through the model. Only when no recognised
 * request is found does the save record versions and logs. One static AppEventsImpl is shared by
 * all AddInEvents objects.
 */
using System;
using Microsoft.Office.Interop.InfoPath;
using Office_AddIn;
using Microsoft.Office.Interop.InfoPath.Xml;
using System.Windows.Forms;
using variant_pp;

namespace InfoPath_AddIn
{
    partial class AddInEvents
    {
        /// <summary>
        /// Created by the first constructor only, so its delegates stay bound to that first
        /// AddInEvents instance.
        /// </summary>
        private static AppEventsImpl appEvents_ = null;
        delegate bool RUNSTATELOGIC(_XDocument3 doc);
        delegate void SETONSIGNREGISTERED(bool b);
        private bool onSignRegistered_ = false;
        private IAddInAction model_ = null;
        private IXMLDOMNode pressed_ = null;
        private IXMLDOMNode domNode_ = null;

        public AddInEvents(XDocument ip, IAddInAction m, IXMLDOMNode n)
        {
            try
            {
                model_ = m;
               
                // Later constructors skip creation and keep the first instance's runStateLogic and
                // setOnSignRegistered delegates; they still register their own document events.
                if (appEvents_ == null)
                {
                    appEvents_ = new AppEventsImpl(ip, model_, n, new RUNSTATELOGIC(this.runStateLogic), new SETONSIGNREGISTERED(this.setOnSignRegistered));
                }
                tryRegisterXDocumentEvents(ip);
                domNode_ = n;
            }
            catch (Exception e)
            {
                // Any failure during setup is shown as an InfoPath alert instead of propagating;
                // if registration threw, domNode_ stays unset.
                ip.UI.Alert(e.Message);
            }
        }

        public void attachModel(IAddInAction a)
        {
            model_ = a;
            // Keeps the shared application handler on the same model; appEvents_ is non-null only
            // after some constructor got past its creation.
            appEvents_.attachModel(model_);
        }

        private void onSign(SignEventObject e)
        {
            e.ReturnStatus = true;
        }

        void onSubmit(DocReturnEvent e)
        {
            e.ReturnStatus = true;
        }

        void onLoad(DocReturnEvent e)
        {
            e.ReturnStatus = true;
        }

        void onMerge(MergeEvent e)
        {
            // Unimplemented
        }

        void onSwitchView(DocEvent e)
        {
            // Unimplemented
        }

        void onAfterImport(DocEvent e)
        {
            // Unimplemented
        }

        void onContextChange(DocContextChangeEvent e)
        {
            // pressed_ holds the node that had focus before this change, so the view is refreshed
            // and the audit runs for the node just left; the first change only records the
            // context.
            if (pressed_ != null)
            {
                e.XDocument.View.ForceUpdate();
                model_.audit(pressed_.dataType.ToString(), pressed_.baseName, pressed_.nodeTypedValue.ToString());
            }
            pressed_ = e.Context;
        }

        void onSave(SaveEvent e)
        {
            e.ReturnStatus = true;
        }

        private int setState(_XDocument3 doc, string key, string value)
        {
            return model_.setInstruction(doc, key, value);
        }

        private string getState(_XDocument3 doc, string key)
        {
            // Starts empty so a key the model does not fill yields "", which runStateLogic's
            // switch sends to the default case.
            string value = "";
            model_.getInstruction(doc, key, ref value);
            return value;
        }

        /// <summary>
        /// Treats the "method" instruction as a command and answers by overwriting it; for example,
        /// getSigState reads a qualified name from "sig", clears "sig" and stores the numeric state
        /// in "method". Returns true when a command was handled, which makes onXDocumentBeforeSave
        /// stop early.
        /// </summary>
        private bool runStateLogic(_XDocument3 doc)
        {
            string state = getState(doc, "method");
            // Replaces model_ with the action registered for this document's URI, so later calls
            // on this instance use it too.
            model_ = WelroLor.BraviTroSignatureInfopathControl.getAction(doc.URI);
            switch (state)
            {
                case "getDocState":
                    {
                        // For a signed document a GET_VERSION relay runs before the state is read.
                        if (model_.isDocSigned())
                        {
                            model_.relay((int)ACTION.GET_VERSION, null);
                        }
                        int ret = model_.getDocState();
                        setState(doc, "method", ret.ToString());
                        return true;
                    }
                case "getSigState":
                    {
                        if (model_.isDocSigned())
                        {
                            model_.relay((int)ACTION.GET_VERSION, null);
                        }
                        string qualifiedName = getState(doc, "sig");
                        int ret2 = model_.getDocState(qualifiedName);
                        setState(doc, "sig", "");
                        setState(doc, "method", ret2.ToString());
                        return true;
                    }
                case "getSignatures":
                    {
                        string ret = model_.getCompressedSignatures();
                        setState(doc, "method", ret);
                        return true;
                    }
                case "showAuditTrail":
                    {
                        bool ret = model_.isDocSigned();
                        if (ret)
                            model_.relay((int)ACTION.SHOW_VERSION, null);
                        setState(doc, "method", ret.ToString());
                        return true;
                    }
                default:
                    {
                        // Unknown commands get the BAD_METHOD code and false, so the save
                        // continues along its normal path.
                        setState(doc, "method", ((int)ERROR.BAD_METHOD).ToString());
                        return false;
                    }
            }    
        }
        private void setOnSignRegistered(bool b)
        {
            onSignRegistered_ = b;
        }

        private partial class AppEventsImpl
        {
            private _ApplicationEvents_Event events_ = null;
            IAddInAction model_ = null;
            RUNSTATELOGIC runStateLogicDlgt_;
            SETONSIGNREGISTERED setOnSignRegisteredDlgt_;

            public void attachModel(IAddInAction a)
            {
                model_ = a;
            }

            private void onQuit()
            {
            }

            private void onWindowActivate(_XDocument pDocument,Window w)
            {
            }

            private void onWindowDeactivate(_XDocument pDocument,Window w)
            {
            }

            private void onNewXDocument(_XDocument pDocument)
            {
                // Creating or opening a document resets the registration flag through the delegate
                // into the owning AddInEvents.
                setOnSignRegisteredDlgt_(false);
            }

            private void onXDocumentOpen(_XDocument pDocument)
            {
                setOnSignRegisteredDlgt_(false);
            }

            private void onXDocumentChange()
            {
            }

            private void onXDocumentBeforePrint(_XDocument pDocument, ref bool b)
            {
                bool quiet = false;
                model_ = WelroLor.BraviTroSignatureInfopathControl.getAction(pDocument.URI);    
                model_.refreshDocument((XDocument)pDocument);
                // quiet is false here, so PRINT is relayed to the document's action before b is
                // set to false.
                int action = quiet ? (int)ACTION.GET_VERSION : (int)ACTION.PRINT;
                model_.relay(action, pDocument);
                b = false;
            }

            private void onXDocumentBeforeClose(_XDocument pDocument, ref bool b)
            {
                // Drops the actions kept for this URI before the document closes.
                WelroLor.BraviTroSignatureInfopathControl.removeActions(pDocument.URI);
                b = false;
            }

            private void onXDocumentBeforeSave(_XDocument pDocument, ref bool b)
            {
                // A handled command means the save only carried a request, so b is set true and no
                // version or log work happens.
                if (runStateLogicDlgt_((_XDocument3)pDocument))
                {
                    b = true;
                    return;
                }

                model_ = WelroLor.BraviTroSignatureInfopathControl.getAction(pDocument.URI);
                model_.refreshDocument((XDocument)pDocument);
                model_.relay((int)ACTION.GET_VERSION, pDocument);
                // The save entry is added to the log first, then the model refreshes its log, the
                // audit log is dumped and the post-save flag is set for this URI.
                FrameworkAccessorFactory.addPrintSaveToLog(pDocument.URI, (int)CHANGE_EVENTS.SAVE);
                model_.refreshLog();

                FrameworkAccessorFactory.dumpAuditLog(pDocument.URI);
                WelroLor.BraviTroSignatureInfopathControl.setPostSaveOn(pDocument.URI);

                b = false;
            }

        }
    }
}
