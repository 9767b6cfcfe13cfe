using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using IxdeRia.Control.Shapes;
using IxdeRia.Core;
using IxdeRia.MonoTouch;
using Meltetix.MonoTouch.VFS;
using GalviZo;
using Meltetix.TouchDraw.Actions;
using Meltetix.TouchDraw.Core.Services;
using Meltetix.TouchDraw.Registration;
using Meltetix.Common;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	public class TDFilePreviewProvider : DefaultPreviewProvider
	{
        private readonly List<VFSFileView> viewsBeingLoaded;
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
        
        private void LoadPreviewInThread ()
		{
			if (cancelling)
				return;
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

		private async void CreatePreviewForFile (VFSFile aFile)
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
