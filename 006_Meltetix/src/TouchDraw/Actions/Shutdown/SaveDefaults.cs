using System;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Actions.Shutdown
{
	/// <summary>
	/// The shutdown hook for saving defaults: the user's defaults set during the run are written
	/// out.
	/// </summary>
	public static class SaveDefaults
	{
		public static void Action()
		{
			NSUserDefaults.StandardUserDefaults.Synchronize();
		}
	}
}
