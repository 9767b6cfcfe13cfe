using MonoTouch.Foundation;
using MonoTouch.UIKit;

using IxdeRia;
using IxdeRia.Core;
using Meltetix.TouchDraw.Figures;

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
		}

		/// <summary>
		/// Called by the picker with the chosen image and any editing info.
		/// </summary>
		public override void FinishedPickingImage(UIImagePickerController picker, UIImage aImage, NSDictionary editingInfo)
		{
		}
	}
}
