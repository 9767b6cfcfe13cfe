using System;
using System.Collections.Generic;
using GalviZo;
using Meltetix.Document;

namespace Meltetix.TouchDraw
{
	/// <summary>
	/// The documents open in the editor, each under the key of its file: the absolute hash of its
	/// folder's path followed by the absolute hash of its stored name.
	/// </summary>
	public class DocumentCache
	{
		private static DocumentCache manager;
		private readonly List<DocumentHandle> handles = new List<DocumentHandle> ();

		/// <summary>
		/// The cache, once a document has been opened.
		/// </summary>
		public static DocumentCache Manager {
			get { return manager; }
		}

		public static IEnumerable<DocumentHandle> AllCachedDocuments {
			get { return manager == null ? new DocumentHandle [0] : manager.handles.ToArray (); }
		}

		public static string KeyOf (VFSFile aFile)
		{
			return Math.Abs (aFile.DirectoryName.GetHashCode ()) + Math.Abs (aFile.LocalName.GetHashCode ()) + "";
		}

		/// <summary>
		/// Keeps the document opened from the file until it is closed.
		/// </summary>
		public static DocumentHandle Open (VFSFile aFile, EWDocument aDocument)
		{
			if (manager == null)
				manager = new DocumentCache ();
			DocumentHandle vHandle = new DocumentHandle (KeyOf (aFile), aDocument);
			manager.handles.Add (vHandle);
			return vHandle;
		}

		public static void Close (DocumentHandle aHandle)
		{
			if (manager != null)
				manager.handles.Remove (aHandle);
		}
	}

	/// <summary>
	/// An open document; ShouldSave says that its stored data changed and it is to be written back.
	/// </summary>
	public class DocumentHandle
	{
		public DocumentHandle (string aKey, EWDocument aDocument)
		{
			Key = aKey;
			Document = aDocument;
		}

		public string Key { get; private set; }

		public EWDocument Document { get; private set; }

		public bool ShouldSave { get; set; }
	}
}
