/*
 * Message codes passed between the library's parts, grouped in blocks of 10000 per source: FIDELIO
 * 10000, GARLAVEL 20000, BLUESDBWATCH 30000 and GENERICPMS 40000, each code being the base plus a
 * small offset. For example, BLUESDBWATCH_NEWDATA is 30000 + 2 = 30002.
 */
namespace PMSLinkLibrary
{
    //Make the list of message exchanged between namesapace
    internal class PMSLinkUserMessages
    {
        /// <summary>
        /// The bases are private, so other classes see only the finished codes.
        /// </summary>
        private const int FIDELIO_MAINMESSAGE = 10000;
        private const int GARLAVEL_MAINMESSAGE = 20000;
        private const int BLUESDBWATCH_MAINMESSAGE = 30000;
        private const int GENERICPMS_MAINMESSAGE = 40000;
        public const int FIDELIO_CONNECTIOOK = FIDELIO_MAINMESSAGE + 1;
        public const int FIDELIO_RECEIVEDDATA = FIDELIO_MAINMESSAGE + 2;
        public const int FIDELIO_CONNECTIONERROR = FIDELIO_MAINMESSAGE + 3;
        public const int FIDELIO_CONNECTIONCLOSED = FIDELIO_MAINMESSAGE + 4;
        public const int FIDELIO_NEEDALIVECHECK = FIDELIO_MAINMESSAGE + 5;
        /// <summary>
        /// Offsets do not line up across blocks: server-closed is +6 here but +5 for GARLAVEL,
        /// while +5 here is the alive check.
        /// </summary>
        public const int FIDELIO_SERVERCONNECTIONCLOSED = FIDELIO_MAINMESSAGE + 6;

        public const int GARLAVEL_CONNECTIOOK = GARLAVEL_MAINMESSAGE + 1;
        public const int GARLAVEL_RECEIVEDDATA = GARLAVEL_MAINMESSAGE + 2;
        public const int GARLAVEL_CONNECTIONERROR = GARLAVEL_MAINMESSAGE + 3;
        public const int GARLAVEL_CONNECTIONCLOSED = GARLAVEL_MAINMESSAGE + 4;
        public const int GARLAVEL_SERVERCONNECTIONCLOSED = GARLAVEL_MAINMESSAGE + 5;

        public const int BLUESDBWATCH_CONNECTIOOK = BLUESDBWATCH_MAINMESSAGE + 1;
        public const int BLUESDBWATCH_NEWDATA = BLUESDBWATCH_MAINMESSAGE + 2;
        public const int BLUESDBWATCH_CONNECTIONERROR = BLUESDBWATCH_MAINMESSAGE + 3;
        public const int BLUESDBWATCH_CONNECTIONCLOSED = BLUESDBWATCH_MAINMESSAGE + 4;

        public const int GENERICPMS_CONNECTIOOK = GENERICPMS_MAINMESSAGE + 1;
        public const int GENERICPMS_NEWDATA = GENERICPMS_MAINMESSAGE + 2;
        public const int GENERICPMS_CONNECTIONERROR = GENERICPMS_MAINMESSAGE + 3;
        public const int GENERICPMS_CONNECTIONCLOSED = GENERICPMS_MAINMESSAGE + 4;
        public const int GENERICPMS_NEEDALIVECHECK = GENERICPMS_MAINMESSAGE + 5;
        public const int GENERICPMS_SERVERCONNECTIONCLOSED = GENERICPMS_MAINMESSAGE + 6;
    }
}
