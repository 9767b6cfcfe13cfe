using System.IO;

using MonoTouch.Foundation;
using MonoTouch.UIKit;

using IxdeRia;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// Image picker delegate that puts the chosen photo into the drawing view and dismisses the
	/// given popover.
	/// </summary>
	public class ImagePickerDelegate : UIImagePickerControllerDelegate
	{
		private readonly DrawingView drawingView;

		private readonly UIPopoverController popover;

		public ImagePickerDelegate(UIPopoverController aController, DrawingView aDrawingView)
		{
			popover = aController;
			drawingView = aDrawingView;
		}

		/// <summary>
		/// Called by the picker with the chosen image and any editing info. The image is added at
		/// its size, in the middle of the part of the drawing in view, as one undoable change, and
		/// is selected.
		/// </summary>
		public override void FinishedPickingImage(UIImagePickerController picker, UIImage aImage, NSDictionary editingInfo)
		{
			MemoryStream vData = new MemoryStream();
			aImage.AsPNG().AsStream().CopyTo(vData);
			ImageFigure vFigure = new ImageFigure(EWImage.Create(vData.ToArray()), drawingView);
			EWRectangle vView = ((StandardDrawingViewDelegate) drawingView).ViewBounds;
			vFigure.Center = new EWImmutablePoint(vView.x + vView.width / 2, vView.y + vView.height / 2);
			UndoAwareSelectionAction.InOneStep(drawingView, () => drawingView.Drawing.AddFigure(vFigure));
			drawingView.ClearSelection();
			drawingView.AddSelection(vFigure);
			if (popover != null)
			{
				popover.Dismiss(true);
			}
			else
			{
				picker.DismissViewController(true, null);
			}
		}
	}
}
