/*
 * Sets up the local paths and directories the drawing browser works with. Application support,
 * caches, libraries and fonts sit under the local application data folder, and templates under the
 * documents path. Recent, starred and cloud items get their own directory objects. Everything is
 * built once in the constructor and read through getters, and the path setters are private. The
 * recent and starred directories are views over managers that keep their lists in text files under
 * application support.
 */
namespace Meltetix.TouchDraw
{
    using System;
    using System.IO;
    using Meltetix.TouchDraw.Chooser;
    using GalviZo.Local;
    using Meltetix.TouchDraw.Services;
    using GalviZo;

    public class TD1MTVirtualFileSystemService : TDVirtualFileSystemService
    {
        private VFSDirectory documentsDirectory;
        private VFSDirectory recentDocumentsDirectory;
        private VFSDirectory favoriteDocumentsDirectory;
        private VFSDirectory cloudServicesDirectory;
        private VFSDirectory applicationSupportDirectory;
        private VFSDirectory librariesDirectory;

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
                this.applicationSupportPath = value;
            }
        }

        public string CachesPath
        {
            get { return this.cachesPath; }
            private set
            {
                this.cachesPath = value;
            }
        }

        public string DocumentsPath
        {
            get { return this.documentsPath; }
            private set
            {
                this.documentsPath = value;
            }
        }

        public string LibrariesPath
        {
            get { return this.librariesPath; }
            private set
            {
                this.librariesPath = value;
            }
        }

        public string TemplatesPath
        {
            get { return this.templatesPath; }
            private set
            {
                this.templatesPath = value;
            }
        }

        public string FontsPath
        {
            get { return this.fontsPath; }
            private set
            {
                this.fontsPath = value;
            }
        }

        private readonly RecentDrawingsManager recentDrawings;
        private readonly StarredDrawingsManager starredDrawings;

        /// <summary>
        /// Documents are the user's drawings; the lists of recent and starred drawings and the
        /// libraries are kept with the application's support files, the recent list capped at 20.
        /// </summary>
        public TD1MTVirtualFileSystemService()
            : base()
        {
            // DoNotVerify returns the path without checking for or creating the folder.
            string vLocal = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify);
            ApplicationSupportPath = Path.Combine(vLocal, "Application Support");
            CachesPath = Path.Combine(vLocal, "Caches");
            DocumentsPath = TDConstants.DocumentsDirectoryPath;
            LibrariesPath = Path.Combine(ApplicationSupportPath, "Libraries");
            // Templates are kept inside the documents folder, with the user's drawings.
            TemplatesPath = Path.Combine(DocumentsPath, "Templates");
            FontsPath = Path.Combine(ApplicationSupportPath, "Fonts");

            this.documentsDirectory = TDConstants.VirtualDocumentsDirectory;
            // Directory.CreateDirectory makes the support folder if it is missing and does nothing
            // if it exists, so the list files below have a folder to live in.
            this.applicationSupportDirectory = new LocalDirectory(Directory.CreateDirectory(ApplicationSupportPath));
            // The libraries folder is wrapped as it is, without being created.
            this.librariesDirectory = new LocalDirectory(new DirectoryInfo(LibrariesPath));
            // A named virtual directory with no folder behind it.
            this.cloudServicesDirectory = new VirtualDirectory("Cloud Services");
            // The manager resolves its entries against the documents directory.
            this.recentDrawings = new RecentDrawingsManager(this.documentsDirectory, Path.Combine(ApplicationSupportPath, "RecentDrawings.txt")) { MaxEntries = 20 };
            this.starredDrawings = new StarredDrawingsManager(this.documentsDirectory, Path.Combine(ApplicationSupportPath, "StarredDrawings.txt"));
            // The recent and starred directories present the managers' lists as folders.
            this.recentDocumentsDirectory = new RecentDrawingsDirectory(this.recentDrawings);
            this.favoriteDocumentsDirectory = new StarredDrawingsDirectory(this.starredDrawings);
        }

        public RecentDrawingsManager RecentDrawings
        {
            get { return this.recentDrawings; }
        }

        public StarredDrawingsManager StarredDrawings
        {
            get { return this.starredDrawings; }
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

        public VFSDirectory PreferencesDirectory
        {
            // Preferences are the application support folder.
            get { return this.applicationSupportDirectory; }
        }
    }
}
