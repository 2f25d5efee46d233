/*
 * Stores the link's configuration as key/value pairs in the PMSLINK section of an INI-style file
 * under the machine-wide common application data folder. It does this through one TlcIni created
 * when the type is initialized. Each setting property reads or writes the file on every access,
 * with no cache, and every setter creates the folder first. String getters with a default return
 * it when the stored value is empty. Boolean getters treat only the exact text "True" as true. The
 * numeric sync counters are stored as decimal text and parsed back.
 */
using System;
using ZenvilixLibrary;

namespace PMSLinkLibrary
{
    public class PMSLink_Settings
    {
        #region Construction
        private const string PMSLinkSection = "PMSLINK";
        /// <summary>
        /// Built from ConfigFullPath once at type initialization, so the file location stays fixed
        /// for the process lifetime even though the path properties recompute on each call.
        /// </summary>
        private static TlcIni MySettingsIni = new TlcIni(PMSLink_Settings.ConfigFullPath);
        #endregion

        #region Path
        internal static string AllUserPath
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData); }
        }
        public static string ConfigFullPath
        {
            // Example: with common data at C:\ProgramData the result is
            // C:\ProgramData\PMSLink\PMSLINK.CONFIG. The separators are hard-coded backslashes.
            get { return (AllUserPath + "\\" + ConfigSubPath + "\\" + ConfigFileName); }
        }

        internal static string ConfigFileName
        {
            get { return "PMSLINK.CONFIG"; }
        }
        internal static string ConfigSubPath
        {
            get { return "PMSLink"; }
        }

        /// <summary>
        /// Called before every write so the writer finds its folder; reads do not call it.
        /// </summary>
        private static void CreatePath()
        {
            if (!System.IO.Directory.Exists(AllUserPath + "\\" + ConfigSubPath))
                System.IO.Directory.CreateDirectory(AllUserPath + "\\" + ConfigSubPath);
        }
        #endregion

        #region Read and write
        /// <summary>
        /// A missing key and a key set to an empty string cannot be told apart here; both read back
        /// as Default.
        /// </summary>
        private static string ReadStringValue(string Key, string Default)
        {
            string returnValue = MySettingsIni.ReadStringValueFromIni(PMSLinkSection, Key, false);
            if (string.IsNullOrEmpty(returnValue))
                return Default;
            else
                return returnValue;
        }
        /// <summary>
        /// Returns the stored text unchanged, so an unset key gives no default.
        /// </summary>
        private static string ReadStringValue(string Key)
        {
            return MySettingsIni.ReadStringValueFromIni(PMSLinkSection, Key, false);
        }
        /// <summary>
        /// Compares against true.ToString(), which is "True", case-sensitively. "true", "1" or a
        /// missing key all give false.
        /// </summary>
        private static bool ReadBoolValue(string Key)
        {
            string stringValue = MySettingsIni.ReadStringValueFromIni(PMSLinkSection, Key, false);
            return (stringValue == true.ToString());
        }
        /// <summary>
        /// Only a missing or empty value falls back to Default. Any other text except exact "True"
        /// gives false, so a malformed value does not fall back.
        /// </summary>
        private static bool ReadBoolValue(string Key, bool Default)
        {
            string stringValue = MySettingsIni.ReadStringValueFromIni(PMSLinkSection, Key, false);

            if (string.IsNullOrEmpty(stringValue))
                return Default;
            else
                return (stringValue == true.ToString());
        }

        private static bool WriteStringValue(string Key, string Value)
        {
            CreatePath();
            return MySettingsIni.WriteStringValueToIni(PMSLinkSection, Key, Value, false);
        }
        /// <summary>
        /// Writes "True" or "False" from bool.ToString(), which is exactly what the readers compare
        /// against, so values round-trip.
        /// </summary>
        private static bool WriteBoolValue(string Key, bool Value)
        {
            CreatePath();
            return MySettingsIni.WriteStringValueToIni(PMSLinkSection, Key, Value.ToString(), false);
        }
        #endregion

        //*******************************************************************
        #region Fidelio
        public static string Fidelio_IP
        {
            get { return ReadStringValue("Fidelio_IP"); }
            set { WriteStringValue("Fidelio_IP", value); }
        }

        public static string Fidelio_Port
        {
            // Ports are kept as strings, and nothing here checks that the stored text is a number.
            get { return ReadStringValue("Fidelio_Port","5009"); }
            set { WriteStringValue("Fidelio_Port", value); }
        }

        public static bool FidelioOwnCallCharge
        {
            // Reads as false when unset, because this overload has no default.
            get { return ReadBoolValue("FidelioOwnCallCharge"); }
            set { WriteBoolValue("FidelioOwnCallCharge", value); }
        }
        #endregion

        #region GarlaVel
        public static string GarlaVel_IP
        {
            get { return ReadStringValue("GarlaVel_IP", "127.0.0.1"); }
            set { WriteStringValue("GarlaVel_IP", value); }
        }

        public static string GarlaVel_Port
        {
            get { return ReadStringValue("GarlaVel_Port", "2550"); }
            set { WriteStringValue("GarlaVel_Port", value); }
        }

        #endregion

        #region bluesdatabase_watcher
        public static bool IsDataBaseAccess
        {
            get { return ReadBoolValue("IsDataBaseAccess"); }
            set { WriteBoolValue("IsDataBaseAccess", value); }
        }

        public static string DataBase_AccessPath
        {
            get { return ReadStringValue("DataBase_AccessPath"); }
            set { WriteStringValue("DataBase_AccessPath", value); }
        }

        public static string DataBase_SQL_PcName
        {
            get { return ReadStringValue("DataBase_SQL_PcName"); }
            set { WriteStringValue("DataBase_SQL_PcName", value); }
        }

        public static string DataBase_SQL_Pwd
        {
            get { return ReadStringValue("DataBase_SQL_Pwd"); }
            set { WriteStringValue("DataBase_SQL_Pwd", value); }
        }

        public static string DataBase_SQL_User
        {
            get { return ReadStringValue("DataBase_SQL_User"); }
            set { WriteStringValue("DataBase_SQL_User", value); }
        }

        public static string DataBase_SQL_DnsName
        {
            get { return ReadStringValue("DataBase_SQL_DnsName"); }
            set { WriteStringValue("DataBase_SQL_DnsName", value); }
        }
        #endregion

        #region connect to zenvilix recorder
        public static bool ConnectToRecorder
        {
            // Unlike the other flags in this class, this one defaults to true when the key is
            // missing or empty.
            get { return ReadBoolValue("ConnectToRecorder", true); }
            set { WriteBoolValue("ConnectToRecorder", value); }
        }
        #endregion

        #region Sync Numbers
        public static long MaxIpkid
        {
            get
            {
                // An unset key yields -1 through the "-1" default. Non-numeric stored text makes
                // Convert.ToInt64 throw FormatException to the caller, and a value outside the
                // long range throws OverflowException.
                string stringValue = ReadStringValue("MaxIpkid", "-1");
                return Convert.ToInt64(stringValue);
            }
            set
            {
                // Example: 12345 is stored as "12345" and -1 as "-1", which the getter parses
                // back.
                string stringValue = string.Format("{0}", value);
                WriteStringValue("MaxIpkid",stringValue);
            }
        }
        public static long pSharp
        {
            get
            {
                // Uses the same -1 default and parse rules as MaxIpkid, under its own key.
                string stringValue = ReadStringValue("pSharp", "-1");
                return Convert.ToInt64(stringValue);
            }
            set
            {
                string stringValue = string.Format("{0}", value);
                WriteStringValue("pSharp", stringValue);
            }
        } 
        #endregion

        #region EnableLogFile
        public static bool EnableLogFile
        {
            get { return ReadBoolValue("EnableLogFile", false); }
            set { WriteBoolValue("EnableLogFile", value); }
        } 
        #endregion

        #region GenericPMSLink
        public static string GenericLink_IP
        {
            get { return ReadStringValue("GenericLink_IP", "127.0.0.1"); }
            set { WriteStringValue("GenericLink_IP", value); }
        }

        public static string GenericLink_Port
        {
            get { return ReadStringValue("GenericLink_Port", "5010"); }
            set { WriteStringValue("GenericLink_Port", value); }
        }
        public static bool IsPMSGenericMode
        {
            get { return ReadBoolValue("IsPMSGenericMode"); }
            set { WriteBoolValue("IsPMSGenericMode", value); }
        }
        public static bool IsSelectionTypeNecessary
        {
	        // Reads the IsPMSGenericMode key as raw text rather than as a bool. It returns true
	        // only while that key is empty or unset, so once IsPMSGenericMode has been written, as
	        // either "True" or "False", this returns false.
	        get
	        { 
                string stringValue = ReadStringValue("IsPMSGenericMode");
                if (stringValue.Length==0)
                    return true;
                return false;
	        }
        }
        #endregion
        /// <summary>
        /// Has an empty body. Every setter already writes to the file at once.
        /// </summary>
        internal static void Save()
        {
        }
    }
}
