using Meltetix.Document;

using GalviZo.Local;

namespace GalviZo
{
    /// <summary>
    /// Stores application documents as files inside the given directory.
    /// </summary>
    public class VFSStorageService : DocumentStorageService
    {
        private readonly VFSDirectory directory;

        public VFSStorageService(VFSDirectory directory) {}
    }
}
