using GalviZo;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.MonoTouch.VFS
{
    public partial class DefaultPreviewProvider : VFSFilePreviewProvider
    {
        public DefaultPreviewProvider ()
        {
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
