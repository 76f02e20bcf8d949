/*
 * Hooks the add-in's handlers to InfoPath events at two levels: the form document and the
 * application that owns it. tryRegisterXDocumentEvents subscribes eight document handlers at most
 * once per instance and once per document, because the list of documents is static and shared by
 * all instances. A second AddInEvents on a document that is already registered therefore adds
 * nothing. AppEventsImpl subscribes its own handlers to the application's events as soon as it is
 * built.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.InfoPath;
using Office_AddIn;
using Microsoft.Office.Interop.InfoPath.Xml;

namespace InfoPath_AddIn
{
    partial class AddInEvents
    {
        /// <summary>
        /// Documents whose events are already handled; every control of a form builds its own
        /// AddInEvents, but one set of handlers per document is enough.
        /// </summary>
        private static List<XDocument> registeredDocuments_ = new List<XDocument>();

        private void tryRegisterXDocumentEvents(XDocument ip)
        {
            // Either guard alone stops the subscription: the flag covers this instance, and the
            // static list covers documents that other instances already registered.
            if (onSignRegistered_ || registeredDocuments_.Contains(ip))
            {
                return;
            }
            XDocumentEvents_Event docEvents = (XDocumentEvents_Event)ip;
            docEvents.OnSign += this.onSign;
            docEvents.OnLoad += this.onLoad;
            docEvents.OnSubmitRequest += this.onSubmit;
            docEvents.OnMergeRequest += this.onMerge;
            docEvents.OnSwitchView += this.onSwitchView;
            docEvents.OnAfterImport += this.onAfterImport;
            docEvents.OnContextChange += this.onContextChange;
            docEvents.OnSaveRequest += this.onSave;
            // The document is recorded and the flag set only after all eight handlers have been
            // added.
            registeredDocuments_.Add(ip);
            onSignRegistered_ = true;
        }

        private partial class AppEventsImpl
        {
            public AppEventsImpl(XDocument ip, IAddInAction m, IXMLDOMNode n, RUNSTATELOGIC runStateLogic, SETONSIGNREGISTERED setOnSignRegistered)
            {
                model_ = m;
                runStateLogicDlgt_ = runStateLogic;
                setOnSignRegisteredDlgt_ = setOnSignRegistered;
                // The application is reached through the document, so the handlers attach to the
                // application instance that owns this form.
                events_ = (_ApplicationEvents_Event)ip.Application;
                events_.Quit += this.onQuit;
                events_.WindowActivate += this.onWindowActivate;
                events_.WindowDeactivate += this.onWindowDeactivate;
                events_.NewXDocument += this.onNewXDocument;
                events_.XDocumentOpen += this.onXDocumentOpen;
                events_.XDocumentChange += this.onXDocumentChange;
                events_.XDocumentBeforePrint += this.onXDocumentBeforePrint;
                events_.XDocumentBeforeClose += this.onXDocumentBeforeClose;
                events_.XDocumentBeforeSave += this.onXDocumentBeforeSave;
            }
        }
    }
}
