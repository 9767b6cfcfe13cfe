using Meltetix.Document;

using GalviZo.Local;

namespace GalviZo
{
    /// <summary>
    /// Holds extension methods for the document storage service.
    /// </summary>
    public static class VFSDocumentServiceExtensions
    {
    }
}
