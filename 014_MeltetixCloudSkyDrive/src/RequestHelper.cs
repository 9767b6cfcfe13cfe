using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.SkyDrive
{
    /// <summary>
    /// Sends one request to the Live API and hands back its status and reply, failed ones included.
    /// </summary>
    public static class RequestHelper
    {
        // param: path = the entity path under SkyDriveApi.BaseUri; the token goes in the access_token query value
        // param: body = the request body or null; isJson = whether it is sent as JSON
        public static RequestResult GetResponse(string token, string path, string method, string body, bool isJson, WebProxy proxy)
        {
            var uri = String.Format("{0}/{1}?access_token={2}", SkyDriveApi.BaseUri, path, Uri.EscapeDataString(token));
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            if (proxy != null)
            {
                request.Proxy = proxy;
            }
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = isJson ? "application/json" : "application/x-www-form-urlencoded";
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            var result = new RequestResult { RequestUri = uri };
            HttpWebResponse response;
            string reply;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                result.StatusCode = response.StatusCode;
                reply = reader.ReadToEnd();
            }
            if ((int)result.StatusCode >= 400 && reply.StartsWith("{"))
            {
                // A failed reply reads {"error": {"code": ..., "message": ...}}.
                result.ErrorDetail = (string)JObject.Parse(reply).SelectToken("error.message");
            }
            return result;
        }
    }
}
