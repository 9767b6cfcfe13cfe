using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using GalviZo.Cloud;

namespace Meltetix.Cloud.WebDav
{
	/// <summary>
	/// A WebDAV server's folder as a cloud drive: listed with PROPFIND, read with GET, written with
	/// PUT, folders made with MKCOL, entries deleted with DELETE. Entries are known by their address.
	/// </summary>
	public class WebDavDrive : CloudDrive
	{
		private static readonly HttpClient client = new HttpClient();
		private static readonly XNamespace DAV = "DAV:";

		private readonly string url;
		private readonly AuthenticationHeaderValue authorization;

		/// <summary>
		/// The folder at aUrl, signed in to with the user and password (none when the user is null).
		/// </summary>
		public WebDavDrive(string aUrl, string aUser, string aPassword)
		{
			url = aUrl;
			if (aUser != null)
				authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(aUser + ":" + aPassword)));
		}

		/// <summary>
		/// The drive's folder, shown under the title; its path is its address.
		/// </summary>
		public CloudDirectory CreateRoot(string aTitle)
		{
			return new CloudDirectory(this, new CloudEntry { Id = url, IsDirectory = true }, aTitle, url);
		}

		/// <summary>
		/// The entry at the address, or null when there is none.
		/// </summary>
		public async Task<CloudEntry> FindAsync(string aUrl)
		{
			IList<CloudEntry> vEntries = await PropFindAsync(aUrl, "0").ConfigureAwait(false);
			return vEntries == null ? null : vEntries.FirstOrDefault();
		}

		public async Task<IList<CloudEntry>> ListAsync(CloudEntry aFolder)
		{
			string vFolder = new Uri(aFolder.Id).AbsolutePath.TrimEnd('/');
			IList<CloudEntry> vEntries = await PropFindAsync(aFolder.Id, "1").ConfigureAwait(false);
			if (vEntries == null)
				throw new HttpRequestException("Not found: " + aFolder.Id);
			return vEntries.Where(vEntry => new Uri(vEntry.Id).AbsolutePath.TrimEnd('/') != vFolder).ToList();
		}

		public async Task<byte[]> ReadAsync(CloudEntry aFile)
		{
			using (HttpResponseMessage vResponse = await SendAsync(HttpMethod.Get, aFile.Id, null).ConfigureAwait(false))
				return await vResponse.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
		}

		public async Task<CloudEntry> WriteAsync(CloudEntry aFolder, string aName, CloudEntry aFile, byte[] aData)
		{
			string vUrl = aFile != null ? aFile.Id : Child(aFolder, aName);
			(await SendAsync(HttpMethod.Put, vUrl, new ByteArrayContent(aData)).ConfigureAwait(false)).Dispose();
			return new CloudEntry { Id = vUrl, Name = aName, Length = aData.Length, Modified = DateTime.Now };
		}

		public async Task<CloudEntry> CreateFolderAsync(CloudEntry aFolder, string aName)
		{
			string vUrl = Child(aFolder, aName) + "/";
			(await SendAsync(new HttpMethod("MKCOL"), vUrl, null).ConfigureAwait(false)).Dispose();
			return new CloudEntry { Id = vUrl, Name = aName, IsDirectory = true, Modified = DateTime.Now };
		}

		public async Task DeleteAsync(CloudEntry aEntry)
		{
			(await SendAsync(HttpMethod.Delete, aEntry.Id, null).ConfigureAwait(false)).Dispose();
		}

		private static string Child(CloudEntry aFolder, string aName)
		{
			return aFolder.Id.TrimEnd('/') + "/" + Uri.EscapeDataString(aName);
		}

		/// <summary>
		/// The entries a PROPFIND of that depth answers, or null when there is nothing at the address.
		/// </summary>
		private async Task<IList<CloudEntry>> PropFindAsync(string aUrl, string aDepth)
		{
			HttpRequestMessage vRequest = new HttpRequestMessage(new HttpMethod("PROPFIND"), aUrl);
			vRequest.Headers.Add("Depth", aDepth);
			using (HttpResponseMessage vResponse = await SendAsync(vRequest, true).ConfigureAwait(false))
			{
				if (vResponse.StatusCode == HttpStatusCode.NotFound)
					return null;
				XDocument vReply = XDocument.Parse(await vResponse.Content.ReadAsStringAsync().ConfigureAwait(false));
				return vReply.Descendants(DAV + "response").Select(vEntry => Entry(new Uri(new Uri(aUrl), (string)vEntry.Element(DAV + "href")), vEntry)).ToList();
			}
		}

		private static CloudEntry Entry(Uri aUrl, XElement aResponse)
		{
			string vLength = (string)aResponse.Descendants(DAV + "getcontentlength").FirstOrDefault();
			string vModified = (string)aResponse.Descendants(DAV + "getlastmodified").FirstOrDefault();
			return new CloudEntry
			{
				Id = aUrl.AbsoluteUri,
				Name = Uri.UnescapeDataString(aUrl.AbsolutePath.TrimEnd('/').Split('/').Last()),
				IsDirectory = aResponse.Descendants(DAV + "collection").Any(),
				Length = vLength == null ? 0 : long.Parse(vLength, CultureInfo.InvariantCulture),
				Modified = vModified == null ? DateTime.MinValue : DateTime.Parse(vModified, CultureInfo.InvariantCulture)
			};
		}

		private Task<HttpResponseMessage> SendAsync(HttpMethod aMethod, string aUrl, HttpContent aContent)
		{
			return SendAsync(new HttpRequestMessage(aMethod, aUrl) { Content = aContent }, false);
		}

		/// <summary>
		/// Sends the request signed in; a reply other than 2xx throws, but for a 404 when aMissingAllowed.
		/// </summary>
		private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage aRequest, bool aMissingAllowed)
		{
			aRequest.Headers.Authorization = authorization;
			HttpResponseMessage vResponse = await client.SendAsync(aRequest).ConfigureAwait(false);
			if (!(aMissingAllowed && vResponse.StatusCode == HttpStatusCode.NotFound))
				vResponse.EnsureSuccessStatusCode();
			return vResponse;
		}
	}
}
