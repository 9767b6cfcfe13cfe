/*
 * Lets the document layer read and write a VFSFile: names and path are read from the file, and
 * both streams are opened by the file itself.
 */
using System.IO;
using System.Threading.Tasks;

using Meltetix.Document;

using GalviZo.Local;

namespace GalviZo
{
	public class VFSDocumentStorage : DocumentStorage
	{
        private VFSStorageService storageService;

        private readonly VFSFile file;

        public VFSDocumentStorage(VFSFile file, VFSStorageService storageService = null)
	    {
	        this.file = file;
	        this.storageService = storageService;
	    }

	    public VFSFile File { get { return file; } }

	    public override string Name { get { return file.Name; } }

	    /// <summary>
	    /// The extension is dropped, so "Plan.t2l" gives "Plan".
	    /// </summary>
	    public override string ShortName { get { return file.NameWithoutExtension; } }

	    public string Path { get { return file.Path; } }

	    public override Task<Stream> OpenInStreamAsync()
	    {
	        return file.GetInputStreamAsync();
	    }

	    public override Task<Stream> OpenOutStreamAsync()
	    {
	        // Default arguments: closing notifies the parent's listeners, with no progress
	        // callback.
	        return file.GetOutputStreamAsync();
	    }
	}
}
