using System;
using System.IO;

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

		/// <summary>
		/// The name of this file.
		/// </summary>
		public override string Name { get; }

		/// <summary>
		/// The path to this file.
		/// </summary>
		public override string Path { get; }

		/// <summary>
		/// The length of this file.
		/// </summary>
		public override long Length { get; }

		/// <summary>
		/// The creation date of this file.
		/// </summary>
		public override DateTime CreationDate { get; }

		/// <summary>
		/// The last modified date of this file.
		/// </summary>
		public override DateTime ModifiedDate { get; }

		/// <summary>
		/// The path of this file's directory.
		/// </summary>
		public override string DirectoryName { get; }

		/// <summary>
		/// Runs when a write stream on this file reports an update, so cached file details can
		/// follow.
		/// </summary>
		private void HandleFileUpdated() {}
	}
}
