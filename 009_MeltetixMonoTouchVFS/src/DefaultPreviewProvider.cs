using System.Drawing;
using System.IO;
using GalviZo;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.MonoTouch.VFS
{
    public partial class DefaultPreviewProvider : VFSFilePreviewProvider
    {
        private readonly DirectoryInfo previewDirectory;

        public DefaultPreviewProvider ()
        {
        }

        /// <summary>
        /// Previews are kept in the preview folder; the temporary folder is where they are made.
        /// </summary>
        public DefaultPreviewProvider (DirectoryInfo aPreviewDirectory, DirectoryInfo aTempDirectory)
        {
            previewDirectory = aPreviewDirectory;
        }

        /// <summary>
        /// The preview kept for the file, or null when none is kept.
        /// </summary>
        public virtual UIImage LoadPreviewImage (VFSFile aFile, RectangleF aRectangle, VFSFileView aRequestingView)
        {
            return (previewDirectory == null) ? null : UIImage.FromFile (CreatePreviewFileName (aFile).FullName);
        }

        /// <summary>
        /// Where the file's preview is kept: a PNG named after the file's path.
        /// </summary>
        protected FileInfo CreatePreviewFileName (VFSFile aFile)
        {
            string vName = aFile.Path.Replace (Path.DirectorySeparatorChar, '_').Replace (':', '_') + ".png";
            return new FileInfo (Path.Combine (previewDirectory.FullName, vName));
        }

        /// <summary>
        /// Has no cached previews, so there is nothing to drop when a file changes.
        /// </summary>
        public virtual void InvalidatePreviewImage (VFSFile aFile)
        {
            // Do nothing...
        }

        public virtual void CancelCreatingPreviews ()
        {
            // Do nothing...
        }
    }
}
