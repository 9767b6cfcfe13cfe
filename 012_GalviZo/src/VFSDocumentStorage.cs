using System.IO;

using Meltetix.Document;

using GalviZo.Local;

namespace GalviZo
{
	/// <summary>
	/// Keeps one application document as a VFS file, optionally tied to the storage service.
	/// </summary>
	public class VFSDocumentStorage : DocumentStorage
	{
        private VFSStorageService storageService;

        private readonly VFSFile file;

        /// <summary>
        /// The storage service may be null when the document is not managed by one.
        /// </summary>
        public VFSDocumentStorage(VFSFile file, VFSStorageService storageService = null)
	    {
	    }

	    public VFSFile File { get; }

	    public string Name { get; }

	    public string ShortName { get; }

	    public string Path { get; }
	}
}
