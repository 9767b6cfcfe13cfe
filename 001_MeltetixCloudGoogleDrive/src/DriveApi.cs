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
        /// Deletes a GoogleDrive File.
        /// </summary>
        public static void DeleteFile(String apiKey, String token, String fileId)
        {
            Send("DELETE", String.Format("/files/{0}", Uri.EscapeDataString(fileId)), apiKey, token);
        }
        

        /// <summary>
        /// Deletes a parent from a specified GoogleDrive File. 
        /// </summary>
        public static void DeleteParent(String apiKey, String token, String fileId, String parentId)
        {
            Send("DELETE", String.Format("/files/{0}/parents/{1}", Uri.EscapeDataString(fileId), Uri.EscapeDataString(parentId)), apiKey, token);
        }

        /// <summary>
        /// Sends a request with the key in the query and the token as bearer, through the proxy;
        /// a reply other than 2xx throws a WebException.
        /// </summary>
        private static void Send(String method, String path, String apiKey, String token)
        {
            var request = (HttpWebRequest)WebRequest.Create(String.Format("{0}{1}?key={2}", _baseUri, path, Uri.EscapeDataString(apiKey)));
            request.Method = method;
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
            if (_proxy != null)
            {
                request.Proxy = _proxy;
            }
            using (request.GetResponse())
            {
            }
        }

        #endregion
    }
}
