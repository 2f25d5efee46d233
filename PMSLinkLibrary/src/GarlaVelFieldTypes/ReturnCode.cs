namespace PMSLinkLibrary.GarlaVelFieldTypes
{
    /// <summary>
    /// Return codes used while communicating with GarlaVel.
    /// </summary>
    internal static class ReturnCode
    {
        // return code
        public const string RETURN_OK = "OK";
        public const string RETURN_ERR = "ERR";
    }
}
