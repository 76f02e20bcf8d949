/*
 * Holds shared constants: a backslash path delimiter, a colon namespace delimiter, the GUID-based
 * field name and helpers that split field strings.
 */
using System;

namespace Office_AddIn
{
    public struct CONSTANTS
    {
        public static char[] PATH_DELIMITER_CHARS = new char[] { '\\' };
        public static string PATH_DELIMITER = new String(PATH_DELIMITER_CHARS);

        public const string ctrlGuid = "08E623D3-BEAD-4BD3-8401-EFF51FD754CE";

        public const string fieldName = "ELLEDOR_" + ctrlGuid;

        public const string regAdditionalTextFields = "Fields/UserFields/";

        public static char[] NS_DELIMITER = new char[] { ':' };

        public static string[] REPOS = { "_S_", "_A_", "_P_", "_D_", "_E_", "_B_", "_G" };

        /// <summary>
        /// "A\B\C" gives {"A","B","C"}.
        /// </summary>
        public static string[] getSplittedPath(String field)
        {
            return field.Split(PATH_DELIMITER_CHARS);
        }

        public static string[] getQualifiedNames(String field)
        {
            return field.Split(NS_DELIMITER);
        }

        public static string getQualifiedName(String f)
        {
            string[] split = getQualifiedNames(f);
            // Returns the part after the last colon: "ns:name" gives "name", and a string without
            // a colon comes back whole.
            return split[split.Length - 1];
        }
    }
}
