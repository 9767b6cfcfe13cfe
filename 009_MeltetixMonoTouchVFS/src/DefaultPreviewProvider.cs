using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GalviZo;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.MonoTouch.VFS
{
    public partial class DefaultPreviewProvider : VFSFilePreviewProvider
    {
        private readonly DirectoryInfo previewDirectory;

        /// <summary>
        /// The image each tile shows, until the tile goes or the image is dropped.
        /// </summary>
        private readonly ConditionalWeakTable<UIView, UIImage> cache = new ConditionalWeakTable<UIView, UIImage> ();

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
            UIImage vImage;
            if (aRequestingView != null && cache.TryGetValue (aRequestingView, out vImage))
                return vImage;
            vImage = (previewDirectory == null) ? null : UIImage.FromFile (CreatePreviewFileName (aFile).FullName);
            if (aRequestingView != null && vImage != null)
                cache.AddOrUpdate (aRequestingView, vImage);
            return vImage;
        }

        /// <summary>
        /// The preview kept for the file, read again.
        /// </summary>
        public UIImage PreviewImage (VFSFile aFile)
        {
            return LoadPreviewImage (aFile, RectangleF.Empty, null);
        }

        public bool HasCachedObject (UIView aView)
        {
            UIImage vImage;
            return aView != null && cache.TryGetValue (aView, out vImage);
        }

        public void RemoveCachedObject (UIView aView)
        {
            if (aView != null)
                cache.Remove (aView);
        }

        /// <summary>
        /// Deletes the preview kept for the file.
        /// </summary>
        public void DeletePreviewImage (VFSFile aFile)
        {
            InvalidatePreviewImage (aFile);
            if (previewDirectory != null)
                CreatePreviewFileName (aFile).Delete ();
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
        /// The tiles of a file that changed drop the image they show.
        /// </summary>
        public virtual void InvalidatePreviewImage (VFSFile aFile)
        {
            foreach (UIView vView in cache.Select (vEntry => vEntry.Key).Where (vView => vView is VFSFileView && ((VFSFileView)vView).File == aFile).ToList ())
                cache.Remove (vView);
        }

        public virtual void CancelCreatingPreviews ()
        {
            // Do nothing...
        }
    }
}
