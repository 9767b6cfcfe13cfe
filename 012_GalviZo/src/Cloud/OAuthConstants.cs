namespace GalviZo.Cloud
{
    /// <summary>
    /// Keys shared by the cloud storage connections.
    /// </summary>
    public static class OAuthConstants
    {
        /// <summary>
        /// The hint of a text entry that names a cloud storage: such names obey further rules.
        /// </summary>
        public const string CLOUD_NAME_ENFORCED = "CLOUD_NAME_ENFORCED";
    }
}
