/*
 * Supplies the app's virtual directories and storage paths. Each directory property builds its
 * directory on first read, names it, and returns that same instance afterwards. Four of them come
 * from the root of a store disk, while DocumentsDirectory and LibrariesDirectory are created
 * directly. The path properties have private setters, so only this class can change them.
 */
using Meltetix.Exceptions;
using Meltetix.CommonMonoTouch.IO;
using GalviZo;
using GalviZo.Std;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Meltetix.TouchDraw.Services;
using Meltetix.TouchDraw.Figures;
using Meltetix.Diagnostics;
using Meltetix.Net.Spi;
using Meltetix.TouchDraw.Editor;
using Meltetix.Exceptions.General;
using Meltetix.Reflection;
using MonoTouch.ObjCRuntime;
using Meltetix.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Meltetix.TouchDraw.Standard.FS;

namespace Meltetix.TouchDraw.Services {
	public class TDMTVirtualFileSystemService : TDVirtualFileSystemService {

		/// <summary>
		/// Each cached directory field stays null until its property is first read, and keeps that
		/// instance from then on.
		/// </summary>
		private VFSDirectory documentsDirectory;

		private VFSDirectory recentDocumentsDirectory;

		private VFSDirectory favoriteDocumentsDirectory;

		private VFSDirectory cloudServicesDirectory;

		/// <summary>
		/// Backs PreferencesDirectory, which holds the application support disk's root.
		/// </summary>
		private VFSDirectory applicationSupportDirectory;

		private VFSDirectory librariesDirectory;

		private string applicationSupportPath;

		private string cachesPath;

		private string documentsPath;

		private string librariesPath;

		private string templatesPath;

		private string fontsPath;

		public string ApplicationSupportPath {
			get {
				return this.applicationSupportPath;
			}
			private set {
				this.applicationSupportPath = value;
			}
		}

		public string CachesPath {
			get {
				return this.cachesPath;
			}
			private set {
				this.cachesPath = value;
			}
		}

		public string DocumentsPath {
			get {
				return this.documentsPath;
			}
			private set {
				this.documentsPath = value;
			}
		}

		public string LibrariesPath {
			get {
				return this.librariesPath;
			}
			private set {
				this.librariesPath = value;
			}
		}

		public string TemplatesPath {
			get {
				return this.templatesPath;
			}
			private set {
				this.templatesPath = value;
			}
		}

		public string FontsPath {
			get {
				return this.fontsPath;
			}
			private set {
				this.fontsPath = value;
			}
		}

		public VFSDirectory DocumentsDirectory {
			get {
				if (this.documentsDirectory == null) {
					// The local documents directory gets the fixed name "Local", unlike
					// LibrariesDirectory, whose name is taken from LibrariesPath.
					this.documentsDirectory = new DocumentsDirectory ();
					this.documentsDirectory.Name = "Local";
				}
				return this.documentsDirectory;
			}
		}

		public VFSDirectory LibrariesDirectory {
			get {
				if (this.librariesDirectory == null) {
					this.librariesDirectory = new LibrariesDirectory();
					// The name is LibrariesPath as it stands at first read. A later change to the
					// path does not rename the cached directory, and a null path gives a null
					// name.
					this.librariesDirectory.Name = this.LibrariesPath;
				}
				return this.librariesDirectory;
			}
		}

		public VFSDirectory RecentDocumentsDirectory {
			get {
				if (this.recentDocumentsDirectory == null) {
					// The disk is used only to read its root. Its name is then overwritten, so any
					// name the disk gave it is replaced.
					this.recentDocumentsDirectory = new RecentDocumentsStoreDisk ().ReadRootDirectory ();
					this.recentDocumentsDirectory.Name = "Recent Documents";
				}
				return this.recentDocumentsDirectory;
			}
		}

		public VFSDirectory FavoriteDocumentsDirectory {
			get {
				if (this.favoriteDocumentsDirectory == null) {
					this.favoriteDocumentsDirectory = new TDFavoriteStoreDisk ().ReadRootDirectory ();
					this.favoriteDocumentsDirectory.Name = "Favorite Documents";
				}
				return this.favoriteDocumentsDirectory;
			}
		}

		public VFSDirectory CloudServicesDirectory {
			get {
				if (this.cloudServicesDirectory == null) {
					this.cloudServicesDirectory = new CloudServicesStoreDisk ().ReadRootDirectory ();
					this.cloudServicesDirectory.Name = "Cloud Services";
				}
				return this.cloudServicesDirectory;
			}
		}

		/// <summary>
		/// Though named Preferences, this returns the application support disk's root, named
		/// "ApplicationSupport".
		/// </summary>
		public VFSDirectory PreferencesDirectory {
			get {
				if (this.applicationSupportDirectory == null) {
					this.applicationSupportDirectory = new ApplicationSupportDisk().ReadRootDirectory ();
					this.applicationSupportDirectory.Name = "ApplicationSupport";
				}
				return this.applicationSupportDirectory;
			}
		}
	}
}
