using System.Net;

namespace Meltetix.Cloud.SkyDrive
{
    /// <summary>
    /// What a request got back: its status, the error message of a failed reply and the address asked.
    /// </summary>
    public class RequestResult
    {
        public HttpStatusCode StatusCode { get; set; }
        public string ErrorDetail { get; set; }
        public string RequestUri { get; set; }
    }
}
