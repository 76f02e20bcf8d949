using System;
using System.Collections.Generic;
using Microsoft.Office.Tools;

namespace Office_AddIn
{
    public delegate void BIND(string signer, IList<String> f, bool isTemplateSigned, bool isPreviousSignatureSigned);
    public delegate void COMPRESS_DELEGATE(String file, String path, String fullPath);
    public delegate string[] GET_AUTO_TXT_REG();
    public delegate bool GET_BOUND(String signatureBlock, ref IList<String> v,
        ref bool isTemplateSigned, ref bool isPreviousSignatureSigned);
    public delegate int IMPORT_DELEGATE(string path, string file,
        IList<String> existingSignatures, IList<String> existingFields);
    public delegate bool IS_FLD_TYPE_TXT_DELEGATE(string field);
    public delegate bool IS_WINDOW_ACTIVE(object o);
    public delegate int VIEW_BINDING_DELEGATE();
    public delegate void VOID_DELEGATE();
    public delegate int AUDIT();

    // Design pattern: 
    // Interfaces without left scope considered as simple delcaration

    // Key component; can be used in any kind VSTO/VBA/JavaScript application

    // IAddInAction: Image as a component having no UI but just one action with 
    // user; this action is conveyed to IView. We know that just one delegate is needed
    // but this component is generic in nature; doesn't care how many apps it's attached
    public interface IAddInAction
    {
        /// <summary>
        /// In each pair of methods below, the signatures match the delegates above, so method
        /// groups can be passed as those delegates.
        /// </summary>
        bool action<X>(X x, TagTypeLoadGenericDocument t);

        void sendInfo(Info x);

        void relay(int message, Object o);
        
        void attach(IView v);

        void dumpData();
        void bind(string signer, IList<String> f,
            bool isTemplateSigned, bool isPreviousSignatureSigned);
        bool getBoundData(String signatureBlock, ref IList<String> v,
            ref bool isTemplateSigned, ref bool isPreviousSignatureSigned);

        void release();
        void applyBinding(String file, String path, String fullPath);
        bool isFullyTrusted();
        bool hasBraviTroControls();
        bool isBound();
        bool isActiveWindow(Object o);
        bool isFieldTypeText(String field);
        bool isLastWindow();
        bool canDesignerRegister();

        int import(string path, string file, IList<String> existingSignatures, IList<String> existingFields);
        int viewBinding();
        string[] getAutoTextKeysFromRegistry();
    }

    /// <summary>
    /// getRoot gives the text of the tree's single root node.
    /// </summary>
    public interface IDocInfo
    {
        ICollection<String> getViews();
        String getRoot();
        String getViewOf(IList<String> hierarchy);
        ICollection<String> getViewFiles();
    }

    public interface IView 
    {
        void displayDataOrError<T>(T data, Error err);
        void initBoundData(IList<String> signatures, IList<String> fields, IDocInfo di);
        void publish(int message, Object data);
    }

    // View
    public interface ITreeImpl
    {
        /// <summary>
        /// Returns the full path of the selected node, or null before any selection.
        /// </summary>
        String getLastSelectedNodeText();
        void switchAutoText(int val, int checkedCount);

        String getSignature();
    }

    // Controller (?)
    public interface IAutoText
    {
        void initAutoText(String fld);
        void injectTree(ITreeImpl tree);
    }

    public interface IAlgo
    {
        /// <summary>
        /// True when a signature other than sig has tags assigned to field f.
        /// </summary>
        bool isAutoTextAlreadyAssigned(String sig, String f);
    }

    public interface IDisplay
    {
        void show(String s);
        /// <summary>
        /// Returns the user's answer. The pane treats 0 as no or cancel.
        /// </summary>
        int displayDialog(String s);
    }

    public interface IInjector
    {
        void inject(COMPRESS_DELEGATE dblDlgt);
        void inject(BIND dblDlgt);
    }
}
