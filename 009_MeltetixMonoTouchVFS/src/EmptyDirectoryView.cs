using System.Drawing;
using MonoTouch.UIKit;

namespace Meltetix.MonoTouch.VFS
{
	/// <summary>
	/// Shown in place of a folder's grid while the folder has nothing to show: a title over a
	/// description, inset by the margin.
	/// </summary>
	public class EmptyDirectoryView : UIView
	{
		private readonly UILabel titleLabel;
		private readonly UILabel descriptionLabel;

		public EmptyDirectoryView (RectangleF aFrame, int aMargin) : base (aFrame)
		{
			float vWidth = aFrame.Width - 2 * aMargin;
			titleLabel = new UILabel (new RectangleF (aMargin, aMargin, vWidth, 30));
			descriptionLabel = new UILabel (new RectangleF (aMargin, aMargin + 30, vWidth, 30));
			AddSubview (titleLabel);
			AddSubview (descriptionLabel);
		}

		/// <summary>
		/// The grid column the view stands in.
		/// </summary>
		public int FlexColumn { get; set; }

		public UILabel TitleLabel {
			get { return titleLabel; }
		}

		public UILabel DescriptionLabel {
			get { return descriptionLabel; }
		}
	}
}
