/*
 * Plain toolbar button with a fixed id and default flag, built from either a UIKit image or a
 * toolbar button image.
 */
namespace Meltetix.TouchDraw.Editor.Views {
	using global::MonoTouch.UIKit;
	using Meltetix.TouchDraw.Editor.Toolbar;

	public class MTToolbarButton : AbstractToolbarButton {
		private readonly string id;
		private readonly bool isDefault;

		/// <summary>
		/// The shorter constructors mark the button as not default.
		/// </summary>
		public MTToolbarButton(string aId, UIImage aImage) : this(aId, aImage, false) {}

		public MTToolbarButton(string aId, ToolbarButtonImage aImage) : this(aId, aImage, false) {}

		public MTToolbarButton(string aId, ToolbarButtonImage aImage, bool aDefault) : base(aImage) {
			id = aId;
			isDefault = aDefault;
		}

		public MTToolbarButton(string aId, UIImage aImage, bool aDefault) : base(aImage) {
			id = aId;
			isDefault = aDefault;
		}

		public override bool IsDefault {
			get { return isDefault; }
		}

		public override string ButtonId {
			get { return id; }
		}
	}
}
