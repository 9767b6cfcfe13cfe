/*
 * Forwards split view notifications to the DrawingsViewController it was built with. Hide goes to
 * SplitViewWillHide2 with the bar button item, show goes to SplitViewWillShow2, and present goes
 * to SplitViewWillPresent2 with the popover controller. The split view and the view controller
 * arguments are dropped.
 */
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	public class DrawingViewControllerDelegate : UISplitViewControllerDelegate
	{
		private DrawingsViewController controller;
		public DrawingViewControllerDelegate(DrawingsViewController aController) : base(){
			controller=aController;
		}


		public override void WillHideViewController(UISplitViewController svc, UIViewController
		aViewController, UIBarButtonItem barButtonItem,UIPopoverController pc)			{
			controller.SplitViewWillHide2(barButtonItem);
		}

		public override void WillShowViewController (UISplitViewController svc, UIViewController 
			aViewController, UIBarButtonItem button)			{
			controller.SplitViewWillShow2();
		}

		public override void WillPresentViewController (UISplitViewController svc, UIPopoverController 
			pc, UIViewController aViewController)			{
			controller.SplitViewWillPresent2(pc);
		}
	}
}
