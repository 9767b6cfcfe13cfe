using System;
using System.Threading.Tasks;
using MonoTouch.Foundation;

namespace Meltetix.Services.Cloud
{
	/// <summary>
	/// The cloud service the app's clipboard is kept on, as its definitions describe it. Its
	/// address is a setting: with none set, no service is available.
	/// </summary>
	public class CloudService
	{
		/// <summary>
		/// The user default that remembers where the clipboard was, for reconnecting to it.
		/// </summary>
		private const string CLIPBOARD_KEY = "CloudClipboardFile";

		/// <summary>
		/// A service as the manager's definitions describe it; its clipboard is connected by
		/// InitializeClipboard.
		/// </summary>
		public CloudService(JsonCloudServiceDefinitionManager aManager)
		{
		}

		/// <summary>
		/// The address of the cloud service, ending in a slash; null when none is configured.
		/// </summary>
		public static string BaseUri { get; set; }

		/// <summary>
		/// Where the clipboard is kept on the service; null until the clipboard is connected.
		/// </summary>
		public Uri ClipboardFile { get; private set; }

		/// <summary>
		/// True when the definitions name a service with the protocol and a service address is
		/// configured.
		/// </summary>
		public static bool ServiceAvailable(JsonCloudServiceDefinitionManager aManager, CloudProtocol aProtocol)
		{
			return BaseUri != null && aManager.GetDefinition(aProtocol) != null;
		}

		/// <summary>
		/// Connects the clipboard kept on the Dropbox service the definitions name and remembers it
		/// for reconnecting; throws when no such service is available.
		/// </summary>
		public Task InitializeClipboard(JsonCloudServiceDefinitionManager aManager)
		{
			if (!ServiceAvailable(aManager, CloudProtocol.Dropbox))
				throw new InvalidOperationException("No cloud clipboard service is available.");

			ClipboardFile = new Uri(new Uri(BaseUri), aManager.GetDefinition(CloudProtocol.Dropbox).Clipboard);
			NSUserDefaults.StandardUserDefaults.SetString(ClipboardFile.ToString(), CLIPBOARD_KEY);
			return Task.CompletedTask;
		}

		/// <summary>
		/// Connects the clipboard remembered from an earlier connection; without one the clipboard
		/// stays unconnected.
		/// </summary>
		public Task ReconnectClipboardFromSavedData()
		{
			string vSaved = NSUserDefaults.StandardUserDefaults.StringForKey(CLIPBOARD_KEY);
			ClipboardFile = (vSaved == null) ? null : new Uri(vSaved);
			return Task.CompletedTask;
		}
	}
}
