/*
 * Exposes app settings as static properties, stored as strings in the standard user defaults under
 * their own names. Some are write-only, and two are fixed to true.
 */
using System;
using System.Globalization;
using Meltetix.TouchDraw.Registration;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw
{
	public static partial class TDSettings
	{
		public static bool StartupInThread { get { return true; } }
		public static bool PushpinsEnabled { get { return true; } }
		
		public static bool PreviewsShouldBeRegenerated { set { Set<bool> ("PreviewsShouldBeRegenerated", value); } }
		
		public static bool InitialDocumentsUsingFoldersInstalled { set { Set<bool> ("InitialDocumentsUsingFoldersInstalled", value); } }
		/// <summary>
		/// Read at startup to skip the document install; it reads false until it is first set.
		/// </summary>
		public static bool InitialDocumentsInstalled { get { return Get<bool> ("InitialDocumentsInstalled"); } set { Set<bool> ("InitialDocumentsInstalled", value); } }
		public static bool BusinessDocumentsInstalled { set { Set<bool> ("BusinessDocumentsInstalled", value); } }
		public static bool InitialLibrariesInstalled { get { return Get<bool> ("InitialLibrariesInstalled"); } set { Set<bool> ("InitialLibrariesInstalled", value); } }
		
		public static string LastVersionLaunched { get { return Get<string> ("LastVersionLaunched"); } set { Set<string> ("LastVersionLaunched", value); } }
		
		public static int CustomWidth { set { Set<int> ("CustomWidth", value); } }
		public static int CustomHeight { set { Set<int> ("CustomHeight", value); } }

		public static string FileBeingEditedAtShutdown { set { Set<string> ("FileBeingEditedAtShutdown", value); } }

		/// <summary>
		/// Keeps the value in the user's defaults as text; the defaults are written out at shutdown.
		/// </summary>
		private static void Set<T> (string aKey, T aValue)
		{
			// The value is converted with the invariant culture, so true is stored as "True" and
			// 1024 as "1024" whatever the device's locale.
			NSUserDefaults.StandardUserDefaults.SetString (Convert.ToString (aValue, CultureInfo.InvariantCulture), aKey);
		}

		/// <summary>
		/// The value kept under the key, or the type's default when none is kept.
		/// </summary>
		private static T Get<T> (string aKey)
		{
			string vText = NSUserDefaults.StandardUserDefaults.StringForKey (aKey);
			// The text is parsed back with the same culture, so "True" gives true. Text that does
			// not convert to T makes ChangeType throw.
			return (vText == null) ? default (T) : (T) Convert.ChangeType (vText, typeof (T), CultureInfo.InvariantCulture);
		}
	}
}
