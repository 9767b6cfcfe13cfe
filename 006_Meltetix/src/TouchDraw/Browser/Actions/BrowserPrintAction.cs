using Meltetix.MonoTouch.Menus;
using Meltetix.Actions;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser.Actions
{
	public class BrowserPrintEntry : MTCustomViewEntry
	{
		private UIPrintInteractionController printController;
		private ToolsPrintDelegate printDelegate;
		private UIPrintInfo printInfo;

		/// <summary>
		/// The entry always reports disabled, whatever the print state.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Signature matches the completion handler of UIPrintInteractionController.
		/// </summary>
		public void PrintCompleted(UIPrintInteractionController aController, bool aCompleted, NSError aError)
		{
		}
	}

	/// <summary>
	/// Tracks the life of a print job for the controller given to it.
	/// </summary>
	public class ToolsPrintDelegate : UIPrintInteractionControllerDelegate
	{
		private readonly UIViewController parentController;
		private UIAlertView alertView;

		public ToolsPrintDelegate(UIViewController aParentController)
		{
		}

		public override void WillStartJob(UIPrintInteractionController printInteractionController)
		{
		}

		public override void DidFinishJob(UIPrintInteractionController printInteractionController)
		{
		}

		public override void WillDismissPrinterOptions(UIPrintInteractionController printInteractionController)
		{
		}
	}
}
