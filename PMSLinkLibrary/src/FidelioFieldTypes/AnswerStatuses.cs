/*
 * Translates the two-letter answer status field of interface records into the enCode enum and
 * back. The Code struct holds the wire strings that both switches compare against. Reading goes
 * through ConvertStringToEnum and writing through ConvertEnumToString. Neither method keeps any
 * state, so they can be called in any order. Each named status has one string and one enum member,
 * and NotSet is the fallback that has no string of its own.
 */
using System;

namespace PMSLinkLibrary.FidelioFieldTypes
{
    /// <summary>
    /// Holds only static methods and nested types; no instance member is used.
    /// </summary>
    public class AnswerStatuses
    {
        /// <summary>
        /// NotSet comes first, so it is the value 0 and also default(enCode), which is what an
        /// unassigned field of this type holds before any code is parsed.
        /// </summary>
        public enum enCode
        {
            NotSet,
            VirtualNumberAlreadyAssigned,
            VirtualNumberNotFound,
            BalanceMismatch,
            TelephoneBusy,
            CheckOutDateIsNotToday,
            RequestDenied,
            GuestNotAllowedThisFeature,
            InvalidAccount,
            NightAudit,
            FeatureNotEnabledOrCheckOutProcessNotRunning,
            GuestNotFound,
            MessageNotFound,
            NoResponse,
            OK,
            Referral,
            Retry,
            UnprocessableRequest
        }
        /// <summary>
        /// The strings are const, so they can serve as case labels in ConvertStringToEnum. A new
        /// status needs a constant here, an enum member above and a case in each converter, or it
        /// falls into the fallback branches.
        /// </summary>
        public struct Code
        {
            public const string VirtualNumberAlreadyAssigned = "AA";
            public const string VirtualNumberNotFound = "AN";
            public const string BalanceMismatch = "BM";
            public const string TelephoneBusy = "BY";
            public const string CheckOutDateIsNotToday = "CD";
            public const string RequestDenied = "DN";
            public const string GuestNotAllowedThisFeature = "FX";
            public const string InvalidAccount = "IA";
            public const string NightAudit = "NA";
            public const string FeatureNotEnabledOrCheckOutProcessNotRunning = "NF";
            public const string GuestNotFound = "NG";
            public const string MessageNotFound = "NM";
            public const string NoResponse = "NR";
            public const string OK = "OK";
            public const string Referral = "RF";
            public const string Retry = "RY";
            public const string UnprocessableRequest = "UR";

        }
        /// <summary>
        /// Matches the exact string and is case-sensitive: "BY" gives TelephoneBusy. "by", "B", an
        /// empty string or null reach default, write a line to the console and return NotSet, so
        /// callers can test for NotSet to detect an unknown code.
        /// </summary>
        public static enCode ConvertStringToEnum(string answerstatuses)
        {
            // Starts at NotSet so that any input no case matches keeps the fallback.
            enCode en = enCode.NotSet;
            switch (answerstatuses)
            {
                case Code.BalanceMismatch: en = enCode.BalanceMismatch; break;
                case Code.VirtualNumberAlreadyAssigned: en = enCode.VirtualNumberAlreadyAssigned; break;
                case Code.VirtualNumberNotFound: en = enCode.VirtualNumberNotFound; break;
                case Code.TelephoneBusy: en = enCode.TelephoneBusy; break;
                case Code.CheckOutDateIsNotToday: en = enCode.CheckOutDateIsNotToday; break;
                case Code.RequestDenied: en = enCode.RequestDenied; break;
                case Code.GuestNotAllowedThisFeature: en = enCode.GuestNotAllowedThisFeature; break;
                case Code.InvalidAccount: en = enCode.InvalidAccount; break;
                case Code.NightAudit: en = enCode.NightAudit; break;
                case Code.FeatureNotEnabledOrCheckOutProcessNotRunning: en = enCode.FeatureNotEnabledOrCheckOutProcessNotRunning; break;
                case Code.GuestNotFound: en = enCode.GuestNotFound; break;
                case Code.MessageNotFound: en = enCode.MessageNotFound; break;
                case Code.NoResponse: en = enCode.NoResponse; break;
                case Code.OK: en = enCode.OK; break;
                case Code.Referral: en = enCode.Referral; break;
                case Code.Retry: en = enCode.Retry; break;
                case Code.UnprocessableRequest: en = enCode.UnprocessableRequest; break;
                default: Console.WriteLine("AnswerStatus code not found"); break;
            }
            return en;
        }
        /// <summary>
        /// Looks up the wire string for a member: TelephoneBusy gives "BY", and "BY" parsed again
        /// gives TelephoneBusy. NotSet logs a console line and returns an empty string. A cast
        /// number outside the enum matches no case and returns an empty string without logging.
        /// </summary>
        public static string ConvertEnumToString(enCode enanswerstatuses)
        {
            // The empty string is what the caller gets for any value without a case below.
            string answerstatuses = string.Empty;
            switch (enanswerstatuses)
            {
                case enCode.NotSet: Console.WriteLine("enAnswerStatuses code not found"); break;
                case enCode.VirtualNumberAlreadyAssigned: answerstatuses = Code.VirtualNumberAlreadyAssigned; break;
                case enCode.VirtualNumberNotFound: answerstatuses = Code.VirtualNumberNotFound; break;
                case enCode.BalanceMismatch: answerstatuses = Code.BalanceMismatch; break;
                case enCode.TelephoneBusy: answerstatuses = Code.TelephoneBusy; break;
                case enCode.CheckOutDateIsNotToday: answerstatuses = Code.CheckOutDateIsNotToday; break;
                case enCode.RequestDenied: answerstatuses = Code.RequestDenied; break;
                case enCode.GuestNotAllowedThisFeature: answerstatuses = Code.GuestNotAllowedThisFeature; break;
                case enCode.InvalidAccount: answerstatuses = Code.InvalidAccount; break;
                case enCode.NightAudit: answerstatuses = Code.NightAudit; break;
                case enCode.FeatureNotEnabledOrCheckOutProcessNotRunning: answerstatuses = Code.FeatureNotEnabledOrCheckOutProcessNotRunning; break;
                case enCode.GuestNotFound: answerstatuses = Code.GuestNotFound; break;
                case enCode.MessageNotFound: answerstatuses = Code.MessageNotFound; break;
                case enCode.NoResponse: answerstatuses = Code.NoResponse; break;
                case enCode.OK: answerstatuses = Code.OK; break;
                case enCode.Referral: answerstatuses = Code.Referral; break;
                case enCode.Retry: answerstatuses = Code.Retry; break;
                case enCode.UnprocessableRequest: answerstatuses = Code.UnprocessableRequest; break;
            }
            return answerstatuses;
        }
    }
}
//2.3.2.1.19 19 AS AnswerStatus 2 F S No Yes The status of the answer.
//Valid values:
//AA – Virtual number already assigned 
//AN – Virtual number not found
//BM – Balance mismatch
//BY – Telephone busy
//CD – Check–out date is not today
//DN – Request denied
//FX – Guest is not allowed this feature
//IA – Invalid account
//NA – Night Audit
//NF – Feature not enabled or Check–out process not running
//NG – Guest not found
//NM – Message not found
//NR – No response
//OK – OK  
//RF – Referral
//RY – Retry
//UR – Unprocessable request
