namespace Meltetix.TouchDraw
{
    using Meltetix.TouchDraw.Common.VFS.Recent;
    using Meltetix.TouchDraw.Managers;
    using Meltetix.TouchDraw.Services;
    using GalviZo;
    using GalviZo.Cloud;
    using GalviZo.Dropbox;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;
    using Xamarin.Auth;

    /// <summary>
    /// Builds and exposes the app's virtual folders: documents, recent, favourites, cloud services,
    /// preferences and libraries.
    /// </summary>
    public class TD1MTVirtualFileSystemService : TDVirtualFileSystemService
    {
        private VFSDirectory documentsDirectory;
        private VFSDirectory recentDocumentsDirectory;
        private VFSDirectory favoriteDocumentsDirectory;
        private VFSDirectory cloudServicesDirectory;
        private VFSDirectory applicationSupportDirectory;
        private VFSDirectory librariesDirectory;

        /// <summary>
        /// Absolute paths for each storage area; each can be set only from inside this class.
        /// </summary>
        private string applicationSupportPath;
        private string cachesPath;
        private string documentsPath;
        private string librariesPath;
        private string templatesPath;
        private string fontsPath;

        public string ApplicationSupportPath
        {
            get { return this.applicationSupportPath; }
            private set
            {
            }
        }

        public string CachesPath
        {
            get { return this.cachesPath; }
            private set
            {
            }
        }

        public string DocumentsPath
        {
            get { return this.documentsPath; }
            private set
            {
            }
        }

        public string LibrariesPath
        {
            get { return this.librariesPath; }
            private set
            {
            }
        }

        public string TemplatesPath
        {
            get { return this.templatesPath; }
            private set
            {
            }
        }

        public string FontsPath
        {
            get { return this.fontsPath; }
            private set
            {
            }
        }

        public TD1MTVirtualFileSystemService()
            : base()
        {
        }

        public VFSDirectory DocumentsDirectory
        {
            get { return this.documentsDirectory; }
        }

        public VFSDirectory LibrariesDirectory
        {
            get { return this.librariesDirectory; }
        }

        public VFSDirectory RecentDocumentsDirectory
        {
            get { return this.recentDocumentsDirectory; }
        }

        public VFSDirectory FavoriteDocumentsDirectory
        {
            get { return this.favoriteDocumentsDirectory; }
        }

        public VFSDirectory CloudServicesDirectory
        {
            get { return this.cloudServicesDirectory; }
        }

        /// <summary>
        /// Preferences are served from the application support directory.
        /// </summary>
        public VFSDirectory PreferencesDirectory
        {
            get { return this.applicationSupportDirectory; }
        }
    }
}
