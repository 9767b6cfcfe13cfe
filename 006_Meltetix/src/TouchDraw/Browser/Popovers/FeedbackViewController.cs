namespace Meltetix.TouchDraw.Browser.Popovers
{
	using Meltetix;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.App;
	using Meltetix.MonoTouch.Menus.MTActions;
	using Meltetix.MonoTouch.Views;

	using global::MonoTouch.Foundation;
	using global::MonoTouch.MessageUI;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// Menu screen for sending feedback by e-mail through the platform mail composer.
	/// </summary>
	public class FeedbackViewController : Meltetix.MonoTouch.Menus.MTMenuViewController
	{
		private MFMailComposeViewController mailComposer;

		/// <summary>
		/// Receives the mail composer's result, which can be sent, saved, cancelled or failed.
		/// </summary>
		private void HandleMailFinished(object sender, MFComposeResultEventArgs e)
		{
		}
	}
}
