/*
 * Converts the digit room maid status codes "1" to "6" into the enCode enum and back. Each digit
 * pairs a cleaning state with vacant or occupied, and Other covers any other input.
 */
namespace PMSLinkLibrary.FidelioFieldTypes
{
    public class RoomMaidStatuses
    {
        /// <summary>
        /// Other is last, so unlike the sibling types the default value 0 is Dirty_Vacant, not the
        /// fallback.
        /// </summary>
        public enum enCode
        {
            Dirty_Vacant,
            Dirty_Occupied,
            Clean_Vacant,
            Clean_Occupied,
            Inspected_Vacant,
            Inspected_Occupied,
            Other,
        }
        public struct Code
        {
            public const string Dirty_Vacant = "1";
            public const string Dirty_Occupied = "2";
            public const string Clean_Vacant = "3";
            public const string Clean_Occupied = "4";
            public const string Inspected_Vacant= "5";
            public const string Inspected_Occupied = "6";
        }
        /// <summary>
        /// Anything without a case, such as "7", "0", an empty string or null, returns Other
        /// silently; "4" gives Clean_Occupied.
        /// </summary>
        public static enCode ConvertStringToEnum(string roommaidstatuses)
        {
            enCode en = enCode.Other;
            switch (roommaidstatuses)
            {
                case Code.Dirty_Vacant: en = enCode.Dirty_Vacant; break;
                case Code.Dirty_Occupied: en = enCode.Dirty_Occupied; break;
                case Code.Clean_Vacant: en = enCode.Clean_Vacant; break;
                case Code.Clean_Occupied: en = enCode.Clean_Occupied; break;
                case Code.Inspected_Vacant: en = enCode.Inspected_Vacant; break;
                case Code.Inspected_Occupied: en = enCode.Inspected_Occupied; break;
            }
            return en;
        }
        /// <summary>
        /// Other has no string and returns empty, so "7" parsed and formatted again comes back as
        /// an empty string rather than "7".
        /// </summary>
        public static string ConvertEnumToString(enCode enRoomMaidStatuses)
        {
            string RoomMaidStatuses = string.Empty;
            switch (enRoomMaidStatuses)
            {
                case enCode.Dirty_Vacant: RoomMaidStatuses = Code.Dirty_Vacant; break;
                case enCode.Dirty_Occupied: RoomMaidStatuses = Code.Dirty_Occupied; break;
                case enCode.Clean_Vacant: RoomMaidStatuses = Code.Clean_Vacant; break;
                case enCode.Clean_Occupied: RoomMaidStatuses = Code.Clean_Occupied; break;
                case enCode.Inspected_Vacant: RoomMaidStatuses = Code.Inspected_Vacant; break;
                case enCode.Inspected_Occupied: RoomMaidStatuses = Code.Inspected_Occupied; break;
            }
            return RoomMaidStatuses;
        }
    }
}
