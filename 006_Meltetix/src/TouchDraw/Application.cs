/*
 * Entry point only: Main passes the arguments to UIApplication.Main, which runs UIKit's event loop
 * and creates the class registered as "AppDelegate" as the app's delegate, where the start-up work
 * happens.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Meltetix.MonoTouch.App;
using GalviZo;
using IxdeRia.Core;
using Meltetix.TouchDraw.Export.Actions;
using Meltetix.Actions;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.Services.Cloud;
using Meltetix.TouchDraw.Clipboard;
using Meltetix.MonoTouch.Resources;
using Meltetix.TouchDraw.Actions;
using Meltetix.Common.Utilities;
using Meltetix.Services.FileSystem;
using Newtonsoft.Json;
using Meltetix.Menus;
using Newtonsoft.Json.Linq;
using Meltetix.MonoTouch.Threading;
using Meltetix.TouchDraw.Editor;

namespace Meltetix.TouchDraw
{
	public class Application
	{
		/// <summary>
		/// Private static is enough for the runtime to find it as the entry point.
		/// </summary>
		private static void Main(string[] args)
		{
			// Launches as iOS does: the delegate registered as "AppDelegate" starts the app.
			UIApplication.Main(args, null, "AppDelegate");
		}
	}
}
