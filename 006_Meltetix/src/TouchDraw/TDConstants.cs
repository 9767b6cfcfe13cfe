/*
 * Resolves the app's folder paths once, in the static constructor, and hands them out as strings
 * or as new DirectoryInfo objects. It also builds virtual folders for the browser: a cached root
 * over the drawings folder, an uncached copy of that root, and a cached Recent folder whose
 * contents an interceptor rebuilds from the recent-files list.
 */
using System;
using System.IO;
using IxdeRia.Core;
using GalviZo;
using Meltetix.TouchDraw.Registration;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Chooser;

namespace Meltetix.TouchDraw
{
	public static class TDConstants
	{
		private static readonly string legacyPreviewDirectoryPath;
		private static readonly string previewDirectoryPath;
		private static readonly string issueDirectoryPath;
		private static readonly string tempDirectoryPath;
		private static readonly string documentsDirectoryPath;
		
		private static VFSDirectory documentsDirectory;
		private static VirtualDirectory recentDocuments;
		
		static TDConstants ()
		{
			// The folders are named whether or not they exist yet; they are made when first written.
			// The legacy and current preview folders are separate, so clearing one leaves the
			// other intact.
			legacyPreviewDirectoryPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "PreviewsSmall");
			previewDirectoryPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Previews");
			// Unlike the other folders, the issue folder sits under ApplicationData rather than
			// LocalApplicationData, as Temp/Issue.
			issueDirectoryPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Temp/Issue");
			tempDirectoryPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Temp");
			documentsDirectoryPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify), "Drawings");
			
			documentsDirectory = null;
			recentDocuments = null;
		}
		
		public static string DocumentsDirectoryPath {
			get {
				return documentsDirectoryPath;
			}
		}
		
		public static VFSDirectory VirtualDocumentsDirectory {
		get {
				// The root is built on first read and then reused, so all callers share the same
				// object and its edit and delete permissions.
				if (documentsDirectory == null) {
					VFSDirectory vDir = VFSDirectory.CreateRoot ("User", DocumentsDirectory);
					vDir.CanUserEditDirectory = true;
					vDir.CanUserDelete = true;

					documentsDirectory = vDir;
				}
				
				return documentsDirectory;
			}
		}
		
		public static VFSDirectory VirtualDocumentsDirectoryAllFiles {
			get {
				// A new root with the same permissions is built on every read, so it is never the
				// object that VirtualDocumentsDirectory returns.
				VFSDirectory vDir = VFSDirectory.CreateRoot ("User", DocumentsDirectory);
				vDir.CanUserEditDirectory = true;
				vDir.CanUserDelete = true;
				return vDir;
			}
		}
		
		public static VirtualDirectory RecentDocuments {
			get {
				if (recentDocuments == null) {
					recentDocuments = new VirtualDirectory (0, null, "Recent");
					recentDocuments.IconName = "VFSFileSystem/Browser/RecentlyEditedIcon.png";
					recentDocuments.CanUserEditDirectory = false;
					
					// The interceptor empties the folder and refills it from
					// RecentUtil.RecentlyEditedFiles, then marks it loaded and returns true.
					recentDocuments.AddInterceptor (null, (aDirectory => {
						VirtualDirectory vDir = aDirectory as VirtualDirectory;
						vDir.Clear ();

						// Load all the recent files and convert them to VFS files
						foreach (RecentFile vRecentFile in RecentUtil.RecentlyEditedFiles) {
							VFSFile vFile;
							// A recent entry without template data becomes a VirtualFile under its
							// id, titled by its Title or, when that is null, by the file name of
							// its SubPath. An entry with template data is built by
							// TDApp.CreateFile.
							if (vRecentFile.TemplateData == null) {
								string vTitle = vRecentFile.Title;
								if (vTitle == null)
									vTitle = Path.GetFileName (vRecentFile.SubPath);

								vFile = new VirtualFile (vRecentFile.Id, vTitle, null);
								vFile.TemplateData = vRecentFile.TemplateData;
								vFile.Initialize (TDFilePreviewProvider.INSTANCE);
							}
							else {
								vFile = TDApp.Singleton.CreateFile (vRecentFile.TemplateData, vRecentFile.Title);
							}

							// Each file keeps its recent entry's SubPath in UserInfo under
							// "SubPath".
							vFile.UserInfo.Add ("SubPath", vRecentFile.SubPath);
							
							vDir.AddFile (vFile);
						}

						vDir.IsLoaded = true;
						return true;
						// Do the loading on the main thread to avoid interlocking issues with the "loading..." cell
					}), true);
					
					// The folder is marked loaded at creation, before the interceptor has run.
					recentDocuments.IsLoaded = true;
				}
				
				return recentDocuments;
			}
		}
		
		public static DirectoryInfo DocumentsDirectory {
			get {
				// A new DirectoryInfo is made on each read, so its Exists reflects the disk at
				// that moment. LegacyPreviewDirectory and the other DirectoryInfo properties below
				// work the same way.
				return new DirectoryInfo (DocumentsDirectoryPath);
			}
		}
		
		public static string PreviewDirectoryPath {
			get {
				return previewDirectoryPath;
			}
		}
		
		public static string IssueDirectoryPath {
			get {
				return issueDirectoryPath;
			}
		}
		
		public static string TempDirectoryPath {
			get {
				return tempDirectoryPath;
			}
		}
		
		public static DirectoryInfo LegacyPreviewDirectory {
			get {
				return new DirectoryInfo (legacyPreviewDirectoryPath);
			}
		}
		
		public static DirectoryInfo PreviewDirectory {
			get {
				return new DirectoryInfo (previewDirectoryPath);
			}
		}
		
		public static DirectoryInfo TempDirectory {
			get {
				return new DirectoryInfo (TempDirectoryPath);
			}
		}
		
		/// <summary>
		/// The documents shipped with the program, in its folder.
		/// </summary>
		public static string InitialDocumentsDirectoryPath {
			get {
				// Resolved relative to the app's base directory on each read.
				return Path.Combine (System.AppContext.BaseDirectory, "TouchDraw/Resources/DefaultDocuments");
			}
		}
	}
}
