using System;

namespace Meltetix.TouchDraw.Actions.Shutdown
{
	/// <summary>
	/// The shutdown hook for saving defaults. Calling it currently does nothing.
	/// </summary>
	public static class SaveDefaults
	{
		public static void Action()
		{
		}
	}
}
