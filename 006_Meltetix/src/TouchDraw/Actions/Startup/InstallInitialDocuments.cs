/*
 * Copies the shipped template documents into the user's drawings folder on first launch, then
 * records that in settings so later launches skip it. InstallDocumentsWithoutCheck copies every
 * .json file, replacing any with the same name, and then writes a small text marker file into the
 * drawings folder.
 */
using System;
using System.IO;
using System.Text;
using Meltetix.TouchDraw.Registration;
using Meltetix.Common;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class InstallInitialDocuments
	{
		/// <summary>
		/// Installs the documents shipped with the program on the first start only.
		/// </summary>
		public static void Action ()
		{
			if (TDSettings.InitialDocumentsInstalled)
				return;

			// The flag is set only after the copy returns, so an exception here leaves it false
			// and the install runs again on the next launch.
			InstallDocumentsWithoutCheck ();
			TDSettings.InitialDocumentsInstalled = true;
		}
		
		public static void InstallDocumentsWithoutCheck ()
		{
			DateTime vStart = DateTime.Now;
			
			CopyFiles (TDConstants.InitialDocumentsDirectoryPath, TDConstants.DocumentsDirectoryPath);

			// Write info about the document file location
			Stream vStream = FileUtil.OpenWriteFileStream (TDConstants.DocumentsDirectoryPath, "DocumentsLocation.txt");
			StreamWriter vWriter = new StreamWriter (vStream, Encoding.UTF8);
			vWriter.WriteLine ("Byttat i iOS 5");
			vWriter.Close ();
		}
		
		private static void CopyFiles (string aSourceDirectory, string aTargetDirectory)
		{
			Directory.CreateDirectory (aTargetDirectory);

			string[] vTemplates = Directory.GetFiles (aSourceDirectory, "*.json");
			foreach (string vTemplate in vTemplates) {
				System.IO.FileInfo vSourceFile = new System.IO.FileInfo (vTemplate);
				string vTargetPath = Path.Combine (aTargetDirectory, vSourceFile.Name);
				File.Copy (vSourceFile.FullName, vTargetPath, true);
			}
		}
	}
}
