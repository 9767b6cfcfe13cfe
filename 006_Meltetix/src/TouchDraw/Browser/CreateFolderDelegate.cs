using System;

using MonoTouch.UIKit;

using Meltetix.TouchDraw.Resources;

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
				// The text field is found by its fixed position in the alert's view tree, matching
				// where HandleNewFolder adds it.
				UITextField lTextField= alertView.Subviews[0].Subviews[1] as UITextField;
				await (controller.MasterViewController.CurrentDirectory as GalviZo.VirtualDirectory).CreateDirectoryAsync(lTextField.Text);
				controller.CancelCreateDirectory ();
			}
		}

		public override void Canceled (UIAlertView alertView)
		{
			controller.CancelCreateDirectory ();
		}
	}
}
