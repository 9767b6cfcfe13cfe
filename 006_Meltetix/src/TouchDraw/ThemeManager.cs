/*
 * Hands out the app's theme images: two are static and four sit on the shared Standard instance,
 * and Blank makes each one from an empty byte array.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The images of the app's look, each a blank image.
	/// </summary>
	public class ThemeManager
	{
		/// <summary>
		/// The instance images are built when this single instance is built, so every caller of
		/// Standard gets the same image objects.
		/// </summary>
		private static readonly ThemeManager standard = new ThemeManager ();

		public static ThemeManager Standard {
			get { return standard; }
		}

		public static UIImage BrowserBottomToolbarBackground { get; } = Blank ();

		public static UIImage BrowserCollapseExpandLeftRight { get; } = Blank ();

		public UIImage ButtonBrowserPlus { get; } = Blank ();

		public UIImage ButtonBrowserEmail { get; } = Blank ();

		public UIImage ButtonBrowserEmailNse { get; } = Blank ();

		public UIImage ButtonBrowserGear { get; } = Blank ();

		private static UIImage Blank ()
		{
			return UIImage.LoadFromData (NSData.FromArray (new byte [0]));
		}
	}
}
