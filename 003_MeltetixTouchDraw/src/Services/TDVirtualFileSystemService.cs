/*
 * Read-only contract for the app's virtual directories and for the file-system paths of
 * application support, caches, documents, libraries, templates and fonts.
 */
using GalviZo;

namespace Meltetix.TouchDraw.Services {
	public interface TDVirtualFileSystemService  {

		VFSDirectory DocumentsDirectory { get; }

		VFSDirectory RecentDocumentsDirectory { get; }

		VFSDirectory FavoriteDocumentsDirectory { get; }

		VFSDirectory CloudServicesDirectory { get; }

		VFSDirectory PreferencesDirectory { get; }

		VFSDirectory LibrariesDirectory { get; }

		string ApplicationSupportPath { get; }

		string CachesPath { get; }

		string DocumentsPath { get; }

		string LibrariesPath { get; }

		string TemplatesPath { get; }

		string FontsPath { get; }
	}
}
