using System;
using System.Collections.Generic;

namespace PMSLinkLibrary.FidelioFieldTypes.RecordID
{
    public class Link
    {
        /// <summary>
        /// The same as Locator.Generic; the first letter alone cannot tell link records from
        /// locator records, so the full two-letter ID is needed.
        /// </summary>
        public const char Generic = 'L';
        public const string Start = "LS";
        public const string End = "LE";
        public const string Alive = "LA";
        public const string Configuration = "LC";
        public const string Description = "LD";
        public const string Record = "LR";
    }
    public class Database
    {
        public const char Generic = 'D';
        public const string RequestResync = "DR";
        public const string Start = "DS";
        public const string End = "DE";
    }
    public class NightAudit
    {
        public const char Generic = 'N';
        public const string Start = "NS";
        public const string End = "NE";
    }
    public class Guest
    {
        public const char Generic = 'G';
        public const string Checkin = "GI";
        public const string CheckOut = "GO";
        public const string DataChange = "GC";

    }
    public class ExtGuest
    {
        public const char Generic = 'X';
        /// <summary>
        /// This is similar to a Text Request except that it is designed for automated use
        /// </summary>
        public const string TextOnline = "XL";
        public const string Request = "XM";
        public const string Text = "XT";
        public const string Delete = "XD";
        public const string BillRequest = "XR";
        public const string BillItem = "XI";
        public const string BillBalance = "XB";
        public const string RemoteCheckOut = "XC";
    }
    public class Locator
    {
        public const char Generic = 'L';
        /// <summary>
        /// "LO", "LF" and "LP" do not clash with the link IDs, so two-letter IDs are unique even
        /// though the first letter is shared.
        /// </summary>
        public const string On = "LO";
        public const string Off = "LF";
        public const string Retrieve = "LP";
    }
    public class RoomData
    {
        public const char Generic = 'R';
        public const string RoomEquipmentStatus = "RE";
    }
    public class Wakeup
    {
        public const char Generic = 'W';
        public const string Request = "WR";
        public const string Answer  = "WA";
        public const string Clear = "WC";
    }
    public class PointofSale
    {
        public const char Generic = 'P';
        public const string Simple = "PS";
        public const string Request = "PR";
        public const string List = "PL";
        public const string Answer = "PA";
    }
    public class KeyServices
    {
        public const char Generic = 'K';
        public const string Request = "KR";
        public const string Delete = "KD";
        public const string Answer = "KA";
        public const string DataChange = "KM";
        public const string Read = "KZ";
    }
    public class EFT
    {
        /// <summary>
        /// EFT IDs start with '$', not a letter, so a check that accepts only letters in the ID
        /// would reject them.
        /// </summary>
        public const char Generic = '$';
        public const string EFT_Card = "$U";
        public const string EFT_Authorization = "$A";
        public const string EFT_BatchBegin = "$B";
        public const string EFT_Settlement = "$S";
        public const string EFT_BatchEnd = "$Z";
        public const string EFT_BatchEntered = "$E";
        public const string EFT_Blacklist = "$L";
        public const string EFT_HotelCard = "$H";
        public const string EFT_ReleaseAuthorization = "$M";
        public const string EFT_PayOnlySettlement = "$V";
    }
}
//2.3.2.1.5 5 Record ID 3 F S NO L=Link

//«RECORD ID» identifies the type of FIDELIO interface record being transmitted.
//One continuous ID string must be sent within each record transmitted over the logical or physical channel.
//Valid values for LINK are:
//LS – Link Start
//LE – Link End
//LA – Link Alive Request / Response
//LC – Link Configuration
//LD – Link Description
//LR – Link Record
//Valid values for other message types are:
//G – Guest check–in / Check–out / Guest data change
//GC – Guest data change
//GI – Guest check–in
//GO – Guest check–out
//D – Database Resynchronization
//DR – Interface(PMSLink) requests resynchronization
//DS – Database synchronization start
//DE – Database synchronization end
//N – Night audit
//NS – Night audit start
//NE – Night audit end
//W- Wake–up
//WR – Wake–up set (requested)
//WA – Wake–up set (answered)
//WC – Wake–up clear
//X – Extended guest information / request
//XL - Extended text on–line
//XM – Extended message request
//XT – Extended text response
//XD – Extended folio data download
//XR – Extended guest financial report request
//XI – Extended guest financial report item
//XB – Extended guest current balance / credit limit
//XC – Extended guest remote check–out
//L – Locator 
//LO – Locator on
//LF – Locator off
//LP – Locator retrieve
//R – Room data / status
//RE – Room equipment status report
//P – Point of sale                                  
//PR – Point of sale request                         
//PA – Point of sale answer
//PS – Simple point of sale charge 
//PL - Point Of Sale Menu Item Info – List
//K – Key services
//KR – Key services request                          
//KD – Key services delete
//KA – Key services request answer
//KZ – Key services info / data
//KM – Key services management
// $ – EFT
//$U EFT Card (authorization) request
//$A EFT Authorization Request
//$B Pre-Authorization / Pay-Only batch-start
//$S Pre-Authorization / Pay-Only settlement
//$Z Pre-Authorization / Pay-Only batch-end
//$E Pre-Authorization / Pay-Only batch entered confirmation
//$L Check card validity
//$H Hotel card validation
//$M EFT Card validation response
//$V Pay-Only settlement
