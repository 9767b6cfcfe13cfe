using System.Collections.Generic;
using GalviZo;
using Meltetix.Common.Cloud;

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
		/// The cloud drives are listed in the cloud store with the cloud connections, each once it
		/// has been added here.
		/// </summary>
		public MainWindowController ()
		{
			VirtualDirectory vCloud = (VirtualDirectory) VFSAgent.Instance.CloudStorage.ReadRootDirectory ();
			vCloud.AddInterceptor (null, aCloud => {
				foreach (VFSDirectory vDrive in cloudDrives.Values)
					if (vDrive.Parent != aCloud)
						vCloud.AddDirectory (vDrive);
				return true;
			}, true);
		}

		/// <summary>
		/// The cloud drives' root folders, by display name.
		/// </summary>
		public Dictionary<string, VFSDirectory> CloudDrives {
			get { return cloudDrives; }
		}
	}
}
