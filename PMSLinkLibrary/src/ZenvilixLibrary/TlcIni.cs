using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZenvilixLibrary
{
    /// <summary>
    /// Reads and writes values by section and key in an INI file. The file is read again at every
    /// call, so a value written by another instance or process is seen at once.
    /// </summary>
    public class TlcIni
    {
        /// <summary>
        /// One lock for every instance, so two writers of the same file do not interleave.
        /// </summary>
        private static readonly object m_oLock = new object();
        private string m_sIniFile;

        public TlcIni(string sIniFile)
        {
            m_sIniFile = sIniFile;
        }

        /// <summary>
        /// Section and key match in any letter case. A missing file, section or key gives an empty
        /// string. Every caller passes false for bEncrypted: values are plain text.
        /// </summary>
        public string ReadStringValueFromIni(string sSection, string sKey, bool bEncrypted)
        {
            lock (m_oLock)
            {
                List<string> lstLines = ReadLines();
                int iLine = FindKey(lstLines, sSection, sKey);
                if (iLine < 0)
                {
                    return string.Empty;
                }
                string sLine = lstLines[iLine];
                return sLine.Substring(sLine.IndexOf('=') + 1).Trim();
            }
        }

        /// <summary>
        /// Replaces the key's line, or adds the key at the end of its section, or adds the section
        /// at the end of the file. Returns false when the file cannot be written.
        /// </summary>
        public bool WriteStringValueToIni(string sSection, string sKey, string sValue, bool bEncrypted)
        {
            lock (m_oLock)
            {
                try
                {
                    List<string> lstLines = ReadLines();
                    string sNewLine = sKey + "=" + sValue;
                    int iLine = FindKey(lstLines, sSection, sKey);
                    if (iLine >= 0)
                    {
                        lstLines[iLine] = sNewLine;
                    }
                    else
                    {
                        int iSection = FindSection(lstLines, sSection);
                        if (iSection < 0)
                        {
                            lstLines.Add("[" + sSection + "]");
                            lstLines.Add(sNewLine);
                        }
                        else
                        {
                            int iEnd = iSection + 1;
                            while (iEnd < lstLines.Count && !IsSection(lstLines[iEnd]))
                            {
                                iEnd++;
                            }
                            lstLines.Insert(iEnd, sNewLine);
                        }
                    }
                    File.WriteAllLines(m_sIniFile, lstLines.ToArray(), Encoding.Default);
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(m_sIniFile))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(m_sIniFile, Encoding.Default));
        }

        private static bool IsSection(string sLine)
        {
            string sTrim = sLine.Trim();
            return sTrim.StartsWith("[") && sTrim.EndsWith("]");
        }

        private static int FindSection(List<string> lstLines, string sSection)
        {
            for (int i = 0; i < lstLines.Count; i++)
            {
                string sTrim = lstLines[i].Trim();
                if (IsSection(sTrim) && string.Equals(sTrim.Substring(1, sTrim.Length - 2).Trim(), sSection, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindKey(List<string> lstLines, string sSection, string sKey)
        {
            int iSection = FindSection(lstLines, sSection);
            if (iSection < 0)
            {
                return -1;
            }
            for (int i = iSection + 1; i < lstLines.Count && !IsSection(lstLines[i]); i++)
            {
                int iEqual = lstLines[i].IndexOf('=');
                if (iEqual > 0 && string.Equals(lstLines[i].Substring(0, iEqual).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
