using System.Drawing;
using System.Threading.Tasks;
using GalviZo;
using Meltetix.MonoTouch.VFS;
using Meltetix.TouchDraw.Browser;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.CloudStorage
{
	/// <summary>
	/// The user's Dropbox in the drawings browser: its folders and drawings, read through the
	/// Dropbox client.
	/// </summary>
	public class DropboxWebViewController : VFSBrowserViewController
	{
		private static DropboxWebViewController instance;

		public DropboxWebViewController()
		{
			instance = this;
		}

		/// <summary>
		/// The Dropbox view made last; a new one before any was made.
		/// </summary>
		public static DropboxWebViewController Instance {
			get { return instance ?? new DropboxWebViewController(); }
		}

		/// <summary>
		/// True when the user has signed in to Dropbox and it answers.
		/// </summary>
		public static async Task<bool> IsDropboxPresentAsync()
		{
			return DropboxStorage.Instance.Root != null && await DropboxStorage.Instance.Root.ReloadAsync();
		}

		/// <summary>
		/// True while the Dropbox view is on screen: it keeps the screen until it is closed.
		/// </summary>
		public bool HandleFileOpen()
		{
			return IsViewLoaded && View.Window != null;
		}

		/// <summary>
		/// The grid of the Dropbox's folder under a toolbar whose button closes the view; a
		/// drawing tapped twice in it opens in the browser's editor.
		/// </summary>
		public override void LoadView()
		{
			View = new UIView(UIScreen.MainScreen.Bounds);
			BrowserView = new VFSBrowserView(new RectangleF(0, BrowserToolbar.DefaultHeight, View.Bounds.Width, View.Bounds.Height - BrowserToolbar.DefaultHeight), null, null, null);
			BrowserView.FileLoadListeners += ((DrawingsViewController)Meltetix.MonoTouch.AppContext.Instance.RootController).HandleFileLoadRequest;
			View.AddSubview(BrowserView);
			View.AddSubview(new UIToolbar(new RectangleF(0, 0, View.Bounds.Width, BrowserToolbar.DefaultHeight)) {
				Items = new[] { new UIBarButtonItem("Close", UIBarButtonItemStyle.Bordered, (aSender, aArgs) => DismissViewController(true, null)) }
			});
		}

		public override async void ViewDidLoad()
		{
			base.ViewDidLoad();
			await SetDirectory(DropboxStorage.Instance.Root);
		}
	}
}
