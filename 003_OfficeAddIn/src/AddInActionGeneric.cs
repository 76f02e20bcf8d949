using Microsoft.Office.Core;
using System;

namespace Office_AddIn
{
    /// <summary>
    /// Created by the main AddIn class, wraps an IAddInAction and the platform specific part of an AddIn {panes_, menuBars_}
    /// </summary>
    public class GenericAddInAction
    {
        public GenericAddInAction(IAddInAction action, Object panes, CommandBars menuBars)
        {
            this.action_ = action;
            this.panes_ = panes;
            this.menuBars_ = menuBars;
        }

        /// <summary>
        /// Must run before reAttach, which passes ui_ and stays null until this call creates it.
        /// </summary>
        public void createGenericAddInInstance(CommandBars menuBars)
        {
            // The command bars given here replace those passed to the constructor.
            this.menuBars_ = menuBars;
            ui_ = new AddIn_UI_Wrapper(panes_, this.menuBars_, action_);
            action_.attach(ui_);
        }

        public void reAttach()
        {
            action_.attach(ui_);
        }


        private IAddInAction action_;
        private Object panes_;
        private CommandBars menuBars_;
        private AddIn_UI_Wrapper ui_;
    }

    public struct Error
    {
        public readonly int id;
        public readonly string msg;
        /// <summary>
        /// An error with an id only carries an empty message, never null.
        /// </summary>
        public Error(int i) : this(i, "") { }
        public Error(int i, string m)
        {
            id = i;
            msg = m;
        }
    }

    public struct Info
    {
        public readonly string msg;
        public Info(string s)
        {
            msg = s;
        }
    }

    /// <summary>
    /// Selects the document loading action of IAddInAction; it carries no data.
    /// </summary>
    public struct TagTypeLoadGenericDocument
    {
    }
}
