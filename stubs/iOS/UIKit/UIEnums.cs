// Stand-in for the MonoTouch.UIKit enumerations the app names (values as UIKit numbers them).
using System;

namespace MonoTouch.UIKit
{
	public enum UITableViewStyle { Plain, Grouped }

	[Flags]
	public enum UIPopoverArrowDirection { Up = 1, Down = 2, Left = 4, Right = 8, Any = 15 }

	[Flags]
	public enum UIViewAutoresizing
	{
		None = 0, FlexibleLeftMargin = 1, FlexibleWidth = 2, FlexibleRightMargin = 4,
		FlexibleTopMargin = 8, FlexibleHeight = 16, FlexibleBottomMargin = 32, All = 63
	}

	[Flags]
	public enum UIControlState { Normal = 0, Highlighted = 1, Disabled = 2, Selected = 4 }

	[Flags]
	public enum UIControlEvent { TouchUpInside = 1 << 6, ValueChanged = 1 << 12, EditingChanged = 1 << 17, EditingDidEnd = 1 << 18 }

	public enum UIControlContentHorizontalAlignment { Center, Left, Right, Fill }

	public enum UIControlContentVerticalAlignment { Center, Top, Bottom, Fill }

	public enum UIInterfaceOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeRight = 3, LandscapeLeft = 4 }

	/// <summary>
	/// UIKit also has FaceUp and FaceDown, numbered 5 and 6, which this stub leaves out.
	/// </summary>
	public enum UIDeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public enum UIBarButtonItemStyle { Plain, Bordered, Done }

	public enum UIBarButtonSystemItem { Done = 0, Cancel = 1, Edit = 2 }

	public enum UIButtonType { Custom, RoundedRect }

	public enum UITextBorderStyle { None, Line, Bezel, RoundedRect }

	public enum UIReturnKeyType { Default = 0, Done = 9 }

	public enum UIKeyboardType { Default }

	public enum UIKeyboardAppearance { Default, Alert }

	public enum UITextAutocorrectionType { Default, No, Yes }

	public enum UITableViewCellStyle { Default, Value1, Value2, Subtitle }

	public enum UITableViewCellAccessory { None, DisclosureIndicator, DetailDisclosureButton, Checkmark }

	public enum UITableViewCellEditingStyle { None, Delete, Insert }

	public enum UITableViewCellSelectionStyle { None, Blue, Gray }

	public enum UITableViewRowAnimation { Fade, Right, Left, Top, Bottom, None, Middle }

	public enum UITableViewScrollPosition { None, Top, Middle, Bottom }

	/// <summary>
	/// UIKit defines many more options; only the default curve, zero, exists here.
	/// </summary>
	[Flags]
	public enum UIViewAnimationOptions { CurveEaseInOut = 0 }
}
