// Stands in for the InfoPath application object (Microsoft.Office.Interop.InfoPath.Application),
// its open forms (XDocuments), windows and application events.
//
// Members that only the stand-in has, for the host and the tests that play InfoPath's part:
//   Application.XDocuments.Open(template, form)  opens a form: template is a folder holding
//       manifest.xsf, a manifest.xsf or a .xsn (extracted with cabextract); form is the form's file
//       (it becomes the URI; its data is read when the file exists, else the data is template.xml;
//       null gives a form without URI that cannot be saved). Raises NewXDocument (new form) or
//       XDocumentOpen, then WindowActivate and XDocumentChange.
//   XDocument.Load()            raises OnLoad.
//   XDocument.ChangeContext(n)  raises OnContextChange (the user moved to node n).
//   XDocument.Save()            raises XDocumentBeforeSave and OnSaveRequest, then writes the DOM to URI.
//   XDocument.PrintOut()        raises XDocumentBeforePrint (the host then shows its print dialog).
//   XDocument.View.Updated      raised by ForceUpdate (View.Window is the form's window, as in InfoPath).
//   Window.Close()              raises XDocumentBeforeClose, then WindowDeactivate/WindowActivate/
//       XDocumentChange; Application.Quit() closes every window (as Close), then raises Quit.
//   Window.CommandBars          a Microsoft.Office.Core.CommandBars per window (as object, like InfoPath).
//   Application.Alerts, ShowAlert, RegisteredSolutions  what UI.Alert and RegisterSolution received.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.InfoPath
{
    public delegate void _ApplicationEvents_QuitEventHandler();
    public delegate void _ApplicationEvents_WindowEventHandler(_XDocument pDocument, Window pWindow);
    public delegate void _ApplicationEvents_XDocumentEventHandler(_XDocument pDocument);
    public delegate void _ApplicationEvents_XDocumentChangeEventHandler();
    public delegate void _ApplicationEvents_XDocumentBeforeEventHandler(_XDocument pDocument, ref bool pfCancel);

    public interface _ApplicationEvents_Event
    {
        event _ApplicationEvents_QuitEventHandler Quit;
        event _ApplicationEvents_WindowEventHandler WindowActivate;
        event _ApplicationEvents_WindowEventHandler WindowDeactivate;
        event _ApplicationEvents_XDocumentEventHandler NewXDocument;
        event _ApplicationEvents_XDocumentEventHandler XDocumentOpen;
        event _ApplicationEvents_XDocumentChangeEventHandler XDocumentChange;
        event _ApplicationEvents_XDocumentBeforeEventHandler XDocumentBeforePrint;
        event _ApplicationEvents_XDocumentBeforeEventHandler XDocumentBeforeClose;
        event _ApplicationEvents_XDocumentBeforeEventHandler XDocumentBeforeSave;
    }

    public class Application : _ApplicationEvents_Event
    {
        public Application()
        {
            XDocuments = new XDocuments(this);
            Windows = new Windows();
        }

        public XDocuments XDocuments { get; private set; }
        public Windows Windows { get; private set; }
        public Window ActiveWindow { get; private set; }

        public List<string> Alerts { get; } = new List<string>();
        public Action<string> ShowAlert { get; set; }
        public List<string> RegisteredSolutions { get; } = new List<string>();

        public void RegisterSolution(string bstrSolutionURL, string bstrBehavior)
        {
            RegisteredSolutions.Add(bstrSolutionURL);
        }

        public void Quit()
        {
            for (int i = Windows.Count; --i >= 0; )
            {
                Windows[i].Close();
            }
            if (quit != null)
            {
                quit();
            }
        }

        private _ApplicationEvents_QuitEventHandler quit;

        // Quit is also the name of the method, so the event is reached through _ApplicationEvents_Event.
        event _ApplicationEvents_QuitEventHandler _ApplicationEvents_Event.Quit
        {
            add { quit += value; }
            remove { quit -= value; }
        }

        public event _ApplicationEvents_WindowEventHandler WindowActivate;
        public event _ApplicationEvents_WindowEventHandler WindowDeactivate;
        public event _ApplicationEvents_XDocumentEventHandler NewXDocument;
        public event _ApplicationEvents_XDocumentEventHandler XDocumentOpen;
        public event _ApplicationEvents_XDocumentChangeEventHandler XDocumentChange;
        public event _ApplicationEvents_XDocumentBeforeEventHandler XDocumentBeforePrint;
        public event _ApplicationEvents_XDocumentBeforeEventHandler XDocumentBeforeClose;
        public event _ApplicationEvents_XDocumentBeforeEventHandler XDocumentBeforeSave;

        internal bool beforeSave(XDocument d)
        {
            return cancelled(XDocumentBeforeSave, d);
        }

        internal bool beforePrint(XDocument d)
        {
            return cancelled(XDocumentBeforePrint, d);
        }

        internal bool beforeClose(XDocument d)
        {
            return cancelled(XDocumentBeforeClose, d);
        }

        private static bool cancelled(_ApplicationEvents_XDocumentBeforeEventHandler handler, XDocument d)
        {
            bool cancel = false;
            if (handler != null)
            {
                handler(d, ref cancel);
            }
            return cancel;
        }

        internal void opened(XDocument d, bool isNew)
        {
            _ApplicationEvents_XDocumentEventHandler handler = isNew ? NewXDocument : XDocumentOpen;
            if (handler != null)
            {
                handler(d);
            }
        }

        internal void activate(Window w)
        {
            if (ActiveWindow == w)
            {
                return;
            }
            Window old = ActiveWindow;
            ActiveWindow = w;
            if (old != null && WindowDeactivate != null)
            {
                WindowDeactivate(old.XDocument, old);
            }
            if (w != null && WindowActivate != null)
            {
                WindowActivate(w.XDocument, w);
            }
            if (XDocumentChange != null)
            {
                XDocumentChange();
            }
        }
    }

    public class XDocuments
    {
        private readonly Application application;
        private readonly List<XDocument> documents = new List<XDocument>();
        private readonly List<string> extracted = new List<string>();

        internal XDocuments(Application application)
        {
            this.application = application;
        }

        public int Count { get { return documents.Count; } }

        public XDocument this[int index] { get { return documents[index]; } }

        public XDocument Open(string template, string form)
        {
            template = Path.GetFullPath(template);
            string folder = Path.GetDirectoryName(template);
            string solutionFile = template;
            if (Directory.Exists(template))
            {
                folder = template;
                solutionFile = Path.Combine(template, "manifest.xsf");
            }
            else if (template.EndsWith(".xsn", StringComparison.OrdinalIgnoreCase))
            {
                folder = extract(template);
                extracted.Add(folder);
            }
            bool isNew = form == null || !File.Exists(form);
            XDocument d = new XDocument(application, folder, solutionFile, form);
            documents.Add(d);
            WindowObject w = new WindowObject(application, d);
            application.Windows.add(w);
            application.opened(d, isNew);
            application.activate(w);
            return d;
        }

        /// <summary>Forgets a closed form; the folder a .xsn was extracted to goes with it.</summary>
        internal void remove(XDocument d)
        {
            documents.Remove(d);
            if (extracted.Remove(d.SolutionFolder))
            {
                Directory.Delete(d.SolutionFolder, true);
            }
        }

        private static string extract(string xsn)
        {
            string folder = Path.Combine(Path.GetTempPath(), "xsn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ProcessStartInfo start = new ProcessStartInfo("cabextract", "-q -d \"" + folder + "\" \"" + xsn + "\"");
            start.UseShellExecute = false;
            using (Process p = Process.Start(start))
            {
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new IOException("cabextract could not extract " + xsn);
                }
            }
            return folder;
        }
    }

    public class Windows
    {
        private readonly List<Window> windows = new List<Window>();

        public int Count { get { return windows.Count; } }

        public Window this[int index] { get { return windows[index]; } }

        internal void add(Window w)
        {
            windows.Add(w);
        }

        internal void remove(Window w)
        {
            windows.Remove(w);
        }
    }

    public class Window
    {
        private readonly Application application;

        internal Window(Application application, XDocument document)
        {
            this.application = application;
            XDocument = document;
            document.View.Window = this;
            CommandBars = new Microsoft.Office.Core.CommandBars();
        }

        public XDocument XDocument { get; private set; }
        public object CommandBars { get; private set; }

        /// <summary>Raises XDocumentBeforeClose; unless a handler cancelled, closes the form. True when closed.</summary>
        public bool Close()
        {
            if (application.beforeClose(XDocument))
            {
                return false;
            }
            close();
            return true;
        }

        internal void close()
        {
            application.Windows.remove(this);
            application.XDocuments.remove(XDocument);
            if (application.ActiveWindow == this)
            {
                application.activate(application.Windows.Count > 0 ? application.Windows[application.Windows.Count - 1] : null);
            }
        }

        protected Application Application { get { return application; } }
    }

    public class WindowObject : Window
    {
        internal WindowObject(Application application, XDocument document) : base(application, document)
        {
        }

        public bool Active { get { return Application.ActiveWindow == this; } }
    }

    public class ExternalApplication
    {
    }
}
