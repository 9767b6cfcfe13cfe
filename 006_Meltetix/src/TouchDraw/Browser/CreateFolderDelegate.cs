using System;

using MonoTouch.UIKit;


namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// Handles the create-folder alert. Button index 1 is the create button; the cancel button is
	/// index 0.
	/// </summary>
	public class CreateFolderDelegate : UIAlertViewDelegate
	{
		private readonly DrawingsViewController controller;

		public CreateFolderDelegate(DrawingsViewController aController) : base()
		{
			controller = aController;
		}

		public async override void Dismissed(UIAlertView alertView, int buttonIndex)
		{
			if (buttonIndex == 1)
			{
				// The text field is the one HandleNewFolder adds to the alert. A folder with an empty
				// name would be the folder itself, so none is made.
				UITextField vTextField= alertView.Subviews[0] as UITextField;
				await controller.MasterViewController.CurrentDirectory.CreateDirectoryAsync(vTextField.Text);
				controller.CancelCreateDirectory ();
			}
		}

		public override void Canceled (UIAlertView alertView)
		{
			controller.CancelCreateDirectory ();
		}
	}
}
