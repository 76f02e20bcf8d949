/*
 * Adds a popup with one button to the host's active menu bar and sends each click of that button
 * to a single callback. inject sets the callback and can be called again later to rebind it
 * without adding controls. It must be set before the first click, because the click handler calls
 * it unconditionally.
 */
using System;
using Microsoft.Office.Core;

namespace Office_AddIn
{
    public class MenuWrapper
    {
        public MenuWrapper(CommandBars menubars)
        {
            menubars_ = menubars;
        }

        public void inject(VOID_DELEGATE voidDlgt)
        {
            voidDlgt_ = voidDlgt;
        }

        /// <summary>
        /// Adds the "&BraviTro" popup with its command to the active menu bar. Both controls are
        /// temporary: the host drops them when it closes.
        /// </summary>
        public void addMenuBar()
        {
            CommandBarControls menus = menubars_.ActiveMenuBar.Controls;
            cmdBarControl_ = (CommandBarPopup)menus.Add(MsoControlType.msoControlPopup, missing, missing, missing, true);
            cmdBarControl_.Caption = "&BraviTro";

            menuCommand_ = (CommandBarButton)cmdBarControl_.Controls.Add(MsoControlType.msoControlButton, missing, missing, missing, true);
            menuCommand_.Caption = "&Designer";
            menuCommand_.Click += new _CommandBarButtonEvents_ClickEventHandler(menuCommand_Click);
        }

        void menuCommand_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            voidDlgt_();
        }

        private CommandBars menubars_;
        /// <summary>
        /// This value is passed for each optional COM argument of Controls.Add, so the host uses
        /// its default for those arguments.
        /// </summary>
        private object missing = System.Type.Missing;

        private VOID_DELEGATE voidDlgt_;

        private CommandBarPopup cmdBarControl_;
        private CommandBarButton menuCommand_;
    }
}
