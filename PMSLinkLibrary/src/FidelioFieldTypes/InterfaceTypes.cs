/*
 * Maps the two-letter interface type codes to the enCode enum and back. The Code struct holds the
 * wire strings, and the two static converters are the only logic. UnDefined has no string and
 * stands for any code that is not recognised, so parsing and then formatting an unknown code
 * yields an empty string.
 */
using System;

namespace PMSLinkLibrary.FidelioFieldTypes
{
    public class InterfaceTypes
    {
        /// <summary>
        /// UnDefined is first, so it equals 0 and default(enCode).
        /// </summary>
        public enum enCode
        {
            UnDefined,
            CallAccounting,
            KeyServicesSystem,
            ElectronicFundsTransfer,
            EnergyManagement,
            Minibar,
            TMS_PBXGateway,
            POS,
            PayTV_ExtendedVideoServices,
            VoiceMail,
            Miscellaneous_DataRetrievalSystem,
            InRoom_InternetSystems,
        }
        /// <summary>
        /// Adding a type needs a constant here, an enum member above and a case in both converters;
        /// a constant without a case parses to UnDefined.
        /// </summary>
        public struct Code
        {
            /// <summary>
            /// Several codes are not the member's initials, such as "DL" for KeyServicesSystem and
            /// "WW" for InRoom_InternetSystems, so a string cannot be derived from a member name.
            /// </summary>
            public const string CallAccounting = "CA";
            public const string KeyServicesSystem = "DL";
            public const string ElectronicFundsTransfer = "EF";
            public const string EnergyManagement = "EM";
            public const string Minibar = "MB";
            public const string TMS_PBXGateway = "PB";
            public const string POS = "PO";
            public const string PayTV_ExtendedVideoServices = "VI";
            public const string VoiceMail = "VM";
            public const string Miscellaneous_DataRetrievalSystem = "MS";
            public const string InRoom_InternetSystems = "WW";
        }
        /// <summary>
        /// Exact, case-sensitive match: "MB" gives Minibar and "PB" gives TMS_PBXGateway. "mb",
        /// null or an empty string log a console line and return UnDefined.
        /// </summary>
        public static enCode ConvertStringToEnum(string interfacetypes)
        {
            // Fallback kept when no case matches.
            enCode en = enCode.UnDefined;
            switch (interfacetypes)
            {
                case Code.CallAccounting: en = enCode.CallAccounting; break;
                case Code.KeyServicesSystem: en = enCode.KeyServicesSystem; break;
                case Code.ElectronicFundsTransfer: en = enCode.ElectronicFundsTransfer; break;
                case Code.EnergyManagement: en = enCode.EnergyManagement; break;
                case Code.Minibar: en = enCode.Minibar; break;
                case Code.TMS_PBXGateway: en = enCode.TMS_PBXGateway; break;
                case Code.POS: en = enCode.POS; break;
                case Code.PayTV_ExtendedVideoServices: en = enCode.PayTV_ExtendedVideoServices; break;
                case Code.VoiceMail: en = enCode.VoiceMail; break;
                case Code.Miscellaneous_DataRetrievalSystem: en = enCode.Miscellaneous_DataRetrievalSystem; break;
                case Code.InRoom_InternetSystems: en = enCode.InRoom_InternetSystems; break;
                default: Console.WriteLine("InterfaceFamily code not found"); break;

            }
            return en;
        }
        /// <summary>
        /// Minibar gives "MB". UnDefined, or any number outside the enum, matches no case and
        /// returns an empty string, with no console output, unlike the parse direction.
        /// </summary>
        public static string ConvertEnumToString(enCode enInterfaceTypes)
        {
            string InterfaceTypes = string.Empty;
            switch (enInterfaceTypes)
            {
                case enCode.CallAccounting: InterfaceTypes = Code.CallAccounting; break;
                case enCode.KeyServicesSystem: InterfaceTypes = Code.KeyServicesSystem; break;
                case enCode.ElectronicFundsTransfer: InterfaceTypes = Code.ElectronicFundsTransfer; break;
                case enCode.EnergyManagement: InterfaceTypes = Code.EnergyManagement; break;
                case enCode.Minibar: InterfaceTypes = Code.Minibar; break;
                case enCode.TMS_PBXGateway: InterfaceTypes = Code.TMS_PBXGateway; break;
                case enCode.POS: InterfaceTypes = Code.POS; break;
                case enCode.PayTV_ExtendedVideoServices: InterfaceTypes = Code.PayTV_ExtendedVideoServices; break;
                case enCode.VoiceMail: InterfaceTypes = Code.VoiceMail; break;
                case enCode.Miscellaneous_DataRetrievalSystem: InterfaceTypes = Code.Miscellaneous_DataRetrievalSystem; break;
                case enCode.InRoom_InternetSystems: InterfaceTypes = Code.InRoom_InternetSystems; break;
            }
            return InterfaceTypes;
        }
    }
}
