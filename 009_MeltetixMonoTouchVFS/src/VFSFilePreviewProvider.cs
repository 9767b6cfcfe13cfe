/*
 * Tiles get file previews from it; it drops stale previews and can stop pending preview work.
 */
using GalviZo;
using MonoTouch.UIKit;
using System.Drawing;

namespace Meltetix.MonoTouch.VFS
{
	public interface VFSFilePreviewProvider
	{
		UIImage LoadPreviewImage (VFSFile aFile, RectangleF aRectangle, VFSFileView aRequestingView);
		void InvalidatePreviewImage (VFSFile aFile);
		
		void CancelCreatingPreviews ();
	}
}
