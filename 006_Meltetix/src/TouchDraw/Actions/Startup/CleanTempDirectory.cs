using System;
using Meltetix.Common.SystemLayer;
using Meltetix.TouchDraw;
using Meltetix.Services.FileSystem;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class CleanTempDirectory
	{
		/// <summary>
		/// Runs on its own thread at start-up, in no set order with the other start-up steps.
		/// </summary>
		public static void Action()
		{
		}
	}
}
