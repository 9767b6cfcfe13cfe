using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.MonoTouch;
using Meltetix.MonoTouch.VFS;
using GalviZo;
using Meltetix.TouchDraw.Actions;
using Meltetix.TouchDraw.Registration;
using Meltetix.Common;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	public class TDFilePreviewProvider : DefaultPreviewProvider
	{
		/// <summary>
		/// The provider of the drawings' previews, kept in the app's preview folder.
		/// </summary>
		public static readonly TDFilePreviewProvider INSTANCE = new TDFilePreviewProvider ();

        private readonly List<VFSFileView> viewsBeingLoaded;
		private readonly Queue<VFSFileView> viewsToLoad = new Queue<VFSFileView> ();
		public bool cancelling;

		private static float screenScale;
		
		public TDFilePreviewProvider () : base(TDApp.Singleton.PreviewDirectory, TDApp.Singleton.TempDirectory) 
		{
			viewsBeingLoaded = new List<VFSFileView> ();
			cancelling = false;

			// Computed once for all instances and capped at 2, so images are never rendered above
			// 2x.
			if (screenScale == 0)
				screenScale = Math.Min (UIScreen.MainScreen.Scale, 2);
		}

		public override void InvalidatePreviewImage (VFSFile aFile)
		{
			base.InvalidatePreviewImage (aFile);
			
			// If the file is open, clear its cache...
			if (DocumentCache.Manager != null) {
				// The key is the sum of two absolute hash values turned into a string; it must
				// match how DocumentCache builds its keys.
				string vId = Math.Abs (aFile.DirectoryName.GetHashCode ()) + Math.Abs (aFile.LocalName.GetHashCode ()) + "";
				foreach (DocumentHandle vHandle in DocumentCache.AllCachedDocuments) {
					if (vId.Equals (vHandle.Key)) {
						// Marking the open copy for saving makes its stored data be written back
						// later.
						vHandle.ShouldSave = true;
						break;
					}
				}
			}
		}
        
		/// <summary>
		/// The preview kept for the file; when there is none, or the file changed after it was
		/// made, a new one is made in the background and then shown on the requesting tile.
		/// </summary>
		public override UIImage LoadPreviewImage (VFSFile aFile, RectangleF aRectangle, VFSFileView aRequestingView)
		{
			UIImage vImage = base.LoadPreviewImage (aFile, aRectangle, aRequestingView);
			FileInfo vPreviewFile = CreatePreviewFileName (aFile);
			// An empty file (a drawing still being written) has nothing to show yet.
			if (aRequestingView != null && aFile.IsFile && aFile.Length > 0 && (!vPreviewFile.Exists || vPreviewFile.LastWriteTimeUtc <= DateUtils.GetLatestTimestamp (aFile))) {
				lock (viewsBeingLoaded) {
					if (viewsBeingLoaded.Contains (aRequestingView))
						return vImage;
					viewsBeingLoaded.Add (aRequestingView);
					viewsToLoad.Enqueue (aRequestingView);
				}
				new Thread (LoadPreviewInThread) { IsBackground = true }.Start ();
			}
			return vImage;
		}

        private void LoadPreviewInThread ()
		{
			if (cancelling)
				return;

			VFSFileView vView;
			lock (viewsBeingLoaded) {
				if (viewsToLoad.Count == 0)
					return;
				vView = viewsToLoad.Dequeue ();
			}
			try {
				VFSFile vFile = vView.File;
				CreatePreviewForFile (vFile).Wait ();
				vView.InvokeOnMainThread (() => {
					RemoveCachedObject (vView);
					UIImage vImage = base.LoadPreviewImage (vFile, vView.Bounds, vView);
					if (vImage != null)
						vView.Image = vImage;
				});
			} catch (Exception) {
				// A drawing that cannot be read keeps the tile without a preview.
			} finally {
				lock (viewsBeingLoaded)
					viewsBeingLoaded.Remove (vView);
			}
		}

		public override void CancelCreatingPreviews ()
		{
			this.cancelling = true;
			
			// Blocks the calling thread until every loading view has finished; this is a busy wait
			// in steps of 100 ms.
			while (viewsBeingLoaded.Count > 0) {
				Thread.Sleep (100);
			}
			
			this.cancelling = false;
		}

		private async Task CreatePreviewForFile (VFSFile aFile)
		{
			Figure vFigure = await TDApp.Singleton.GetFigureAsync (aFile);
			if (vFigure == null)
				return;
			
			// Load the preview image and check some stuff before continuing
			UIImage vImage = ImageUtilities.LoadImage (vFigure, 0, 10, screenScale);
			if (vImage == null)
				return;
			
			FileInfo vPreviewFile = CreatePreviewFileName (aFile);
			
			// Check that the preview is valid
			DateTime vLastChanged = DateUtils.GetLatestTimestamp (aFile);
			
			DateTime vImageChanged;
			
			if (vPreviewFile.Exists) {
				vImageChanged = vPreviewFile.LastWriteTimeUtc;

				// A preview newer than the file is kept as it is.
				if ((vImageChanged > vLastChanged))
					return;
			}
			
			// Save a preview of the drawing
			String vPreviewPath = Path.Combine (TDConstants.PreviewDirectoryPath, vPreviewFile.Name);
			FileUtil.SaveImageFile (vPreviewPath, vImage);
		}
		
		static TDFilePreviewProvider ()
		{
		}
	}
}
