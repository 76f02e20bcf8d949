/*
 * Shared value types, tag types, error codes and string constants for the add-in, plus helpers for
 * field paths. Error and Info are immutable carriers of a code and message or a message alone. The
 * helpers split field paths on a backslash and qualified names on a colon, and return either every
 * piece or the last one.
 */
using System;

namespace Office_AddIn
{
    public struct Error
    {
        public readonly int id;
        public readonly string msg;

        /// <summary>
        /// Chains to the two-argument form with an empty message.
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
    /// Tag argument of IAddInAction.action; it carries no data.
    /// </summary>
    public struct TagTypeLoadGenericDocument { }

    /// <summary>
    /// Message numbers of IView.publish, and the results of the full audit().
    /// </summary>
    public enum TAGTYPE { REDRAW_STAT = 7, CONFIGURE_AS_NORMAL = 8, AUDIT_OK = 9, NO_AUDIT_NEEDED = 10, NO_AUDIT_DOC = 11, SHOW_LOG = 12 }

    /// <summary>
    /// ALL_OK and AUDIT_NEEDS_NO_SIG share the value 0, and SAME_VALUE takes its number from
    /// variant_interface.IERRORS so both enums agree.
    /// </summary>
    public enum IERRORS { ALL_OK = 0, AUDIT_NEEDS_NO_SIG = 0, SAME_VALUE = (int)variant_interface.IERRORS.SAME_VALUE }

    public enum Errors { NO_CURRENT = 1 }

    public struct INTERNAL_ERRORS
    {
        public const int DAMAGED_SOLUTION = -200;
    }

    public struct VALIDATE_ERRORS
    {
        public const int BLOCK_NOT_SIGNED = -201;
    }

    public struct CONSTANTS
    {
        /// <summary>
        /// Static, non-readonly arrays; PATH_DELIMITER is built from PATH_DELIMITER_CHARS during
        /// type initialization, giving a one-character backslash string.
        /// </summary>
        public static char[] PATH_DELIMITER_CHARS = new char[] { '\\' };
        public static string PATH_DELIMITER = new string(PATH_DELIMITER_CHARS);
        public static char[] NS_DELIMITER = new char[] { ':' };
        public static string[] REPOS = new string[] { "_S_", "_A_", "_P_", "_D_", "_E_", "_B_", "_G" };
        public const string ctrlGuid = "08E623D3-BEAD-4BD3-8401-EFF51FD754CE";
        /// <summary>
        /// Compile-time concatenation, so fieldName is "STI_" followed by the GUID text.
        /// </summary>
        public const string fieldName = "STI_"+ctrlGuid;
        public const string regAdditionalTextFields = "Fields/UserFields/";
        public const string regInfoPathLogDir = "Directories/InfoPathLogDir";
        public const string regAllowUndo = "Signing/AllowUndo";
        /// <summary>
        /// Resolves to "Fields/UserFields/Name".
        /// </summary>
        public const string regUserName = regAdditionalTextFields+"Name";
        public const string regAutoAuthenticate = "Verification/AutoAuthenticate";

        public static string[] getSplittedPath(string field)
        {
            return field.Split(PATH_DELIMITER_CHARS);
        }

        /// <summary>
        /// Returns the last backslash-separated piece, e.g. "a\b\c" gives "c"; a string with no
        /// backslash comes back whole, and a null field throws.
        /// </summary>
        public static string getQualifiedNameOfSplittedPath(string field)
        {
            string[] strs = field.Split(PATH_DELIMITER_CHARS);
            return strs[strs.Length - 1];
        }

        public static string[] getQualifiedNames(string field)
        {
            return field.Split(NS_DELIMITER);
        }

        /// <summary>
        /// Same pattern on the colon, e.g. "my:field" gives "field" and "field" stays "field".
        /// </summary>
        public static string getQualifiedName(string f)
        {
            string[] strs = getQualifiedNames(f);
            return strs[strs.Length - 1];
        } 
    }
}
