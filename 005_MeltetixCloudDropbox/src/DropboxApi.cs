using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.Dropbox
{
   /// <summary>
   /// Image encoding requested for a thumbnail.
   /// </summary>
   public enum ThumbnailFormat
   {   
      JPEG,
      PNG
   };

   public enum ThumbnailSize
   {
      ExtraSmall,
      Small,
      Medium,
      Large,
      ExtraLarge
   };
   public enum Root
   {
      Dropbox,
      Sandbox
   }

   /// <summary>
   /// Static holder of shared settings; every field here is process-wide.
   /// </summary>
   public static class DropboxApi
   {
      private static System.Net.WebProxy _proxy;
      private static string _baseUri = "https://api.dropbox.com/1";
      const int DefaultFileLimit = 10000;
      const int DefaultRevLimit = 10;
      const ThumbnailFormat DefaultThumbnailFormat= ThumbnailFormat.JPEG;
      const ThumbnailSize DefaultThumbnailSize = ThumbnailSize.Small;
      const bool DefaultOverwrite = true;

      static readonly Random RandomInstance = new Random();
      static readonly char[] SeparatorAmpersand = new char[] { '&' };
      static readonly char[] SeparatorEquals = new char[] { '=' };

      /// <summary>
      /// Write-only; a null value clears the default proxy for all requests.
      /// </summary>
      public static WebProxy Proxy
      {
         set
         {
            _proxy = value;
            // Assigning both static defaults makes the proxy apply process-wide to every later web
            // request, including ones made outside this class.
            HttpWebRequest.DefaultWebProxy = _proxy;
            WebRequest.DefaultWebProxy = _proxy;
         }
      }

      /// <summary>
      /// The address of the API that every call goes to; file contents go to its content host
      /// (api-content for api), or to the same address when it names no such host.
      /// </summary>
      public static string BaseUri
      {
         get { return _baseUri; }
         set { _baseUri = value.TrimEnd('/'); }
      }

      private static string ContentUri
      {
         get { return _baseUri.Replace("://api.", "://api-content."); }
      }

      /// <summary>
      /// The metadata of a file or folder, a folder's with its contents.
      /// </summary>
      public static Metadata GetMetadata(AccessToken token, string path)
      {
         return new Metadata(JObject.Parse(SendText("GET", _baseUri + "/metadata/dropbox" + Escape(path) + "?list=true&file_limit=" + DefaultFileLimit, token, null)));
      }

      /// <summary>
      /// The contents of a file, with the metadata the reply carries.
      /// </summary>
      public static FileData GetFile(AccessToken token, string path)
      {
         string metadata;
         byte[] data = Send("GET", ContentUri + "/files/dropbox" + Escape(path), token, null, out metadata);
         return new FileData(data, new Metadata(JObject.Parse(metadata)));
      }

      /// <summary>
      /// Stores the contents as the file at the path, over a file already there.
      /// </summary>
      public static Metadata PutFile(AccessToken token, string path, byte[] data)
      {
         return new Metadata(JObject.Parse(SendText("PUT", ContentUri + "/files_put/dropbox" + Escape(path) + "?overwrite=" + DefaultOverwrite.ToString().ToLowerInvariant(), token, data)));
      }

      public static Metadata CreateFolder(AccessToken token, string path)
      {
         return new Metadata(JObject.Parse(SendText("POST", _baseUri + "/fileops/create_folder?root=dropbox&path=" + Uri.EscapeDataString(path), token, null)));
      }

      /// <summary>
      /// Deletes the file or folder; gives its metadata as it was.
      /// </summary>
      public static Metadata Delete(AccessToken token, string path)
      {
         return new Metadata(JObject.Parse(SendText("POST", _baseUri + "/fileops/delete?root=dropbox&path=" + Uri.EscapeDataString(path), token, null)));
      }

      private static string Escape(string path)
      {
         return string.Concat(path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(part => "/" + Uri.EscapeDataString(part)));
      }

      private static string SendText(string method, string uri, AccessToken token, byte[] body)
      {
         string metadata;
         return System.Text.Encoding.UTF8.GetString(Send(method, uri, token, body, out metadata));
      }

      /// <summary>
      /// Sends a request signed with the token (OAuth 1.0, PLAINTEXT signature); gives the reply's
      /// bytes and its x-dropbox-metadata header. A reply other than 2xx throws a WebException.
      /// </summary>
      private static byte[] Send(string method, string uri, AccessToken token, byte[] body, out string metadata)
      {
         var request = (HttpWebRequest)WebRequest.Create(uri);
         request.Method = method;
         request.Headers[HttpRequestHeader.Authorization] = string.Format(
            "OAuth oauth_version=\"1.0\", oauth_signature_method=\"PLAINTEXT\", oauth_consumer_key=\"{0}\", oauth_token=\"{1}\", oauth_signature=\"{2}&{3}\"",
            Uri.EscapeDataString(token.ConsumerKey), Uri.EscapeDataString(token.OAuthToken), Uri.EscapeDataString(token.ConsumerSecret), Uri.EscapeDataString(token.OAuthTokenSecret));
         if (body != null || method == "PUT" || method == "POST")
         {
            body = body ?? new byte[0];
            request.ContentType = "application/octet-stream";
            using (var stream = request.GetRequestStream())
            {
               stream.Write(body, 0, body.Length);
            }
         }
         using (var response = request.GetResponse())
         using (var reply = new MemoryStream())
         {
            response.GetResponseStream().CopyTo(reply);
            metadata = response.Headers["x-dropbox-metadata"];
            return reply.ToArray();
         }
      }

   }
}
