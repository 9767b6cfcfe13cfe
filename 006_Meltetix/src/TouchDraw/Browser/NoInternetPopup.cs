using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// Tells the user that something could not be fetched over the network.
	/// </summary>
	public static class NoInternetPopup
	{
		public static void ShowDropboxFetchingFailed ()
		{
			new UIAlertView ("No Internet Connection", "The folder could not be fetched from Dropbox.", null, "OK").Show ();
		}
	}
}
