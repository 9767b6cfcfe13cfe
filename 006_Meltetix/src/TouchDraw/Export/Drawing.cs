namespace Meltetix.TouchDraw.Export
{
    /// <summary>
    /// The MIME type and file name extension of each kind of file a drawing is exported as.
    /// </summary>
    public static class Drawing
    {
        /// <summary>
        /// The native drawing, kept as XML.
        /// </summary>
        public const string XML = "application/xml";
        public const string ExtensionString = ".tdd";

        public const string SVG = "image/svg+xml";
        public const string SVGExtensionString = ".svg";

        public const string PDF = "application/pdf";
        public const string PDFExtensionString = ".pdf";

        public const string VDX = "application/vnd.visio";
        public const string VDXExtensionString = ".vdx";

        public const string PNG = "image/png";
        public const string PNGExtensionString = ".png";

        public const string JPEG = "image/jpeg";
        public const string JPEGExtensionString = ".jpg";
    }
}
