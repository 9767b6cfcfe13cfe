namespace GalviZo.Cloud
{
    /// <summary>
    /// Names of the services that keep files on the device itself.
    /// </summary>
    public static class LocalServices
    {
        /// <summary>
        /// The service type of a file handed over by a local file URL.
        /// </summary>
        public const string LOCAL_SERVICE = "local";
    }
}
