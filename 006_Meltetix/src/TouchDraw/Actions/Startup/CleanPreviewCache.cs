using System;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class CleanPreviewCache
	{
		public static void Action ()
		{
			// Deletes the folder and everything in it; throws if the folder does not exist.
			TDConstants.LegacyPreviewDirectory.Delete (true);
		}
	}
}
