/*
 * Defines GarlaVel line framing, where CR LF ends each line and TAB separates fields, and splits a
 * received buffer into lines. SplitStrings keeps the terminator on each complete line, so callers
 * can tell a complete line from a trailing fragment that has none.
 */
using System;
using System.Collections.Generic;


namespace PMSLinkLibrary
{

    public class GarlaVelStringFormat
    {
        #region GarlaVelStringFormat class
        public class ControlBytes
        {
            public ControlBytes()
            { }
            /// <summary>
            /// These are non-readonly static fields. StringEndLine is computed once at type
            /// initialization, so changing CharEnd1 or CharEnd2 later does not change it.
            /// </summary>
            public static int CharEnd1 = 0x0D;
            public static int CharEnd2 = 0x0A;
            public static string StringEndLine = string.Format("{0}{1}", (char)CharEnd1, (char)CharEnd2);
        }
        public class Separator
        {
            public Separator()
            { }
            public static int CharSeparator = 0x09;
            public static string StringSeparator = string.Format("{0}", (char)CharSeparator);
        }
        
        #endregion GarlaVelStringFormat class

        /// <summary>
        /// Example: "A\r\nB\r\nC" splits into "A", "B" and "C" and returns "A\r\n", "B\r\n", "C".
        /// Empty pieces, such as all pieces of "\r\n\r\n", are dropped.
        /// </summary>
        public static List<string> SplitStrings(string sFormatted)
        {
            List<string> listStrings = new List<string>();
            try
            {
                string[] sSplittedStrings = sFormatted.Split(new string[] { ControlBytes.StringEndLine }, StringSplitOptions.None);
                for (int i = 0; i < sSplittedStrings.Length; i++)
                {
                    if (sSplittedStrings[i] != string.Empty)
                    {
                        string sADD;
                        // Only the last piece can lack a terminator, and only when the input does
                        // not end with CR LF. When it does end that way, Split yields an empty
                        // last piece, which is skipped above.
                        if (i == sSplittedStrings.Length - 1 && !sFormatted.EndsWith(ControlBytes.StringEndLine))
                        {
                            sADD = sSplittedStrings[i];
                        }
                        else
                        {
                            sADD = sSplittedStrings[i] + ControlBytes.StringEndLine;
                        }
                        listStrings.Add(sADD);

                    }
                }



            }
            catch (Exception)
            {

            }
            // A null input makes Split throw; the exception is swallowed and an empty list is
            // returned.
            return listStrings;
        }

    }
}
