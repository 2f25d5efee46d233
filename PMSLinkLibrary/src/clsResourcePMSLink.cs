using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms; 

namespace PMSLinkLibrary
{
    /// <summary>
    /// Classe di gestione per l'utilizzo di risorse di Pms_Link.
    /// </summary>
    public static class clsResourcePMSLink
	{
        #region Dichiarazione DLLImport
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion
        #region Dichiarazione variabili

        private static string _sNomeOEM = "";

        /// <summary>
        /// Imposta la variabile privata che contiene il nome dell'OEM.
        /// </summary>
        public static void SetOEM(string sNomeOEM)
        {
            // This locks a new object on every call, so it does not keep other threads out.
            lock (new object())
            {
                _sNomeOEM = sNomeOEM;
            }
        }

        #region "Sezione file ini risorse"
        private static string _sSectionResIni = "PMSLink";
        /// <summary>
        /// Imposta la sezione ini che verrà utilizzata per estrarre dal file .ini le risorse stringa.
        /// default: PMSLink
        /// </summary>
        public static string SectionIni
        {
            // The OEM name is used only when the section has been set to null or empty; by default
            // it stays PMSLink.
            get
            {
                if (string.IsNullOrEmpty(_sSectionResIni))
                {
                    if (_sNomeOEM.Length == 0)
                    {
                        return ("GuidedConfiguration");
                    }
                    else
                    {
                        return("GuidedConfiguration_" + _sNomeOEM);
                    }
                }

                return _sSectionResIni;
            }
            set { _sSectionResIni = value; }
        }

        /// <summary>
        /// Taken once, when the type is first used.
        /// </summary>
        private static string _sResourcePath=Application.StartupPath;        
        /// <summary>
        /// Ottiene o imposta la variabile contenente path per il file delle risorse.
        /// default : Application.StartupPath
        /// </summary>
        public static string ResourcePath
        {
            get { return _sResourcePath; }
            set { _sResourcePath = value; }
        }

        #endregion
        #endregion

        #region GetString
        /// <summary>
        /// Restituisce una stringa da un file di risorse ini.
        /// </summary>
        /// <param name="sResourceID">Identificativo risorsa stringa.</param>
        /// <returns></returns>
        public static string GetString(string sResourceID)
        {
            string sSection = SectionIni;
            
            StringBuilder result = null;
            string sResult = "";

            try 
            {
                result = new StringBuilder(1024);
                GetPrivateProfileString(sSection, sResourceID, "", result, 1024, ResourcePath + "\\ResourceString.dat");
            }
            catch (Exception ex)
            {
                ex.ToString();//clausula catch inserita inutilmente per analisi codice
                result = null;
                return "";
            }

            sResult = result.ToString();
            // The file holds escapes as text, so the two characters \n become a real line feed and
            // \r a real carriage return.
            sResult = sResult.Replace("\\n", "\n");
            sResult = sResult.Replace("\\r", "\r");
            return sResult;
        }
        #endregion
   }
}
