using System;
using System.IO;
using Meltetix.Common;

namespace Meltetix.Common.Network
{
	/// <summary>
	/// What came to the app from outside.
	/// </summary>
	public static class ServerManager
	{
		/// <summary>
		/// True for an item in the inbox other apps hand files to.
		/// </summary>
		public static bool WasItemReceivedFromInbox(string aPath)
		{
			string vInbox = Path.GetFullPath(FileUtil.LibraryStandardDirectories["Inbox"]) + Path.DirectorySeparatorChar;
			return aPath != null && Path.GetFullPath(aPath).StartsWith(vInbox, StringComparison.Ordinal);
		}
	}
}
