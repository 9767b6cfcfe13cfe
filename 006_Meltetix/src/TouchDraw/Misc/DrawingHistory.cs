using System.Collections.Generic;
using GalviZo;

namespace Meltetix.TouchDraw.Misc
{
	/// <summary>
	/// The drawings opened since the browser was last shown, the latest last.
	/// </summary>
	public static class DrawingHistory
	{
		private static readonly List<VFSFile> drawings = new List<VFSFile> ();

		public static void ClearAll ()
		{
			drawings.Clear ();
		}
	}
}
