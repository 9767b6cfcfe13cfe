using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.SkyDrive
{
    public static class SkyDriveApi
    {
        private static WebProxy _proxy;
        private static string _baseUri = "https://apis.live.net/v5.0";
        public static WebProxy Proxy { set { _proxy = value; } }

        /// <summary>
        /// The address of the Live API that every request goes to.
        /// </summary>
        public static string BaseUri { get { return _baseUri; } set { _baseUri = value.TrimEnd('/'); } }

        // Delete a file
        // return: nothing (since it just works or throws exception)
        // param: token = obtained from GetToken
        // param: id = obtained from GetDirectoryContent - it's the id of the file to be deleted; in this case the only variable should be the entity name
        public static void DeleteFile(string token, string id)
        {
            // The id is sent as the whole request path, so it must be the entity id as the service
            // returned it. The reply only counts through its status code.
            RequestResult result = RequestHelper.GetResponse(token, String.Format("{0}", id), "DELETE", null, false, _proxy);

            // A server error is checked first so the caller gets a plain message instead of the
            // raw status and URI.
            if (result.StatusCode.Equals((HttpStatusCode.InternalServerError)))
            {
                throw new Exception(String.Format("Unable to delete. Please contact administrator."));
            }

            // Only 200 OK counts as success. Any other status throws with the status, error detail
            // and request URI.
            if (!result.StatusCode.Equals((HttpStatusCode.OK)))
            {
                throw new Exception(String.Format("{0}: {1} ({2})", result.StatusCode, result.ErrorDetail, result.RequestUri));
            }
        }

        // Delete a directory
        // return: nothing (since it just works or throws exception)
        // param: token = obtained from GetToken
        // param: id = the id of a directory to be deleted
        public static void DeleteDirectory(string token, string id)
        {
            // Same request as DeleteFile. The folder id is sent as the request path with DELETE.
            RequestResult result = RequestHelper.GetResponse(token, String.Format("{0}", id), "DELETE", null, false, _proxy);

            // A server error gives the same plain message as a failed file delete.
            if (result.StatusCode.Equals((HttpStatusCode.InternalServerError)))
            {
                throw new Exception(String.Format("Unable to delete. Please contact administrator."));
            }

            if (!result.StatusCode.Equals((HttpStatusCode.OK)))
            {
                throw new Exception(String.Format("{0}: {1} ({2})", result.StatusCode, result.ErrorDetail, result.RequestUri));
            }
        }


    }
}
