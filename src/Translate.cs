/*
 * Loads a translation table from the embedded dictionary resource once, in the static constructor,
 * and T returns a string's text in the language chosen by CurrentLang. Element 0 of each stored
 * row is the key and element CurrentLang + 1 is the translation, so a string with no row is
 * returned unchanged.
 */
using System;
using System.Collections;

namespace NorreTec
{
    public class Class1
    {
        public Class1()
        {
        }
    }

    public static class Translate
    {
        public static string[] UsedLangs = { "English", "Deutsch", "Česky", "Slovensky", "Polska" };

        static int m_CurrentLang = 0;

        public static Hashtable m_TransTable = new Hashtable();
        static Translate()
        {
            string[] ss = NorreTec.Properties.Resources.dictionary.Split('\n');
            try
            {
                foreach (String s in ss)
                {
                    String s1 = s.Trim();
                    // Blank lines and lines starting with // are skipped.
                    if ((s1.Length == 0) || s1.StartsWith("//"))
                    {
                    }
                    else
                    {
                        string[] s0 = s1.Split(';');
                        // With five UsedLangs a row needs at least six fields, the key plus one
                        // per language; shorter rows are dropped, and a repeated key keeps the
                        // last row.
                        if (s0.Length > UsedLangs.Length)
                        {
                            for (int i = 0; i < s0.Length; i++)
                            {
                                // A # inside a field stands for a semicolon and is restored after
                                // the split.
                                s0[i] = s0[i].Replace("#", ";");
                            }
                            m_TransTable[s0[0]] = s0;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static int CurrentLang
        {
            set
            {
                m_CurrentLang = value;
            }
            get
            {
                return m_CurrentLang;
            }
        }

        public static String T(String s)
        {
            string[] s0 = m_TransTable[s] as string[];
            if (s0 != null)
            {
                if (s0.Length > UsedLangs.Length)
                {
                    s = s0[m_CurrentLang + 1];
                }
            }
            return s;
        }
    }
}
