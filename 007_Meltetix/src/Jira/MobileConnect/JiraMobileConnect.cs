/*
 * Turns an issue report into one JSON POST and sends it. ReportIssueRequest gathers write-only
 * fields and extra parameters. BuildRequest serializes them and forms the address, returning a
 * JiraRequest. That request's Execute posts the body synchronously through one shared HttpClient
 * and deserializes the reply into the requested type, such as ReportIssueResponse. Set every field
 * before calling BuildRequest: a null url or project key throws there, while other null fields are
 * written as JSON null.
 */
namespace Meltetix.Jira.MobileConnect
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.IO;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using Newtonsoft.Json;

    public static class JiraMobileConnect
    {
        /// <summary>
        /// Writes a name and a string value as one JSON property; a null aValue becomes a JSON null
        /// rather than being skipped.
        /// </summary>
        internal static void WriteProperty(this JsonTextWriter aTarget, string aKey, string aValue)
        {
            aTarget.WritePropertyName(aKey);
            aTarget.WriteValue(aValue);
        }
    }

    public class ReportIssueRequest
    {
        /// <summary>
        /// The Parameters getter hands out this same dictionary, so entries added through it bypass
        /// the duplicate check in AddParameter.
        /// </summary>
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        private string apiKey;

        private string appId;

        private string appName;

        private string appPackageName;

        private string appVersion;

        private string deviceName;

        private bool isCrash;

        private string issueType;

        private string longDescription;

        private string model;

        private string operatingSystem;

        private string operatingSystemVersion;

        private string project;

        private string shortDescription;

        private string url;

        private string uuid;

        public string Url
        {
            set
            {
                url = value;
            }
        }

        public string ApiKey
        {
            set
            {
                apiKey = value;
            }
        }

        public string Project
        {
            set
            {
                project = value;
            }
        }

        public string UUID
        {
            set
            {
                uuid = value;
            }
        }

        public string AppId
        {
            set
            {
                appId = value;
            }
        }

        public string AppName
        {
            set
            {
                appName = value;
            }
        }

        public string AppVersion
        {
            set
            {
                appVersion = value;
            }
        }

        public string AppPackageName
        {
            set
            {
                appPackageName = value;
            }
        }

        public string DeviceName
        {
            set
            {
                deviceName = value;
            }
        }

        public string OperatingSystem
        {
            set
            {
                operatingSystem = value;
            }
        }

        public string OperatingSystemVersion
        {
            set
            {
                operatingSystemVersion = value;
            }
        }

        public string Model
        {
            set
            {
                model = value;
            }
        }

        public string ShortDescription
        {
            set
            {
                shortDescription = value;
            }
        }

        public string LongDescription
        {
            set
            {
                longDescription = value;
            }
        }

        public string IssueType
        {
            set
            {
                issueType = value;
            }
        }

        public bool IsCrash
        {
            set
            {
                isCrash = value;
            }
        }

        public Dictionary<string, object> Parameters
        {
            get
            {
                return parameters;
            }
        }

        public void AddParameter(string aKey, object aValue)
        {
            // A repeated key throws with a message naming it instead of overwriting the earlier
            // value; a null key throws from ContainsKey before reaching this check.
            if (parameters.ContainsKey(aKey))
            {
                throw new ApplicationException(string.Format("The parameter '{0}' already exists in the collection", aKey));
            }

            parameters.Add(aKey, aValue);
        }

        /// <summary>
        /// The POST that creates the issue in the project: the fields as one JSON object, the
        /// extra parameters under "parameters".
        /// </summary>
        public JiraRequest BuildRequest()
        {
            // The StringWriter outlives the using block; its text is still readable after the JSON
            // writer closes it.
            var text = new StringWriter();
            using (var writer = new JsonTextWriter(text))
            {
                writer.WriteStartObject();
                writer.WriteProperty("uuid", uuid);
                writer.WriteProperty("appId", appId);
                writer.WriteProperty("appName", appName);
                writer.WriteProperty("appVersion", appVersion);
                writer.WriteProperty("appPackageName", appPackageName);
                writer.WriteProperty("deviceName", deviceName);
                writer.WriteProperty("model", model);
                writer.WriteProperty("operatingSystem", operatingSystem);
                writer.WriteProperty("operatingSystemVersion", operatingSystemVersion);
                writer.WriteProperty("summary", shortDescription);
                writer.WriteProperty("description", longDescription);
                writer.WriteProperty("issueType", issueType);
                // isCrash is written directly as a JSON boolean, true or false, because
                // WriteProperty only takes strings.
                writer.WritePropertyName("isCrash");
                writer.WriteValue(isCrash);
                writer.WritePropertyName("parameters");
                // The dictionary is serialized separately and inserted raw, so it nests as an
                // object; an empty dictionary gives {} rather than null.
                writer.WriteRawValue(JsonConvert.SerializeObject(parameters));
                writer.WriteEndObject();
            }

            // Trailing slashes are trimmed so the path joins cleanly, and both values are escaped
            // so an & or = in them cannot split the query. Example: url "base/", project "AB C",
            // apiKey "k" gives "base/rest/jconnect/1.0/issue/create?project=AB%20C&apikey=k". A
            // null url, project or apiKey throws here.
            var address = string.Format("{0}/rest/jconnect/1.0/issue/create?project={1}&apikey={2}", url.TrimEnd('/'), Uri.EscapeDataString(project), Uri.EscapeDataString(apiKey));
            return new JiraRequest(address, text.ToString());
        }
    }

    /// <summary>
    /// One JSON POST to the issue service.
    /// </summary>
    public class JiraRequest
    {
        /// <summary>
        /// A single static client is shared by every request, so connections are reused; its
        /// default timeout also applies alongside any token passed in.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        private readonly string address;

        private readonly string body;

        public JiraRequest(string aAddress, string aBody)
        {
            address = aAddress;
            body = aBody;
        }

        /// <summary>
        /// Posts the body and reads the reply as a T; a failed reply throws.
        /// </summary>
        public T Execute<T>(CancellationToken aToken)
        {
            // The body is sent as UTF-8 with a JSON content type.
            var content = new StringContent(body, Encoding.UTF8, "application/json");
            // GetResult blocks the calling thread until the post finishes. Failures surface as the
            // original exception rather than an AggregateException, and a cancelled token ends the
            // wait with an OperationCanceledException.
            using (var response = client.PostAsync(address, content, aToken).GetAwaiter().GetResult())
            {
                // A non-success status throws before the body is read, and the using block still
                // disposes the response.
                response.EnsureSuccessStatusCode();
                // The reply text is parsed with Json.NET into T; an empty body produces null for a
                // reference type.
                return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync(aToken).GetAwaiter().GetResult());
            }
        }
    }

    /// <summary>
    /// The reply is filled only through setters, and several of them store into differently named
    /// fields. Description goes to text, DateUpdated to responseDate, and DateCreated to
    /// requestDate. Nothing here reads the values back.
    /// </summary>
    public class ReportIssueResponse
    {
        private string[] comments;

        private bool hasUpdates;

        private string key;

        private DateTime requestDate;

        private DateTime responseDate;

        private string status;

        private string summary;

        private string text;

        public string Key
        {
            set
            {
                key = value;
            }
        }

        public string Status
        {
            set
            {
                status = value;
            }
        }

        public string Summary
        {
            set
            {
                summary = value;
            }
        }

        public string Description
        {
            set
            {
                text = value;
            }
        }

        public DateTime DateUpdated
        {
            set
            {
                responseDate = value;
            }
        }

        public bool HasUpdates
        {
            set
            {
                hasUpdates = value;
            }
        }

        public DateTime DateCreated
        {
            set
            {
                requestDate = value;
            }
        }

        public string[] Comments
        {
            set
            {
                comments = value;
            }
        }
    }
}
