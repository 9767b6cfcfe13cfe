/*
 * Puts a Feedback menu with one entry in a menu view controller. The entry opens a mail composer
 * whose subject is the product's name followed by " Feedback". When the device can't send mail, an
 * alert shows instead. The composer is kept in a field so that its Finished handler can dismiss it
 * and report a failed send.
 */
namespace Meltetix.TouchDraw.Browser.Popovers
{
	using Meltetix;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.App;
	using Meltetix.MonoTouch.Views;
	using Meltetix.TouchDraw.Registration;

	using global::MonoTouch.Foundation;
	using global::MonoTouch.MessageUI;
	using global::MonoTouch.UIKit;

	public class FeedbackViewController : Meltetix.MonoTouch.Menus.MTMenuViewController
	{
		private MFMailComposeViewController mailComposer;

		public FeedbackViewController()
			: this(new StandardMenuGroup("feedback", "Feedback"))
		{
		}

		private FeedbackViewController(StandardMenuGroup aGroup)
			: base(aGroup, null)
		{
			aGroup.AddEntry(new StandardMenuEntry("mail", "Send Feedback by Mail", () => {
				ComposeMail();
				return true;
			}));
		}

		/// <summary>
		/// A mail about the app for the user to write and send; without a mail account the user is
		/// told to set one up.
		/// </summary>
		private void ComposeMail()
		{
			if (!MFMailComposeViewController.CanSendMail)
			{
				new UIAlertView(Strings.EmailSettings, Strings.ConnectPhone, null, Strings.OK, null).Show();
				return;
			}
			// A new composer is made on each press, and the field holds the latest one, so the
			// handler dismisses the composer on screen.
			mailComposer = new MFMailComposeViewController();
			mailComposer.SetSubject(Product.TD.GetString() + " Feedback");
			mailComposer.Finished += HandleMailFinished;
			PresentViewController(mailComposer, true, null);
		}

		private void HandleMailFinished(object sender, MFComposeResultEventArgs e)
		{
			if (e.Result == MFMailComposeResult.Failed)
				new UIAlertView(Strings.FailedResult, Strings.EmailFailed, null, Strings.OK, null).Show();
			// The composer is dismissed for every result; only a failure shows an alert first.
			mailComposer.DismissViewController(true, null);
		}
	}
}
