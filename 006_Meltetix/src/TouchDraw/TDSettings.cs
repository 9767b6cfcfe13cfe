using Meltetix.TouchDraw.Registration;

namespace Meltetix.TouchDraw
{
	public static partial class TDSettings
	{
		/// <summary>
		/// Fixed values, not user settings; only the setters below are persisted.
		/// </summary>
		public static bool StartupInThread { get { return true; } }
		public static bool PushpinsEnabled { get { return true; } }
		
		/// <summary>
		/// Each setter stores its value under a key equal to the property name; renaming a key
		/// loses saved values.
		/// </summary>
		public static bool PreviewsShouldBeRegenerated { set { Set<bool> ("PreviewsShouldBeRegenerated", value); } }
		
		public static bool InitialDocumentsUsingFoldersInstalled { set { Set<bool> ("InitialDocumentsUsingFoldersInstalled", value); } }
		public static bool InitialDocumentsInstalled { set { Set<bool> ("InitialDocumentsInstalled", value); } }
		public static bool BusinessDocumentsInstalled { set { Set<bool> ("BusinessDocumentsInstalled", value); } }
		public static bool InitialLibrariesInstalled { set { Set<bool> ("InitialLibrariesInstalled", value); } }
		
		public static string LastVersionLaunched { set { Set<string> ("LastVersionLaunched", value); } }
		
		/// <summary>
		/// Custom paper size in the unit system chosen by the user.
		/// </summary>
		public static int CustomWidth { set { Set<int> ("CustomWidth", value); } }
		public static int CustomHeight { set { Set<int> ("CustomHeight", value); } }

		public static string FileBeingEditedAtShutdown { set { Set<string> ("FileBeingEditedAtShutdown", value); } }
	}
}
