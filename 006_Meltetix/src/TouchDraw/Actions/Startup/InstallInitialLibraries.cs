/*
 * On first launch, copies each .json file from the Templates subfolder of the drawings folder up
 * into the drawings folder itself, then marks the step done.
 */
using System;
using System.IO;
using Meltetix.Common;
using Meltetix.TouchDraw.Registration;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class InstallInitialLibraries
	{
		/// <summary>
		/// Installs the libraries on the first start only.
		/// </summary>
		public static void Action ()
		{
			if (TDSettings.InitialLibrariesInstalled)
				return;

			InstallLibrariesWithoutCheck ();
			TDSettings.InitialLibrariesInstalled = true;
		}
		
		public static void InstallLibrariesWithoutCheck ()
		{
			string vResourceDocuments = Path.Combine (TDConstants.DocumentsDirectoryPath, "Templates");

			if (Directory.Exists (vResourceDocuments))
				foreach (string vTemplate in Directory.GetFiles (vResourceDocuments, "*.json")) {
					System.IO.FileInfo vSourceFile = new System.IO.FileInfo (vTemplate);
					string vTargetPath = Path.Combine (TDConstants.DocumentsDirectoryPath, vSourceFile.Name);
					// With overwrite false, File.Copy throws when a file of that name is already
					// in the drawings folder, which ends the loop and leaves the flag unset.
					File.Copy (vSourceFile.FullName, vTargetPath, false);
				}
		}
	}
}
