using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalviZo.Cloud;
using Meltetix.Cloud.Dropbox;

namespace GalviZo
{
    /// <summary>
    /// The user's Dropbox as folders of the virtual file system, through the Dropbox client.
    /// </summary>
    public class DropboxStorage : CloudDrive
    {
        public static readonly DropboxStorage Instance = new DropboxStorage();

        /// <summary>
        /// What signing in to Dropbox gives. Signing in is not part of the program: this token
        /// stands in for it (the stand-in server takes any).
        /// </summary>
        public static AccessToken SignIn = new AccessToken("app-key", "secret", "signed-in", "signed-in-secret");

        private AccessToken token;
        private int synching;

        /// <summary>
        /// The top folder of the Dropbox; null until signed in.
        /// </summary>
        public CloudDirectory Root { get; private set; }

        /// <summary>
        /// Signs in with the keys and token given; a null one is taken from what signing in gives.
        /// shown runs once the sign-in is on screen.
        /// </summary>
        public Task Login(string aConsumerKey, string aConsumerSecret, string aToken, string aTokenSecret, Action shown = null)
        {
            if (shown != null)
                shown();
            token = new AccessToken(aConsumerKey ?? SignIn.ConsumerKey, aConsumerSecret ?? SignIn.ConsumerSecret,
                                    aToken ?? SignIn.OAuthToken, aTokenSecret ?? SignIn.OAuthTokenSecret);
            Root = new CloudDirectory(this, new CloudEntry { Id = "/", IsDirectory = true }, "Dropbox", "Dropbox");
            return Task.CompletedTask;
        }

        /// <summary>
        /// True while folders are being brought up to date with the Dropbox.
        /// </summary>
        public Task<bool> Synching()
        {
            return Task.FromResult(synching > 0);
        }

        /// <summary>
        /// Reads a Dropbox folder's entries again after it was edited; other folders are left alone.
        /// </summary>
        public async Task UpdateLibrary(VFSDirectory aDirectory)
        {
            CloudDirectory vDirectory = aDirectory as CloudDirectory;
            if (vDirectory == null)
                return;
            synching++;
            try
            {
                await vDirectory.ReloadAsync();
            }
            finally
            {
                synching--;
            }
        }

        public Task<IList<CloudEntry>> ListAsync(CloudEntry aFolder)
        {
            return Task.Run(() => (IList<CloudEntry>)DropboxApi.GetMetadata(token, aFolder.Id).Contents.Where(m => !m.Deleted).Select(Entry).ToList());
        }

        public Task<byte[]> ReadAsync(CloudEntry aFile)
        {
            return Task.Run(() => DropboxApi.GetFile(token, aFile.Id).Data);
        }

        public Task<CloudEntry> WriteAsync(CloudEntry aFolder, string aName, CloudEntry aFile, byte[] aData)
        {
            return Task.Run(() => Entry(DropboxApi.PutFile(token, aFolder.Id.TrimEnd('/') + "/" + aName, aData)));
        }

        public Task<CloudEntry> CreateFolderAsync(CloudEntry aFolder, string aName)
        {
            return Task.Run(() => Entry(DropboxApi.CreateFolder(token, aFolder.Id.TrimEnd('/') + "/" + aName)));
        }

        public Task DeleteAsync(CloudEntry aEntry)
        {
            return Task.Run(() => DropboxApi.Delete(token, aEntry.Id));
        }

        private static CloudEntry Entry(Metadata aMetadata)
        {
            return new CloudEntry
            {
                Id = aMetadata.Path, Name = aMetadata.Path.Substring(aMetadata.Path.LastIndexOf('/') + 1), IsDirectory = aMetadata.Directory,
                Length = aMetadata.Bytes, Modified = aMetadata.Modified.Value
            };
        }
    }
}
