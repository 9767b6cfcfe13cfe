using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Meltetix.MonoTouch.App;
using GalviZo;
using IxdeRia.Core;
using Meltetix.TouchDraw.Export.Actions;
using Meltetix.TouchDraw.Gallery;
using Meltetix.UI.Galleries;
using Meltetix.Export.Formats;
using Meltetix.MonoTouch.Views.Dialogs;
using Meltetix.Common.Export;
using Meltetix.Actions;
using Meltetix.Services.Cloud.Actions;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.Services.Cloud;
using Meltetix.TouchDraw.Clipboard;
using Meltetix.MonoTouch.Resources;
using Meltetix.TouchDraw.Actions;
using Meltetix.Common.Utilities;
using Meltetix.Services.FileSystem;
using Meltetix.Asynchronous;
using Newtonsoft.Json;
using Meltetix.Common.SystemLayer;
using Meltetix.Menus;
using Newtonsoft.Json.Linq;
using Meltetix.MonoTouch.Threading;
using GalviZo.Cache;
using Meltetix.Services.Network;
using Meltetix.Actions.Undo;
using Meltetix.MonoTouch.UI;
using Meltetix.TouchDraw.Editor;

namespace Meltetix.TouchDraw
{
	public class Application
	{
		/// <summary>
		/// Process entry point; it is static and takes the launch arguments.
		/// </summary>
		private static void Main(string[] args)
		{
		}
	}
}
