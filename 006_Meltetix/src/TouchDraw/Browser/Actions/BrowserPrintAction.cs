/*
 * Prints a drawing from the browser's menu. BrowserPrintEntry is enabled for a selected file and,
 * when chosen, builds a bare page, loads the file's figure, renders it to a PDF document and hands
 * that to UIKit's shared print controller. ToolsPrintDelegate then shows a button-less alert while
 * the job runs, dismisses it when the job ends, and pops the page off its navigation stack when
 * the printer options close.
 */
using GalviZo;
using IxdeRia.Core;
using IxdeRia.PDF;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Menus;
using Meltetix.Actions;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser.Actions
{
	public class BrowserPrintEntry : MTCustomViewEntry
	{
		private readonly DrawingsViewController controller;
		/// <summary>
		/// Held in fields so the entry keeps these print objects referenced after Print returns,
		/// while the print UI still uses them.
		/// </summary>
		private UIPrintInteractionController printController;
		private ToolsPrintDelegate printDelegate;
		private UIPrintInfo printInfo;

		public BrowserPrintEntry(DrawingsViewController aController)
			: base("print", "Print")
		{
			controller = aController;
		}

		/// <summary>
		/// Enabled while a drawing, not a folder, is selected in the browser.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return controller.TreeSelectedNode != null && !(controller.TreeSelectedNode is VFSDirectory);
			}
		}

		/// <summary>
		/// The print page: once it is on screen, the selected drawing is printed from it as a PDF
		/// document, and the printer options close it when they go.
		/// </summary>
		public override UIViewController GetViewController(MTMenuViewController aParent, object aContext)
		{
			var vPage = new UIViewController { Title = Name };
			// Captured now, so a change of selection while the drawing loads does not change what
			// is printed.
			VFSFile vFile = controller.TreeSelectedNode;
			vPage.InvokeOnMainThread(() => Print(vFile, vPage));
			return vPage;
		}

		private async void Print(VFSFile aFile, UIViewController aPage)
		{
			Figure vDrawing = await TDApp.Singleton.GetFigureAsync(aFile);
			// A file that yields no figure stops here with a failure notice on the page, and
			// nothing reaches the printer.
			if (vDrawing == null)
			{
				HUD.FailureHUDForView(aPage.View, "Error opening drawing", 0.5);
				return;
			}
			var vRenderer = new PdfRenderer();
			// The renderer visits the figure and builds the PDF document that becomes the printing
			// item.
			vDrawing.Accept(vRenderer);

			printInfo = UIPrintInfo.PrintInfo;
			printInfo.OutputType = UIPrintInfoOutputType.General;
			printInfo.JobName = aFile.NameWithoutExtension;
			printDelegate = new ToolsPrintDelegate(aPage);
			// The controller is shared app-wide, so each print replaces its info, delegate and
			// item.
			printController = UIPrintInteractionController.SharedPrintController;
			printController.PrintInfo = printInfo;
			printController.Delegate = printDelegate;
			printController.PrintingItem = vRenderer.Document;
			printController.Present(true, PrintCompleted);
		}

		public void PrintCompleted(UIPrintInteractionController aController, bool aCompleted, NSError aError)
		{
			// Only errors are reported; a cancelled job, with no error, ends silently.
			if (aError != null)
				new UIAlertView("Print", aError.ToString(), null, "OK", null).Show();
		}
	}

	public class ToolsPrintDelegate : UIPrintInteractionControllerDelegate
	{
		private readonly UIViewController parentController;
		private UIAlertView alertView;

		public ToolsPrintDelegate(UIViewController aParentController)
		{
			parentController = aParentController;
		}

		/// <summary>
		/// Tells the user the job is printing until it is done.
		/// </summary>
		public override void WillStartJob(UIPrintInteractionController printInteractionController)
		{
			// No buttons are given, so the alert stays up until DidFinishJob dismisses it.
			alertView = new UIAlertView("Print", "Printing " + printInteractionController.PrintInfo.JobName, null, null);
			alertView.Show();
		}

		public override void DidFinishJob(UIPrintInteractionController printInteractionController)
		{
			if (alertView != null)
				alertView.DismissWithClickedButtonIndex(0, true);
		}

		public override void WillDismissPrinterOptions(UIPrintInteractionController printInteractionController)
		{
			// Does nothing when the page is not inside a navigation controller.
			if (parentController.NavigationController != null)
				parentController.NavigationController.PopViewControllerAnimated(true);
		}
	}
}
