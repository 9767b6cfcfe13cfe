using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalviZo;
using GalviZo.Cloud;
using Meltetix.Cloud.GoogleDrive;

namespace Meltetix.Cloud.FS
{
    /// <summary>
    /// A Google Drive account as a disk of the virtual file system, through the Drive client.
    /// </summary>
    public class GoogleDriveCloudDisk : VFSDisk, CloudDrive
    {
        /// <summary>
        /// The program's API key, and the token signing in gives. Signing in to Google is not part
        /// of the program: this token stands in for it (the stand-in server takes any).
        /// </summary>
        public static string ApiKey = "app-key";
        public static string Token = "signed-in";

        /// <summary>
        /// The drive's top folder; its contents are read from the drive when it is listed.
        /// </summary>
        public override VFSDirectory ReadRootDirectory()
        {
            return new CloudDirectory(this, new CloudEntry { Id = "root", IsDirectory = true }, "Google Drive", "Google Drive");
        }

        public Task<IList<CloudEntry>> ListAsync(CloudEntry aFolder)
        {
            return Task.Run(() => (IList<CloudEntry>)DriveApi.ListFiles(ApiKey, Token, aFolder.Id).Items.Select(Entry).ToList());
        }

        public Task<byte[]> ReadAsync(CloudEntry aFile)
        {
            return Task.Run(() => DriveApi.DownloadFile(Token, aFile.Link));
        }

        public Task<CloudEntry> WriteAsync(CloudEntry aFolder, string aName, CloudEntry aFile, byte[] aData)
        {
            return Task.Run(() =>
            {
                string vId = aFile != null ? aFile.Id : DriveApi.InsertFile(ApiKey, Token, aFolder.Id, aName, "application/octet-stream").Id;
                return Entry(DriveApi.UpdateFile(ApiKey, Token, vId, aData));
            });
        }

        public Task<CloudEntry> CreateFolderAsync(CloudEntry aFolder, string aName)
        {
            return Task.Run(() => Entry(DriveApi.InsertFile(ApiKey, Token, aFolder.Id, aName, DriveApi.FolderMimeType)));
        }

        public Task DeleteAsync(CloudEntry aEntry)
        {
            return Task.Run(() => DriveApi.DeleteFile(ApiKey, Token, aEntry.Id));
        }

        private CloudEntry Entry(DriveFile aFile)
        {
            return new CloudEntry { Id = aFile.Id, Name = aFile.Title, IsDirectory = aFile.MimeType == DriveApi.FolderMimeType, Link = aFile.DownloadUrl, Modified = aFile.ModifiedDate };
        }
    }
}
