using System;
using GalviZo;
using System.Diagnostics;
using MonoTouch.UIKit;
using System.Threading.Tasks;
using Meltetix.MonoTouch.Threading;

namespace Meltetix.MonoTouch.VFS
{
	public partial class VFSBrowserViewController : Meltetix.MonoTouch.Views.MTBasicViewController
	{
		private VFSBrowserView browserView;
		private VFSDirectory directory;

		public VFSBrowserViewController ()
		{
		}
		
		// We need to override this so we can undo the edit menu, 
		// otherwise the views won't be in a proper state.
		public override void DidAnimateFirstHalfOfRotation (UIInterfaceOrientation toInterfaceOrientation)
		{
			base.DidAnimateFirstHalfOfRotation (toInterfaceOrientation);

			// Leaves edit mode during rotation so the tiles are not left in delete state while the
			// grid is rebuilt for the new size.
			EditButtonDone ();
		}

		public VFSDirectory Directory {
			get { return directory; }
		}

		/// <summary>
		/// The grid the controller shows its folder in.
		/// </summary>
		public VFSBrowserView BrowserView {
			get { return browserView; }
			protected set { browserView = value; }
		}

		/// <summary>
		/// The tile of the file, or null when it has none.
		/// </summary>
		public UIView ViewWithFile (VFSFile aFile)
		{
			return browserView.ViewWithFile (aFile);
		}
		
		public async Task SetDirectory (VFSDirectory value)
		{
			// We must pop up thread since navigation controller has not updated the view.
			// Otherwise we are in limbo.
			await MainThread.Start (() => {
			    // Remove the erroneous "Home" button the navigation controller gives us
                NavigationItem.LeftBarButtonItems = null;
			});

            directory = value;
            
            // The grid size is set before the directory is loaded so the new tiles are laid out as
            // 3x5.
            browserView.SetSize (3, 5);
		    await browserView.SetDirectory (directory);
		  
		    await MainThread.Start (() => {
                SetEditButton (true);
                LeftBarButtonItem = null;
                Debug.WriteLine ("Resizing for " + directory);
                // Setting the frame makes the browser fill the controller's view; it reflows only
                // when the size actually changes.
                browserView.Frame = View.Bounds;
            });
		}
	}
}
