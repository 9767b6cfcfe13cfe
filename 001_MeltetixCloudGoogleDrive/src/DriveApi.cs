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
        private static Dictionary<string, string> _mimeTypes;

        #region Properties
        /// <summary>
        /// The proxy is one static setting, shared by every call made through DriveApi.
        /// </summary>
        public static WebProxy Proxy
        {
            set { _proxy = value; }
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
        }
        

        /// <summary>
        /// Deletes a parent from a specified GoogleDrive File. 
        /// </summary>
        public static void DeleteParent(String apiKey, String token, String fileId, String parentId)
        {
        }

        #endregion
    }
}
