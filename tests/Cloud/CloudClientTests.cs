/*
 * Exercises the cloud client classes against a local stub server that serves a temporary folder.
 * Deletions through DriveApi and SkyDriveApi are checked by looking in that folder, while the
 * list, metadata and delta parsers are fed JSON directly. xUnit builds a new instance for every
 * test, so each test gets a fresh server and folder from the constructor, and Dispose removes
 * them.
 */
using System;
using System.IO;
using System.Net;
using Meltetix.Cloud.Dropbox;
using Meltetix.Cloud.GoogleDrive;
using Meltetix.Cloud.SkyDrive;
using Newtonsoft.Json.Linq;
using Stubs.Servers;
using Xunit;

namespace Program.Tests.Cloud
{
    public class CloudClientTests : IDisposable
    {
        private readonly TempFolder folder = new TempFolder();
        private readonly ServiceServer server;

        public CloudClientTests()
        {
            server = new ServiceServer(folder.Path);
            // BaseUri is static, so every later DriveApi or SkyDriveApi call in the process goes
            // to this server until it is set again.
            DriveApi.BaseUri = server.Url + "drive/v2";
            SkyDriveApi.BaseUri = server.Url + "skydrive";
        }

        public void Dispose()
        {
            server.Dispose();
            folder.Dispose();
        }

        /// <summary>
        /// Creates a one-character file at the given path under the served folder, making any
        /// missing parent folders, and returns the full path.
        /// </summary>
        private string Touch(params string[] aParts)
        {
            var path = folder.Combine(aParts);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "x");
            return path;
        }

        [Fact]
        public void DriveDeletesFilesAndParents()
        {
            var inA = Touch("A", "f1");
            var inB = Touch("B", "f1");
            var other = Touch("B", "f2");

            // A and B both hold a file named f1; removing it from parent A must leave B's copy in
            // place.
            DriveApi.DeleteParent("key", "token", "f1", "A");
            Assert.False(File.Exists(inA));
            Assert.True(File.Exists(inB));

            DriveApi.DeleteFile("key", "token", "f2");
            Assert.False(File.Exists(other));

            // A second delete of f2 finds nothing: the client throws WebException and its response
            // carries status 404.
            var missing = Assert.Throws<WebException>(() => DriveApi.DeleteFile("key", "token", "f2"));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
        }

        [Fact]
        public void DriveParsesAListAndRegistersEachMimeTypeOnce()
        {
            var list = new DriveFileList(JObject.Parse(@"{""kind"":""drive#fileList"",""items"":[
                {""id"":""1"",""title"":""Plan"",""modifiedDate"":""2013-04-05T06:07:08.000Z"",""labels"":{""starred"":true}},
                {""id"":""2"",""title"":""Notes""}]}"));

            Assert.Equal(new[] { "Plan", "Notes" }, list.Items.ConvertAll(f => f.Title));
            Assert.Equal(new DateTime(2013, 4, 5, 6, 7, 8, DateTimeKind.Utc), list.Items[0].ModifiedDate.ToUniversalTime());
            Assert.True(list.Items[0].Labels.Starred);
            // An item without labels gives null Labels, not an empty object.
            Assert.Null(list.Items[1].Labels);

            DriveApi.RegisterMimeType(".tdx", "application/x-drawing");
            // An extension can be registered only once; registering .tdx again, even with another
            // type, throws ArgumentException.
            Assert.Throws<ArgumentException>(() => DriveApi.RegisterMimeType(".tdx", "text/plain"));
        }

        [Fact]
        public void DropboxParsesMetadataAndDeltas()
        {
            // bytes and thumb_exists arrive as strings and are read as a number and a boolean; the
            // modified text is read as 22:31:20 on 21 August 2010.
            var folderData = new Metadata(JObject.Parse(@"{""path"":""/d"",""is_dir"":true,""bytes"":""0"",""modified"":""Sat, 21 Aug 2010 22:31:20 +0000"",
                ""contents"":[{""path"":""/d/a.tdx"",""is_dir"":false,""bytes"":""1234"",""thumb_exists"":""True""}]}"));
            Assert.True(folderData.Directory);
            Assert.Equal(new DateTime(2010, 8, 21, 22, 31, 20), folderData.Modified);
            Assert.Equal(1234, folderData.Contents[0].Bytes);
            Assert.True(folderData.Contents[0].ThumbExists);
            // A file entry without contents gives an empty list rather than null.
            Assert.Empty(folderData.Contents[0].Contents);

            // Each delta entry is a [path, metadata] pair, and null metadata marks a removed path;
            // the missing reset field reads as false.
            var delta = new Delta(JObject.Parse(@"{""cursor"":""c2"",""has_more"":true,""entries"":[[""/gone"",null],[""/new"",{""path"":""/new""}]]}"));
            Assert.True(delta.HasMore);
            Assert.False(delta.Reset);
            Assert.Null(delta.Entries[0].Metadata);
            Assert.NotNull(delta.Entries[1].Metadata);
        }

        [Fact]
        public void SkyDriveDeletesAndReportsFailures()
        {
            var file = Touch("file.abc");
            Touch("folder.xyz", "inner");

            SkyDriveApi.DeleteFile("token", "file.abc");
            SkyDriveApi.DeleteDirectory("token", "folder.xyz");
            Assert.Empty(Directory.GetFileSystemEntries(folder.Path));

            var missing = Assert.Throws<Exception>(() => SkyDriveApi.DeleteFile("token", "file.abc"));
            Assert.StartsWith("NotFound: resource not found: file.abc (", missing.Message);
            // A failure other than not-found gives a fixed message instead of the server's text.
            var failed = Assert.Throws<Exception>(() => SkyDriveApi.DeleteDirectory("token", "%00"));
            Assert.Equal("Unable to delete. Please contact administrator.", failed.Message);
        }

        [Fact]
        public void SkyDriveListKeepsFilesAndFolders()
        {
            // Entries are typed by their type field: "file" gives a FileEntry, and "album" is kept
            // as a FolderEntry.
            var list = new FileList(JObject.Parse(@"{""data"":[{""id"":""f"",""name"":""a"",""type"":""file""},{""id"":""d"",""name"":""b"",""type"":""album""}]}"));

            Assert.IsType<FileEntry>(list.Data[0]);
            Assert.IsType<FolderEntry>(list.Data[1]);
        }
    }
}
