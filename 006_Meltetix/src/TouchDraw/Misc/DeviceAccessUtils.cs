using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Misc
{
	public static class DeviceAccessUtils
	{
		/// <summary>
		/// The tiles a row of the drawings grid holds on this device: 99 points each across the
		/// screen's width.
		/// </summary>
		public static int PreferredCellCount ()
		{
			return (int)(UIScreen.MainScreen.Bounds.Width / 99);
		}
	}
}
