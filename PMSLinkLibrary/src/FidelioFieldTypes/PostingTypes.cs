/*
 * Converts the one-letter posting type codes C, M and T to the enCode enum and back, with
 * UnDefined as the value for anything else.
 */
namespace PMSLinkLibrary.FidelioFieldTypes
{
    public class PostingTypes
    {
        public enum enCode
        {
            UnDefined,
            DirectCharge,
            MinibarCharge,
            TelephoneCharge,
        }
        public struct Code
        {
            public const string DirectCharge = "C";
            public const string MinibarCharge = "M";
            public const string TelephoneCharge = "T";
        }

        /// <summary>
        /// Unlike the other field converters, an unknown, lower-case or null string returns
        /// UnDefined silently, with no console line. "M" gives MinibarCharge.
        /// </summary>
        public static enCode ConvertStringToEnum(string postingtypes)
        {
            enCode en = enCode.UnDefined;
            switch (postingtypes)
            {
                case Code.DirectCharge: en = enCode.DirectCharge; break;
                case Code.MinibarCharge: en = enCode.MinibarCharge; break;
                case Code.TelephoneCharge: en = enCode.TelephoneCharge; break;

            }
            return en;
        }
        /// <summary>
        /// TelephoneCharge returns "T"; UnDefined and out-of-range numbers return an empty string.
        /// </summary>
        public static string ConvertEnumToString(enCode enPostingTypes)
        {
            string PostingTypes = string.Empty;
            switch (enPostingTypes)
            {
                case enCode.DirectCharge: PostingTypes = Code.DirectCharge; break;
                case enCode.MinibarCharge: PostingTypes = Code.MinibarCharge; break;
                case enCode.TelephoneCharge: PostingTypes = Code.TelephoneCharge; break;
            }
            return PostingTypes;
        }

    }
}
//rif 2.3.7
//C – Per diems, telephone calls, laundry charges, credits, etc.
//M – Minibar charges
//T – Telephone charges
