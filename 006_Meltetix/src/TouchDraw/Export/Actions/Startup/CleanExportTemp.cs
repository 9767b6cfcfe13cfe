using System.IO;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Export.Actions.Startup
{
	/// <summary>
	/// Start-up step: removes the files that exports handed to other apps left in the temporary
	/// directory.
	/// </summary>
	public static class CleanExportTemp
	{
		public static void Action()
		{
			NSError vError;
			NSUrl vTemp = NSFileManager.DefaultManager.GetTemporaryDirectory(NSSearchPathDomain.User, true, out vError);
			foreach (string vFile in Directory.GetFiles(vTemp.Path))
				File.Delete(vFile);
		}
	}
}
