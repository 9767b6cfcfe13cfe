using System;
using System.IO;
using Meltetix.TouchDraw;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class CleanTempDirectory
	{
		/// <summary>
		/// Runs on its own thread at start-up, in no set order with the other start-up steps. Empties
		/// the temporary folder the last run left behind.
		/// </summary>
		public static void Action()
		{
			DirectoryInfo vTemp = TDConstants.TempDirectory;
			if (!vTemp.Exists)
				return;

			foreach (FileInfo vFile in vTemp.GetFiles ())
				vFile.Delete ();
			foreach (DirectoryInfo vDirectory in vTemp.GetDirectories ())
				vDirectory.Delete (true);
		}
	}
}
