/*
 * The text view's Ended event is the one place the edit is applied, and it fires whenever the text
 * view gives up focus. Done gives up focus before closing. Cancel sets the cancelled flag first,
 * so the focus loss in ViewWillDisappear then changes nothing. ViewWillAppear clears that flag and
 * loads the text of the first selected figure.
 */
using System;
using System.Drawing;
using System.Linq;

using MonoTouch.UIKit;

using IxdeRia.Core;
using Meltetix.MonoTouch.Views;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// Edits the text of the first selected figure that shows text. Ending the edit (Done, or the
	/// editor going away) sets the text typed, as one undoable change; Cancel keeps the text.
	/// </summary>
	public class TextEditorViewController : MTBasicViewController, PopoverAware
	{
		private readonly DrawingView drawingView;
		private UITextView textView;
		private UIPopoverController popover;
		private Textual textual;
		private bool cancelled;

		public TextEditorViewController(DrawingView aDrawingView)
		{
			drawingView = aDrawingView;
			Title = "Text";
		}

		public UIPopoverController PopoverController
		{
			set { popover = value; }
		}

		public override void LoadView()
		{
			textView = new UITextView(new RectangleF(0, 0, 320, 240));
			textView.Ended += HandleEnded;
			View = textView;
			NavigationItem.LeftBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Cancel, (aSender, aArgs) => {
				cancelled = true;
				Close();
			});
			NavigationItem.RightBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Done, (aSender, aArgs) => {
				textView.ResignFirstResponder();
				Close();
			});
			PreferredContentSize = textView.Frame.Size;
		}

		public override void ViewWillAppear(bool animated)
		{
			cancelled = false;
			textual = drawingView.SelectedFigures.OfType<Textual>().FirstOrDefault();
			// Both a missing figure and null text show as empty.
			textView.Text = textual == null ? "" : textual.TextContent ?? "";
			textView.BecomeFirstResponder();
		}

		public override void ViewWillDisappear(bool animated)
		{
			textView.ResignFirstResponder();
		}

		private void HandleEnded(object aSender, EventArgs aArgs)
		{
			// Null text counts as empty here too, so opening and closing without typing sets
			// nothing.
			if (!cancelled && textual != null && textView.Text != (textual.TextContent ?? ""))
			{
				textual.SetText(textView.Text);
				// Redraws the foreground so the new text shows.
				drawingView.InvalidateForeground();
			}
		}

		private void Close()
		{
			// Dismisses the popover when there is one. Otherwise it dismisses the navigation
			// controller if that was presented, and failing that, this controller itself.
			if (popover != null)
			{
				popover.Dismiss(true);
			}
			else if (NavigationController != null && NavigationController.PresentingViewController != null)
			{
				NavigationController.DismissViewController(true, null);
			}
			else
			{
				DismissViewController(true, null);
			}
		}
	}
}
