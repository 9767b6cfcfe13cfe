/*
 * Shared hint keys and values for menu entries, plus a colour for value actions. Keys are the
 * class's full name plus a suffix; values are plain strings, matched against what an entry's hints
 * return.
 */
namespace Meltetix.MonoTouch.Menus {
	using global::MonoTouch.UIKit;

	public static class MTMenuHints {
		/// <summary>
		/// Muted blue with full opacity.
		/// </summary>
		public static readonly UIColor VALUE_ACTION_COLOR = UIColor.FromRGBA(0.38f, 0.52f, 0.68f, 1.0f);

		public static readonly string EDIT_GROUP = typeof(MTMenuHints).FullName + ".EDIT_GROUP";
		public static readonly string ACTION_IN_BACKGROUND = typeof(MTMenuHints).FullName + ".ACTION_IN_BACKGROUND";

		/// <summary>
		/// Compared as strings with GetHint results, so a hint must be stored as "true" to match.
		/// </summary>
		public static readonly string TRUE = "true";
		public static readonly string FALSE = "false";
		public static readonly string TEXTLABEL_ALIGNMENT = typeof(MTMenuHints).FullName + ".TEXTLABEL_ALIGNMENT";

		/// <summary>
		/// Values for the text label alignment hint.
		/// </summary>
		public static readonly string LEFT = "left";
		public static readonly string RIGHT = "right";
		public static readonly string CENTER = "center";

		public static readonly string TEXTLABEL_FONT = typeof(MTMenuHints).FullName + ".TEXTLABEL_FONT";
		public static readonly string TEXTLABEL_FONT_COLOR = typeof(MTMenuHints).FullName + ".TEXTLABEL_FONT_COLOR";
		public static readonly string EDITOR_FONT = typeof(MTMenuHints).FullName + ".EDITOR_FONT";
		public static readonly string BACKGROUND_COLOR = typeof(MTMenuHints).FullName + ".BACKGROUND_COLOR";
		public static readonly string STYLE = typeof(MTMenuHints).FullName + ".STYLE";

		public static readonly string TITLEBAR_BUTTON_TYPE = typeof(MTMenuHints).FullName + ".TITLEBAR_BUTTON_TYPE";

		/// <summary>
		/// Read when a menu controller is built from a group: "true" makes it close after an
		/// action.
		/// </summary>
		public static readonly string CLOSE_ON_ACTION = typeof(MTMenuHints).FullName + ".CLOSE_ON_ACTION";
	}
}
