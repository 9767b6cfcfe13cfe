using System;
using System.IO;
using System.Threading.Tasks;

namespace GalviZo.Local
{
	/// <summary>
	/// Implements a file on the local file system.
	/// </summary>
	public class LocalFile : VFSFile
	{
		/// <summary>
		/// The backing <see cref="FileInfo"/> object.
		/// </summary>
		private FileInfo fileInfo;

		public LocalFile(FileInfo aFileInfo, VFSDirectory aParentDirectory) : base(aParentDirectory)
		{
			fileInfo = aFileInfo;
		}

		/// <summary>
		/// The name of this file.
		/// </summary>
		public override string Name { get { return fileInfo.Name; } }

		/// <summary>
		/// The path to this file.
		/// </summary>
		public override string Path { get { return fileInfo.FullName; } }

		/// <summary>
		/// The length of this file.
		/// </summary>
		public override long Length { get { return fileInfo.Length; } }

		/// <summary>
		/// The creation date of this file.
		/// </summary>
		public override DateTime CreationDate { get { return fileInfo.CreationTime; } }

		/// <summary>
		/// The last modified date of this file.
		/// </summary>
		public override DateTime ModifiedDate { get { return fileInfo.LastWriteTime; } }

		/// <summary>
		/// The path of this file's directory.
		/// </summary>
		public override string DirectoryName { get { return fileInfo.DirectoryName; } }

		public override Task<Stream> GetInputStreamAsync()
		{
			return Task.FromResult<Stream>(fileInfo.OpenRead());
		}

		/// <summary>
		/// Replaces the file's content; a file not yet on the disk is reported as new when the
		/// stream is closed.
		/// </summary>
		public override Task<Stream> GetOutputStreamAsync(bool notifyOnClose = true, Action<long> progressCallback = null)
		{
			fileInfo.Refresh();
			bool vNew = !fileInfo.Exists;
			Stream vStream = new FileStream(fileInfo.FullName, FileMode.Create, FileAccess.Write);
			return Task.FromResult<Stream>(new VFSStream(this, vStream, vNew, notifyOnClose, HandleFileUpdated, progressCallback));
		}

		/// <summary>
		/// Renames the file on the disk; false when the name is taken.
		/// </summary>
		public override Task<bool> RenameAsync(string name)
		{
			string vPath = System.IO.Path.Combine(fileInfo.DirectoryName, name);
			if (File.Exists(vPath) || Directory.Exists(vPath))
				return Task.FromResult(false);
			string vPreviousName = Name;
			fileInfo.MoveTo(vPath);
			OnRenamed(vPreviousName);
			return Task.FromResult(true);
		}

		/// <summary>
		/// Deletes the file; false when it is not on the disk.
		/// </summary>
		protected override Task<bool> DeleteAsyncImpl()
		{
			fileInfo.Refresh();
			if (!fileInfo.Exists)
				return Task.FromResult(false);
			fileInfo.Delete();
			return Task.FromResult(true);
		}

		/// <summary>
		/// Runs when a write stream on this file reports an update, so cached file details can
		/// follow.
		/// </summary>
		private void HandleFileUpdated()
		{
			fileInfo.Refresh();
		}
	}
}
