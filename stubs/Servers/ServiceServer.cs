// Stand-in for the outside services the program talks to (Google Drive, Dropbox, SkyDrive, WebDAV
// servers with the cloud clipboard, the Jira issue service): one small HTTP server on 127.0.0.1 that
// does the real work on a folder of this machine. Drive ids are names; Dropbox and WebDAV paths are
// paths under the folder.
//   GET    /drive/v2/files?q='{folder id}' in parents&key=K  lists the folder ('root': the folder itself)
//   POST   /drive/v2/files?key=K                        makes the file or folder the JSON names (title, mimeType, parents)
//   GET    /drive/v2/content/{path}                       the file's bytes (a listed file's downloadUrl)
//   PUT    /upload/drive/v2/files/{id}?uploadType=media&key=K  replaces the file's bytes
//   DELETE /drive/v2/files/{id}?key=K                 deletes every file or folder named id
//   DELETE /drive/v2/files/{id}/parents/{parent}?key=K  takes the file out of the folder named parent
//   GET    /dropbox/1/metadata/dropbox/{path}?list=true   the entry's metadata, a folder's with its contents
//   GET    /dropbox/1/files/dropbox/{path}                the bytes, with the metadata in x-dropbox-metadata
//   PUT    /dropbox/1/files_put/dropbox/{path}            stores the bytes, answers the metadata
//   POST   /dropbox/1/fileops/{create_folder|delete}?root=dropbox&path=P   makes or deletes, answers the metadata
//   PROPFIND, GET, PUT, MKCOL, DELETE /dav/{path}          WebDAV (Depth 0 or 1); the cloud clipboard is a file here
//   DELETE /skydrive/{id}?access_token=T              deletes the file or folder at id
//   POST   /jira/rest/jconnect/1.0/issue/create?project=P&apikey=K  stores the issue, answers its key
// Drive needs a key and a bearer token, Dropbox an OAuth token; any value is accepted (sign-in is not
// stood in for). A missing credential answers 401, a missing entry 404, a failure 500 with {"error":{"message"}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;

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
                    ("drive", _) or ("upload", _) => Drive(request, aContext.Response, parts),
                    ("dropbox", _) => Dropbox(request, aContext.Response, parts),
                    ("dav", _) => WebDav(request, aContext.Response, string.Join("/", parts.Skip(1))),
                    ("skydrive", "DELETE") => DeleteSkyDriveEntry(string.Join("/", parts.Skip(1)), request.QueryString["access_token"]),
                    ("jira", "POST") => CreateIssue(request),
                    _ => (404, Error("no such call")),
                };
            }
            catch (Exception ex)
            {
                (status, reply) = (500, Error(ex.Message));
            }
            // A null reply was sent by the call itself.
            if (reply != null)
            {
                aContext.Response.StatusCode = status;
                aContext.Response.ContentType ??= "application/json";
                Send(aContext.Response, Encoding.UTF8.GetBytes(reply));
            }
            aContext.Response.Close();
        }

        private static (int, string) Send(HttpListenerResponse aResponse, byte[] aBytes)
        {
            aResponse.OutputStream.Write(aBytes, 0, aBytes.Length);
            return (200, null);
        }

        private static string Error(string aMessage) => JsonSerializer.Serialize(new { error = new { message = aMessage } });

        private (int, string) DeleteDriveEntry(string[] aParts, string aKey, string aAuthorization)
        {
            if (string.IsNullOrEmpty(aKey) || aAuthorization == null || !aAuthorization.StartsWith("Bearer "))
                return (401, Error("key and token needed"));
            // drive/v2/files/{id}[/parents/{parent}]
            var id = aParts[3];
            // With a parents/{parent} segment, the matching entries are still removed from disk.
            // Drive's parents.delete, by contrast, only drops that parent link and leaves the file
            // in place.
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

        /// <summary>The full path of a path under the folder; a path that leaves the folder is refused.</summary>
        private string Local(string aRelative)
        {
            var top = Path.GetFullPath(root).TrimEnd('/');
            var path = Path.GetFullPath(Path.Combine(top, (aRelative ?? "").Trim('/'))).TrimEnd('/');
            if (path != top && !path.StartsWith(top + "/"))
                throw new UnauthorizedAccessException("outside the folder: " + aRelative);
            return path;
        }

        /// <summary>The path under the folder, without a leading slash.</summary>
        private string Relative(string aPath) => Path.GetRelativePath(root, aPath) is var r && r == "." ? "" : r;

        private static string Json(object aValue) =>
            JsonSerializer.Serialize(aValue, new JsonSerializerOptions { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull });

        private static byte[] Body(HttpListenerRequest aRequest)
        {
            using (var bytes = new MemoryStream())
            {
                aRequest.InputStream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        private (int, string) Drive(HttpListenerRequest aRequest, HttpListenerResponse aResponse, string[] aParts)
        {
            // drive/v2/content/{path} is a download address: the file's path stands for the token.
            if (aParts.Length > 3 && aParts[2] == "content")
            {
                var file = Local(string.Join("/", aParts.Skip(3)));
                return File.Exists(file) ? Send(aResponse, File.ReadAllBytes(file)) : (404, Error("file not found"));
            }
            var authorization = aRequest.Headers["Authorization"];
            if (string.IsNullOrEmpty(aRequest.QueryString["key"]) || authorization == null || !authorization.StartsWith("Bearer "))
                return (401, Error("key and token needed"));
            var url = aRequest.Url.GetLeftPart(UriPartial.Authority) + "/";
            switch (aRequest.HttpMethod)
            {
                case "GET":
                    // Only a q of exactly the form '{id}' in parents is understood. Any other
                    // Drive query leaves the id empty, finds nothing and gets a 404, where Drive
                    // would evaluate the query.
                    var folder = FindDriveEntry(Regex.Match(aRequest.QueryString["q"] ?? "", "^'(.*)' in parents$").Groups[1].Value);
                    if (folder == null || !Directory.Exists(folder))
                        return (404, Error("folder not found"));
                    // All entries come back in one answer with no nextPageToken, while Drive's
                    // files.list pages its results.
                    return (200, Json(new { kind = "drive#fileList", items = Directory.EnumerateFileSystemEntries(folder).Select(p => DriveFile(p, url)) }));
                case "POST":
                    var fields = JsonDocument.Parse(Encoding.UTF8.GetString(Body(aRequest))).RootElement;
                    // Only the first parent is read, though Drive v2 accepts several parents for
                    // one file.
                    var parent = FindDriveEntry(fields.GetProperty("parents")[0].GetProperty("id").GetString());
                    if (parent == null)
                        return (404, Error("folder not found"));
                    var path = Path.Combine(parent, fields.GetProperty("title").GetString());
                    if (fields.GetProperty("mimeType").GetString() == "application/vnd.google-apps.folder")
                        Directory.CreateDirectory(path);
                    else
                        File.WriteAllBytes(path, new byte[0]);
                    return (200, Json(DriveFile(path, url)));
                case "PUT":
                    var target = FindDriveEntry(aParts[4]);
                    if (target == null || !File.Exists(target))
                        return (404, Error("file not found: " + aParts[4]));
                    File.WriteAllBytes(target, Body(aRequest));
                    return (200, Json(DriveFile(target, url)));
            }
            return (405, Error("no such call"));
        }

        /// <summary>The file or folder with that id (its name), or the folder itself for 'root'.</summary>
        private string FindDriveEntry(string aId) => aId == "root" ? root
            : Directory.EnumerateFileSystemEntries(root, "*", SearchOption.AllDirectories).FirstOrDefault(p => Path.GetFileName(p) == aId);

        private object DriveFile(string aPath, string aUrl)
        {
            var directory = Directory.Exists(aPath);
            return new
            {
                kind = "drive#file",
                id = Path.GetFileName(aPath),
                title = Path.GetFileName(aPath),
                mimeType = directory ? "application/vnd.google-apps.folder" : "application/octet-stream",
                downloadUrl = directory ? null : aUrl + "drive/v2/content/" + string.Join("/", Relative(aPath).Split('/').Select(Uri.EscapeDataString)),
                createdDate = File.GetCreationTimeUtc(aPath).ToString("o"),
                modifiedDate = File.GetLastWriteTimeUtc(aPath).ToString("o"),
                editable = true,
            };
        }

        private (int, string) Dropbox(HttpListenerRequest aRequest, HttpListenerResponse aResponse, string[] aParts)
        {
            var authorization = aRequest.Headers["Authorization"];
            if (authorization == null || !authorization.StartsWith("OAuth ") || !authorization.Contains("oauth_token=\""))
                return (401, Error("OAuth token needed"));
            // dropbox/1/{call}/dropbox/{path}, or dropbox/1/fileops/{operation}?path=P
            var call = aParts[2];
            var path = Local(call == "fileops" ? aRequest.QueryString["path"] : string.Join("/", aParts.Skip(4)));
            var exists = File.Exists(path) || Directory.Exists(path);
            switch (call)
            {
                case "metadata" when exists:
                    return (200, Json(DropboxMetadata(path, aRequest.QueryString["list"] != "false")));
                case "files" when File.Exists(path):
                    aResponse.Headers["x-dropbox-metadata"] = Json(DropboxMetadata(path, false));
                    return Send(aResponse, File.ReadAllBytes(path));
                case "files_put" when Directory.Exists(Path.GetDirectoryName(path)) && !Directory.Exists(path):
                    File.WriteAllBytes(path, Body(aRequest));
                    return (200, Json(DropboxMetadata(path, false)));
                case "fileops" when aParts[3] == "create_folder":
                    if (exists)
                        return (403, Error("already exists"));
                    Directory.CreateDirectory(path);
                    return (200, Json(DropboxMetadata(path, false)));
                case "fileops" when aParts[3] == "delete" && exists:
                    var metadata = Json(DropboxMetadata(path, false));
                    Delete(path);
                    return (200, metadata);
            }
            return (404, Error("not found: " + Relative(path)));
        }

        private object DropboxMetadata(string aPath, bool aList)
        {
            var directory = Directory.Exists(aPath);
            var bytes = directory ? 0 : new FileInfo(aPath).Length;
            // The metadata carries no rev field, which Dropbox's v1 answers include for files.
            return new
            {
                path = "/" + Relative(aPath),
                is_dir = directory,
                bytes,
                size = bytes + " bytes",
                root = "dropbox",
                modified = File.GetLastWriteTimeUtc(aPath).ToString("r"),
                contents = directory && aList ? Directory.EnumerateFileSystemEntries(aPath).Select(p => DropboxMetadata(p, false)) : null,
            };
        }

        private static readonly XNamespace Dav = "DAV:";

        private (int, string) WebDav(HttpListenerRequest aRequest, HttpListenerResponse aResponse, string aRelative)
        {
            var path = Local(aRelative);
            var directory = Directory.Exists(path);
            var exists = directory || File.Exists(path);
            var parentExists = Directory.Exists(Path.GetDirectoryName(path));
            switch (aRequest.HttpMethod)
            {
                case "PROPFIND" when exists:
                    var entries = new List<string> { path };
                    // Any Depth other than 0, including infinity, lists only direct children,
                    // whereas WebDAV's Depth infinity asks for every descendant.
                    if (directory && aRequest.Headers["Depth"] != "0")
                        entries.AddRange(Directory.EnumerateFileSystemEntries(path));
                    aResponse.ContentType = "application/xml";
                    // The request body is not read, so the same three properties come back
                    // whatever a PROPFIND asks for. WebDAV servers answer with the properties the
                    // body names.
                    return (207, new XDocument(new XElement(Dav + "multistatus", new XAttribute(XNamespace.Xmlns + "d", Dav), entries.Select(DavResponse))).ToString());
                case "GET" when File.Exists(path):
                    return Send(aResponse, File.ReadAllBytes(path));
                case "PUT" when !directory && parentExists:
                    File.WriteAllBytes(path, Body(aRequest));
                    return (exists ? 204 : 201, "");
                case "MKCOL" when !exists && parentExists:
                    Directory.CreateDirectory(path);
                    return (201, "");
                case "MKCOL" or "PUT":
                    return (exists ? 405 : 409, "");
                case "DELETE" when exists:
                    Delete(path);
                    return (204, "");
            }
            return (404, "");
        }

        private XElement DavResponse(string aPath)
        {
            var directory = Directory.Exists(aPath);
            var relative = Relative(aPath);
            var href = "/dav/" + string.Join("/", relative.Split('/').Select(Uri.EscapeDataString)) + (directory && relative != "" ? "/" : "");
            return new XElement(Dav + "response",
                new XElement(Dav + "href", href),
                new XElement(Dav + "propstat",
                    new XElement(Dav + "prop",
                        new XElement(Dav + "resourcetype", directory ? new XElement(Dav + "collection") : null),
                        directory ? null : new XElement(Dav + "getcontentlength", new FileInfo(aPath).Length),
                        new XElement(Dav + "getlastmodified", File.GetLastWriteTimeUtc(aPath).ToString("r"))),
                    new XElement(Dav + "status", "HTTP/1.1 200 OK")));
        }
    }
}
