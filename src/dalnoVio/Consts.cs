namespace dalnoVio
{
    /// <summary>
    /// Paths on the intranet server, appended to the configured host address.
    /// </summary>
    internal static class Consts
    {
        /// <summary>
        /// Answers with the session cookie that Office's own requests need.
        /// </summary>
        public const string quatetraOI_InfoPath = "/quatetraOI/info";

        /// <summary>
        /// WebDAV folder holding the intranet's documents; the file picker starts here.
        /// </summary>
        public const string DocumentInfoRequiredPath = "/webdav/";
    }
}
