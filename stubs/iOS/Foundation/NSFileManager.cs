// Stand-in for MonoTouch.Foundation.NSFileManager: the app's temporary folder is ~/tmp under
// the user's home, a real folder of this machine.
using System;
using System.IO;

namespace MonoTouch.Foundation
{
	public enum NSSearchPathDomain
	{
		User = 1
	}

	public class NSFileManager : NSObject
	{
		private static readonly NSFileManager defaultManager = new NSFileManager();

		public static NSFileManager DefaultManager { get { return defaultManager; } }

		public NSUrl GetTemporaryDirectory(NSSearchPathDomain aDomain, bool aCreate, out NSError aError)
		{
			string vPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "tmp");
			aError = null;
			if (aCreate)
				Directory.CreateDirectory(vPath);
			return NSUrl.FromFilename(vPath);
		}
	}
}
