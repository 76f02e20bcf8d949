/*
 * Holds the fixed list of tag tokens in a set order, with lookups from token text to index and
 * back. Two static maps keyed by field hold the tag text chosen for the field and the signature it
 * was chosen under. setSelected fills both maps and getSelected reads the tag text back; the field
 * tree pairs that text with each bound field path. clear empties the two maps but leaves the token
 * list.
 */
using System;
using System.Collections.Generic;

namespace Office_AddIn
{
    // all available tags in BraviTro
    class Tags
    {
        static Tags()
        {
            if(tags_.Count > 0)
                return;

            tags_.Add("<Signer>");
            tags_.Add("<Date>");
            tags_.Add("<ShortDate>");
            tags_.Add("<Year>");
            tags_.Add("<ShortYear>");
            tags_.Add("<DayOfYear>");
            tags_.Add("<Month>");
            tags_.Add("<0Month>");
            tags_.Add("<MonthName>");
            tags_.Add("<ShortMonthName>");
            tags_.Add("<Weekday>");
            tags_.Add("<ShortWeekday>");
            tags_.Add("<Day>");
            tags_.Add("<0Day>");
            tags_.Add("<Time>");
            tags_.Add("<Time12>");
            tags_.Add("<Hour>");
            tags_.Add("<0Hour>");
            tags_.Add("<Hour12>");
            tags_.Add("<0Hour12>");
            tags_.Add("<Minute>");
            tags_.Add("<0Minute>");
            tags_.Add("<Second>");
            tags_.Add("<0Second>");
            tags_.Add("<AMPM>");
            tags_.Add("<CertSerialNumber>");
            tags_.Add("<CertSubjectName>");
            tags_.Add("<CertIssuerName>");
            tags_.Add("<CertValidFrom>");
            tags_.Add("<CertValidTo>");
            tags_.Add("<CertThumbprint>");
            tags_.Add("<CertEDIPI>");
        }

        // need clean Java api (tags_.indexOf (does not exist))
        public static int getTagOf(String s)
        {
            // Empty input returns -1 without a search. Otherwise the result is the token's
            // position, e.g. "<Year>" gives 3, or -1 from FindIndex when no token matches exactly.
            // s must not be null.
            if (s.Length == 0)
                return -1;

            return tags_.FindIndex(
                delegate(String d)
                {
                    return d == s;
                });
        }

        public static String getTagOf(int idx)
        {
            // This is the inverse of the string lookup: 3 gives "<Year>". An index outside 0 to 31
            // throws ArgumentOutOfRangeException.
            return tags_[idx];
        }

        public static String[] getTags()
        {
            // ToArray returns a new array, so callers cannot change the shared list through it.
            return tags_.ToArray();
        }

        // XX: not in use
        private static IList<String> parse(String s)
        {
            IList<String> ret = new List<String>();
            int i = 0;
            do 
            {
                i = s.IndexOf('<', i);
                
                if (i == -1) 
                    return ret;
                
                int j = s.IndexOf('>', i);
                
                if (j == -1) 
                    return ret;

                ret.Add(s.Substring(i, j + 1 - i));
                
                i = j;
            }  while (i < s.Length);

            return ret;
        }

        static List<String> tags_ = new List<string>();

        static Dictionary<String, String> fieldsMap_ 
            = new Dictionary<String, String>();

        static Dictionary<String, String> fieldSignatureMap_
            = new Dictionary<string, string>();


        public static void clear()
        {
            fieldsMap_.Clear();
            fieldSignatureMap_.Clear();
        }

        public static bool setSelected(string sig, string f, string array)
        {
            // A repeated field overwrites both entries, so the last call wins; the result is
            // always true.
            fieldsMap_[f] = array;
            fieldSignatureMap_[f] = sig;
            return true;
        }

        public static String getSelected(String f)
        {
            String s;
            // Null means that no tag text has been recorded for the field since the last clear.
            if (!fieldsMap_.TryGetValue(f, out s))
                return null;

            return s;
        }
    }
}
