using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.GoogleDrive
{
    public static class DriveApi
    {
        private static WebProxy _proxy;
        private static Dictionary<string, string> _mimeTypes = new Dictionary<string, string>();
        private static string _baseUri = "https://www.googleapis.com/drive/v2";

        #region Properties
        /// <summary>
        /// The proxy is one static setting, shared by every call made through DriveApi.
        /// </summary>
        public static WebProxy Proxy
        {
            set { _proxy = value; }
        }

        /// <summary>
        /// The address of the Drive v2 API that every call goes to.
        /// </summary>
        public static string BaseUri
        {
            get { return _baseUri; }
            set { _baseUri = value.TrimEnd('/'); }
        }
        #endregion

        /// <summary>
        /// Adds an File Extension and Mime Type pair to the 
        /// local mime type cache.
        /// </summary>
        /// <param name="extension">File extension with the '.'</param>
        /// <param name="mimeType">Mime Type eg application/pdf</param>
        public static void RegisterMimeType( String extension, String mimeType)
        {
            // Dictionary.Add throws ArgumentException when the extension is already registered, so
            // each extension can be added only once. Replacing a type needs a different call.
            _mimeTypes.Add( extension, mimeType);            
        }

        #region File BASIC Methods

        /// <summary>
        /// The MIME type of a Drive folder.
        /// </summary>
        public const string FolderMimeType = "application/vnd.google-apps.folder";

        /// <summary>
        /// Lists the files and folders in a GoogleDrive folder ("root" for the top one).
        /// </summary>
        public static DriveFileList ListFiles(String apiKey, String token, String folderId)
        {
            var query = "&q=" + Uri.EscapeDataString(String.Format("'{0}' in parents", folderId));
            return new DriveFileList(JObject.Parse(Send("GET", _baseUri + "/files", query, apiKey, token, null, null)));
        }

        /// <summary>
        /// Makes an empty GoogleDrive File, or a folder with the folder MIME type, in a folder.
        /// </summary>
        public static DriveFile InsertFile(String apiKey, String token, String parentId, String title, String mimeType)
        {
            var metadata = new JObject { { "title", title }, { "mimeType", mimeType }, { "parents", new JArray(new JObject { { "id", parentId } }) } };
            return new DriveFile(JObject.Parse(Send("POST", _baseUri + "/files", "", apiKey, token, System.Text.Encoding.UTF8.GetBytes(metadata.ToString(Formatting.None)), "application/json")));
        }

        /// <summary>
        /// Replaces the contents of a GoogleDrive File, through the upload address beside the API's.
        /// </summary>
        public static DriveFile UpdateFile(String apiKey, String token, String fileId, byte[] content)
        {
            var uri = new Uri(_baseUri);
            var upload = uri.GetLeftPart(UriPartial.Authority) + "/upload" + uri.AbsolutePath;
            return new DriveFile(JObject.Parse(Send("PUT", String.Format("{0}/files/{1}", upload, Uri.EscapeDataString(fileId)), "&uploadType=media", apiKey, token, content, "application/octet-stream")));
        }

        /// <summary>
        /// The contents of a GoogleDrive File, read from its download link (DriveFile.DownloadUrl).
        /// </summary>
        public static byte[] DownloadFile(String token, String downloadUrl)
        {
            return Send("GET", downloadUrl, token, null, null);
        }

        /// <summary>
        /// Deletes a GoogleDrive File.
        /// </summary>
        public static void DeleteFile(String apiKey, String token, String fileId)
        {
            Send("DELETE", String.Format("{0}/files/{1}", _baseUri, Uri.EscapeDataString(fileId)), "", apiKey, token, null, null);
        }
        

        /// <summary>
        /// Deletes a parent from a specified GoogleDrive File. 
        /// </summary>
        public static void DeleteParent(String apiKey, String token, String fileId, String parentId)
        {
            Send("DELETE", String.Format("{0}/files/{1}/parents/{2}", _baseUri, Uri.EscapeDataString(fileId), Uri.EscapeDataString(parentId)), "", apiKey, token, null, null);
        }

        /// <summary>
        /// Sends a request with the key in the query and the token as bearer, through the proxy;
        /// a reply other than 2xx throws a WebException.
        /// </summary>
        private static string Send(String method, String uri, String query, String apiKey, String token, byte[] body, String contentType)
        {
            return System.Text.Encoding.UTF8.GetString(Send(method, String.Format("{0}?key={1}{2}", uri, Uri.EscapeDataString(apiKey), query), token, body, contentType));
        }

        /// <summary>
        /// Sends a request with the token as bearer and the body if any, through the proxy; gives
        /// the reply's bytes.
        /// </summary>
        private static byte[] Send(String method, String uri, String token, byte[] body, String contentType)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
            if (_proxy != null)
            {
                request.Proxy = _proxy;
            }
            if (body != null)
            {
                request.ContentType = contentType;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            using (var response = request.GetResponse())
            using (var reply = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(reply);
                return reply.ToArray();
            }
        }

        #endregion
    }
}
