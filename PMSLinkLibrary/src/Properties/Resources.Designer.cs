namespace PMSLinkLibrary.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("PMSLinkLibrary.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string IDS_LOG_AUTOMATIC_RECONNECTION
        {
            get { return ResourceManager.GetString("IDS_LOG_AUTOMATIC_RECONNECTION", resourceCulture); }
        }

        internal static string IDS_LOG_BLUESDBWATCH_CONNECTIONCLOSED
        {
            get { return ResourceManager.GetString("IDS_LOG_BLUESDBWATCH_CONNECTIONCLOSED", resourceCulture); }
        }

        internal static string IDS_LOG_BLUESDBWATCH_CONNECTIONERROR
        {
            get { return ResourceManager.GetString("IDS_LOG_BLUESDBWATCH_CONNECTIONERROR", resourceCulture); }
        }

        internal static string IDS_LOG_BLUESDBWATCH_CONNECTIOOK
        {
            get { return ResourceManager.GetString("IDS_LOG_BLUESDBWATCH_CONNECTIOOK", resourceCulture); }
        }

        internal static string IDS_LOG_BLUESDBWATCH_CONVERSIONERROR
        {
            get { return ResourceManager.GetString("IDS_LOG_BLUESDBWATCH_CONVERSIONERROR", resourceCulture); }
        }

        internal static string IDS_LOG_BLUESDBWATCH_NEWDATA
        {
            get { return ResourceManager.GetString("IDS_LOG_BLUESDBWATCH_NEWDATA", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_CONNECTIONCLOSED
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_CONNECTIONCLOSED", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_CONNECTIONERROR
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_CONNECTIONERROR", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_CONNECTIOOK
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_CONNECTIOOK", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_CONVERSIONERROR
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_CONVERSIONERROR", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_NAMEFORLOG
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_NAMEFORLOG", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_RECEIVEDDATA
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_RECEIVEDDATA", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_RESEND_COMMAND
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_RESEND_COMMAND", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_SENDERROR_NOCONNECTION
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_SENDERROR_NOCONNECTION", resourceCulture); }
        }

        internal static string IDS_LOG_GARLAVEL_SERVERCONNECTIONCLOSED
        {
            get { return ResourceManager.GetString("IDS_LOG_GARLAVEL_SERVERCONNECTIONCLOSED", resourceCulture); }
        }

        internal static string IDS_LOG_ERROR_DESCRIPTION
        {
            get { return ResourceManager.GetString("IDS_LOG_ERROR_DESCRIPTION", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_CONNECTIONCLOSED
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_CONNECTIONCLOSED", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_CONNECTIONERROR
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_CONNECTIONERROR", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_CONNECTIOOK
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_CONNECTIOOK", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_CONVERSIONERROR
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_CONVERSIONERROR", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_ERROR_CONVERT_POSTINGSEQUENCENUMBER
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_ERROR_CONVERT_POSTINGSEQUENCENUMBER", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_NAMEFORLOG
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_NAMEFORLOG", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_NEEDALIVECHECK
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_NEEDALIVECHECK", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_RECEIVEDDATA
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_RECEIVEDDATA", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_RESEND_WAKEUP
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_RESEND_WAKEUP", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_SENDERROR_NOCONNECTION
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_SENDERROR_NOCONNECTION", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_SENDERROR_TIMEOUT
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_SENDERROR_TIMEOUT", resourceCulture); }
        }

        internal static string IDS_LOG_FIDELIO_SERVERCONNECTIONCLOSED
        {
            get { return ResourceManager.GetString("IDS_LOG_FIDELIO_SERVERCONNECTIONCLOSED", resourceCulture); }
        }

        internal static string IDS_LOG_PROTOCOLSMANAGER_INIT
        {
            get { return ResourceManager.GetString("IDS_LOG_PROTOCOLSMANAGER_INIT", resourceCulture); }
        }

        internal static string IDS_LOG_SERIALIZE_ERROR
        {
            get { return ResourceManager.GetString("IDS_LOG_SERIALIZE_ERROR", resourceCulture); }
        }

        internal static string IDS_LOG_TO_GARLAVEL
        {
            get { return ResourceManager.GetString("IDS_LOG_TO_GARLAVEL", resourceCulture); }
        }

        internal static string IDS_LOG_TO_FIDELIO
        {
            get { return ResourceManager.GetString("IDS_LOG_TO_FIDELIO", resourceCulture); }
        }

        internal static string IDS_LOG_VERSION
        {
            get { return ResourceManager.GetString("IDS_LOG_VERSION", resourceCulture); }
        }
    }
}
