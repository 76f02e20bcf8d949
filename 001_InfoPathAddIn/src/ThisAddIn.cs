using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.InfoPath;
using Microsoft.Office.Tools;
using Office_AddIn;

namespace InfoPath_AddIn
{
    /// <summary>
    /// The add-in's start class: InfoPath creates it once, with its application and its task panes,
    /// and the application's events then drive the Designer.
    /// </summary>
    public class ThisAddIn
    {
        private IAddInAction action_;
        private CustomTaskPaneCollection customTaskPanes_;
        private GenericAddInAction addIn_;
        private Window window_;

        public ThisAddIn(Application application, CustomTaskPaneCollection customTaskPanes)
        {
            action_ = AddInAction.getAddInActionInstance(application);
            customTaskPanes_ = customTaskPanes;

            _ApplicationEvents_Event events = (_ApplicationEvents_Event)application;
            events.XDocumentOpen += documentOpened;
            events.WindowActivate += windowActivated;
            events.XDocumentBeforeClose += documentClosing;
        }

        private void documentOpened(_XDocument document)
        {
            load(document, ((XDocument)document).View.Window);
        }

        private void windowActivated(_XDocument document, Window window)
        {
            load(document, window);
        }

        /// <summary>
        /// Gives the window a new pane and loads its form into it, and its command bars the menu. A
        /// window loaded last is not loaded again.
        /// </summary>
        private void load(_XDocument document, Window window)
        {
            if (window == window_)
            {
                return;
            }
            window_ = window;

            CommandBars commandBars = (CommandBars)window.CommandBars;
            if (addIn_ == null)
            {
                addIn_ = new GenericAddInAction(action_, customTaskPanes_, commandBars);
                addIn_.createGenericAddInInstance(commandBars);
            }

            action_.relay(2, window);
            action_.relay(1, window);
            action_.action(document, new TagTypeLoadGenericDocument());
            action_.relay(3, commandBars);
        }

        private void documentClosing(_XDocument document, ref bool cancel)
        {
            Window window = ((XDocument)document).View.Window;
            if (window == window_)
            {
                window_ = null;
            }

            action_.relay(2, window);
            // After the last window the next one starts anew, with its own menu.
            if (action_.isLastWindow())
            {
                action_.release();
                addIn_ = null;
            }
        }
    }
}
