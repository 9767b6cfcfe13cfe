using MonoTouch.Foundation;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The user's preferences, read from the user's defaults; each is off unless set.
	/// </summary>
	public class Preferences
	{
		public static readonly GeneralPreferences General = new GeneralPreferences ();
		public static readonly BrowserPreferences Browser = new BrowserPreferences ();

		public class GeneralPreferences
		{
			/// <summary>
			/// The browser scrolls through its pages without stops.
			/// </summary>
			public bool ContinuousPaging {
				get { return Flag ("ContinuousPaging"); }
			}
		}

		public class BrowserPreferences
		{
			/// <summary>
			/// The browser shows two large tiles a row.
			/// </summary>
			public bool UseLargeIcons {
				get { return Flag ("UseLargeIcons"); }
			}
		}

		private static bool Flag (string aKey)
		{
			bool vValue;
			return bool.TryParse (NSUserDefaults.StandardUserDefaults.StringForKey (aKey), out vValue) && vValue;
		}
	}
}
