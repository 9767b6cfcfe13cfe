using System.Collections.Generic;
using GalviZo;

namespace Meltetix.Common
{
	/// <summary>
	/// Settings the app's views share: the file the user works on, and sizes of the user
	/// interface by name. A view uses its own default for what is not set.
	/// </summary>
	public static class Config
	{
		public static VFSFile File { get; set; }

		public static readonly Dictionary<string, ReturnObject> MemberUserInterface = new Dictionary<string, ReturnObject> ();
	}

	/// <summary>
	/// A setting's value.
	/// </summary>
	public class ReturnObject
	{
		public object Object { get; set; }
	}
}
