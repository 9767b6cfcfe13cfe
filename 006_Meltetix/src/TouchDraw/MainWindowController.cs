using System.Collections.Generic;
using GalviZo;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The context the start-up steps and the app-wide actions run against: what the main window
	/// shows beside the local drawings.
	/// </summary>
	public class MainWindowController
	{
		private readonly Dictionary<string, VFSDirectory> cloudDrives = new Dictionary<string, VFSDirectory> ();

		/// <summary>
		/// The cloud drives' root folders, by display name.
		/// </summary>
		public Dictionary<string, VFSDirectory> CloudDrives {
			get { return cloudDrives; }
		}
	}
}
