using System;
using System.Net.Http;
using System.Threading.Tasks;
using GalviZo.Cloud;
using Meltetix.Cloud.WebDav;
using MonoTouch.Foundation;

namespace Meltetix.Services.Cloud
{
	/// <summary>
	/// The cloud service the app's clipboard is kept on, as its definitions describe it: a WebDAV
	/// server, the clipboard a file on it. Its address is a setting: with none set, no service is
	/// available.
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
		/// True when the definitions name a service with the protocol, a service address is
		/// configured and the service answers there.
		/// </summary>
		public static bool ServiceAvailable(JsonCloudServiceDefinitionManager aManager, CloudProtocol aProtocol)
		{
			if (BaseUri == null || aManager.GetDefinition(aProtocol) == null)
				return false;
			try {
				service.FindAsync(BaseUri).GetAwaiter().GetResult();
				return true;
			} catch (HttpRequestException) {
				return false;
			}
		}

		/// <summary>
		/// The service's files, reached as no particular user.
		/// </summary>
		private static readonly WebDavDrive service = new WebDavDrive(null, null, null);

		/// <summary>
		/// Connects the clipboard kept on the Dropbox service the definitions name, making it when
		/// the service has none yet, and remembers it for reconnecting; throws when no such service
		/// is configured or it cannot be reached.
		/// </summary>
		public async Task InitializeClipboard(JsonCloudServiceDefinitionManager aManager)
		{
			CloudServiceDefinition vDefinition = aManager.GetDefinition(CloudProtocol.Dropbox);
			if (BaseUri == null || vDefinition == null)
				throw new InvalidOperationException("No cloud clipboard service is available.");

			Uri vClipboard = new Uri(new Uri(BaseUri), vDefinition.Clipboard);
			if (await service.FindAsync(vClipboard.AbsoluteUri) == null)
				await service.WriteAsync(new CloudEntry { Id = BaseUri }, vDefinition.Clipboard, null, new byte[0]);
			ClipboardFile = vClipboard;
			NSUserDefaults.StandardUserDefaults.SetString(ClipboardFile.ToString(), CLIPBOARD_KEY);
		}

		/// <summary>
		/// Connects the clipboard remembered from an earlier connection when the service still has
		/// it; else the clipboard stays unconnected. Throws when the service cannot be reached.
		/// </summary>
		public async Task ReconnectClipboardFromSavedData()
		{
			string vSaved = NSUserDefaults.StandardUserDefaults.StringForKey(CLIPBOARD_KEY);
			if (vSaved != null && await service.FindAsync(vSaved) != null)
				ClipboardFile = new Uri(vSaved);
		}
	}
}
