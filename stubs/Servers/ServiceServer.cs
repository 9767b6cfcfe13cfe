// Stand-in for the outside services the program talks to (Google Drive, SkyDrive, the Jira issue
// service): one small HTTP server on 127.0.0.1 that does the real work on a folder of this machine.
//   DELETE /drive/v2/files/{id}?key=K                 deletes every file or folder named id
//   DELETE /drive/v2/files/{id}/parents/{parent}?key=K  takes the file out of the folder named parent
//   DELETE /skydrive/{id}?access_token=T              deletes the file or folder at id
//   POST   /jira/rest/jconnect/1.0/issue/create?project=P&apikey=K  stores the issue, answers its key
// A missing credential answers 401, a missing entry 404, a failure 500 with {"error":{"message"}}.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Stubs.Servers
{
    public sealed class ServiceServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;
        private readonly object issueLock = new object();

        /// <summary>Starts serving the folder on a free port of 127.0.0.1.</summary>
        public ServiceServer(string aRoot)
        {
            root = aRoot;
            Directory.CreateDirectory(root);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        /// <summary>The server's address, ending in a slash.</summary>
        public string Url { get; }

        public void Dispose() => listener.Close();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext aContext)
        {
            var request = aContext.Request;
            var parts = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            int status;
            string reply = "";
            try
            {
                (status, reply) = (parts[0], request.HttpMethod) switch
                {
                    ("drive", "DELETE") => DeleteDriveEntry(parts, request.QueryString["key"], request.Headers["Authorization"]),
                    ("skydrive", "DELETE") => DeleteSkyDriveEntry(string.Join("/", parts.Skip(1)), request.QueryString["access_token"]),
                    ("jira", "POST") => CreateIssue(request),
                    _ => (404, Error("no such call")),
                };
            }
            catch (Exception ex)
            {
                (status, reply) = (500, Error(ex.Message));
            }
            var bytes = Encoding.UTF8.GetBytes(reply);
            aContext.Response.StatusCode = status;
            aContext.Response.ContentType = "application/json";
            aContext.Response.OutputStream.Write(bytes, 0, bytes.Length);
            aContext.Response.Close();
        }

        private static string Error(string aMessage) => JsonSerializer.Serialize(new { error = new { message = aMessage } });

        private (int, string) DeleteDriveEntry(string[] aParts, string aKey, string aAuthorization)
        {
            if (string.IsNullOrEmpty(aKey) || aAuthorization == null || !aAuthorization.StartsWith("Bearer "))
                return (401, Error("key and token needed"));
            // drive/v2/files/{id}[/parents/{parent}]
            var id = aParts[3];
            var matches = Directory.EnumerateFileSystemEntries(root, "*", SearchOption.AllDirectories)
                .Where(p => Path.GetFileName(p) == id && (aParts.Length < 6 || Path.GetFileName(Path.GetDirectoryName(p)) == aParts[5]))
                .ToList();
            if (matches.Count == 0)
                return (404, Error("file not found: " + id));
            foreach (var path in matches)
                Delete(path);
            return (204, "");
        }

        private (int, string) DeleteSkyDriveEntry(string aId, string aToken)
        {
            if (string.IsNullOrEmpty(aToken))
                return (401, Error("access token needed"));
            var path = Path.GetFullPath(Path.Combine(root, aId));
            if (!path.StartsWith(Path.GetFullPath(root)) || !(File.Exists(path) || Directory.Exists(path)))
                return (404, Error("resource not found: " + aId));
            Delete(path);
            return (200, "");
        }

        private static void Delete(string aPath)
        {
            if (Directory.Exists(aPath))
                Directory.Delete(aPath, true);
            else
                File.Delete(aPath);
        }

        private (int, string) CreateIssue(HttpListenerRequest aRequest)
        {
            var project = aRequest.QueryString["project"];
            if (string.IsNullOrEmpty(project) || string.IsNullOrEmpty(aRequest.QueryString["apikey"]))
                return (401, Error("project and api key needed"));
            string body;
            using (var reader = new StreamReader(aRequest.InputStream))
                body = reader.ReadToEnd();
            var fields = JsonDocument.Parse(body).RootElement;
            var folder = Directory.CreateDirectory(Path.Combine(root, "issues")).FullName;
            string key;
            lock (issueLock)
            {
                key = $"{project}-{Directory.GetFiles(folder).Length + 1}";
                File.WriteAllText(Path.Combine(folder, key + ".json"), body);
            }
            return (201, JsonSerializer.Serialize(new
            {
                key,
                status = "Open",
                summary = fields.GetProperty("summary").GetString(),
                description = fields.GetProperty("description").GetString(),
                dateCreated = DateTime.UtcNow,
            }));
        }
    }
}
