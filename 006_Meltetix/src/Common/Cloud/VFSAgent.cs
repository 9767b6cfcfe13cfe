using GalviZo;
using Meltetix.Cloud.WebDav;

namespace Meltetix.Common.Cloud
{
	/// <summary>
	/// The stores of the virtual file system that the app reaches from anywhere.
	/// </summary>
	public class VFSAgent
	{
		public static readonly VFSAgent Instance = new VFSAgent();

		/// <summary>
		/// The cloud store: the cloud connections the user made.
		/// </summary>
		public CloudStorage CloudStorage { get; } = new CloudStorage();
	}

	/// <summary>
	/// The cloud store: one folder for each connection, under one top folder.
	/// </summary>
	public class CloudStorage : VFSDisk
	{
		private readonly VirtualDirectory root = new VirtualDirectory("Cloud storage");

		public override VFSDirectory ReadRootDirectory()
		{
			return root;
		}

		/// <summary>
		/// Adds the WebDAV server's folder at the address, shown under the title and signed in to
		/// with the user and password.
		/// </summary>
		public VFSDirectory AddRootDirectory(string aUrl, string aTitle, string aUser, string aPassword)
		{
			VFSDirectory vDirectory = new WebDavDrive(aUrl, aUser, aPassword).CreateRoot(aTitle);
			root.AddDirectory(vDirectory);
			return vDirectory;
		}
	}
}
