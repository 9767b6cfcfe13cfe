using System;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class CleanPreviewCache
	{
		public static void Action ()
		{
			// Deletes the legacy folder and everything in it, once it is there.
			if (TDConstants.LegacyPreviewDirectory.Exists)
				TDConstants.LegacyPreviewDirectory.Delete (true);
		}
	}
}
