/*
 * Converts the COSType digit codes "0" to "3" to the enValue enum and back through two stateless
 * switches over the Code constants.
 */
using System;

namespace PMSLinkLibrary.FidelioFieldTypes
{
    public class COSType
    {
        public enum enValue
        {
            HotelInternalOnly,
            Local,
            National,
            NoRestrictions
        }
        public struct Code
        {
            public const string HotelInternalOnly = "0";
            public const string Local = "1";
            public const string National = "2";
            public const string NoRestrictions = "3";
        }
        /// <summary>
        /// Unknown input, null included, logs a console line and returns HotelInternalOnly, the
        /// same value "0" yields. The caller therefore cannot tell a bad code from "0" by the
        /// result alone.
        /// </summary>
        public static enValue ConvertStringToEnum(string costype)
        {
            enValue en = enValue.HotelInternalOnly;
            switch (costype)
            {
                case Code.HotelInternalOnly: en = enValue.HotelInternalOnly; break;
                case Code.Local: en = enValue.Local; break;
                case Code.National: en = enValue.National; break;
                case Code.NoRestrictions: en = enValue.NoRestrictions; break;
                default: Console.WriteLine("COSType code not found"); break;

            }
            return en;
        }
        /// <summary>
        /// Every defined member has a string; only a number cast outside the enum, such as
        /// (enValue)7, returns an empty string.
        /// </summary>
        public static string ConvertEnumToString(enValue encostype)
        {
            string costype = string.Empty;
            switch (encostype)
            {
                case enValue.HotelInternalOnly:costype = Code.HotelInternalOnly; break;
                case enValue.Local: costype = Code.Local; break;
                case enValue.National: costype = Code.National; break;
                case enValue.NoRestrictions: costype = Code.NoRestrictions; break;
            }
            return costype;
        }
    }
}
