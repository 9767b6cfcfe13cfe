using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalviZo;
using Meltetix.Document;
using IxdeRia.Core;
using IxdeRia.Document;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Library model backed by files of one type in one folder; the entry list is built lazily and
	/// dropped whenever indexes go stale. The entries are the file names in name order, so a
	/// renamed library can move to another index.
	/// </summary>
	public class FileBasedLibraryModel : LibraryModel
	{
		private readonly DocumentService documentService;
		private readonly FigureSaver figureSaver;
		private readonly string filetype;
		private readonly string suffix;
		private readonly VFSDirectory directory;

		/// <summary>
		/// The libraries read so far, by file name.
		/// </summary>
		private readonly Dictionary<string, LibraryFigure> loaded = new Dictionary<string, LibraryFigure>();

		private List<string>? entries;

		private Action? invalidated;
		public event Action Invalidated
		{
			add => invalidated += value;
			remove => invalidated -= value;
		}

		private Action<int, LibraryFigure>? libraryAdded;
		public event Action<int, LibraryFigure>? LibraryAdded
		{
			add => libraryAdded += value;
			remove => libraryAdded -= value;
		}

		private Action<int>? libraryDeleted;
		public event Action<int> LibraryDeleted
		{
			add => libraryDeleted += value;
			remove => libraryDeleted -= value;
		}

		private Action<int, int, string>? libraryRenamed;
		public event Action<int, int, string>? LibraryRenamed
		{
			add => libraryRenamed += value;
			remove => libraryRenamed -= value;
		}

		private Action<int, LibraryFigure>? libraryUpdated;
		public event Action<int, LibraryFigure>? LibraryUpdated
		{
			add => libraryUpdated += value;
			remove => libraryUpdated -= value;
		}

		/// <summary>
		/// The libraries are the files of the directory; documentService opens them by their type.
		/// </summary>
		public FileBasedLibraryModel(string filetype, DocumentService documentService,
			FigureSaver figureSaver, VFSDirectory directory)
		{
			this.documentService = documentService;
			this.figureSaver = figureSaver;
			this.filetype = filetype;
			this.directory = directory;

			// The suffix is the file type with a leading dot, so "tdlib" becomes ".tdlib".
			suffix = "." + filetype;
		}

		public int LibraryCount
		{
			get
			{
				// Reading the count before the entry list is built throws instead of reporting
				// zero.
				if (entries == null) throw new InvalidOperationException();

				return entries.Count;
			}
		}

		public Task<bool> InitializeAsync()
		{
			if (entries == null)
				entries = directory.Children.Where(_ => _.IsFile && _.Name.EndsWith(suffix)).Select(_ => _.Name).OrderBy(_ => _, StringComparer.OrdinalIgnoreCase).ToList();
			return Task.FromResult(true);
		}

		public Task<bool> RefreshAsync()
		{
			InvalidateIndexes();
			return InitializeAsync();
		}

		public string GetLibraryName(int index) => Path.GetFileNameWithoutExtension(entries![index]);

		public string GetLibraryPath(int index) => Path.Combine(directory.Path, entries![index]);

		public bool IsLibraryLoaded(int index) => loaded.ContainsKey(entries![index]);

		/// <summary>
		/// A library is read once; later calls give the same library.
		/// </summary>
		public async Task<LibraryFigure> GetLibrary(int index)
		{
			string vName = entries![index];
			LibraryFigure vLibrary;
			if (!loaded.TryGetValue(vName, out vLibrary))
				loaded[vName] = vLibrary = (LibraryFigure)((FigureDocument)await documentService.Open(FileAt(index))).Figure;
			vLibrary.Name = Path.GetFileNameWithoutExtension(vName);
			return vLibrary;
		}

		public async Task<LibraryFigure> AddNewLibrary()
		{
			LibraryFigure vLibrary = LibraryFigure.Empty;
			await AddLibrary(vLibrary);
			return vLibrary;
		}

		/// <summary>
		/// The library is kept in a new file named after it; a taken name gets a number.
		/// </summary>
		public async Task<bool> AddLibrary(LibraryFigure aLibrary)
		{
			aLibrary.Name = ValidateOrCreateLibraryName(aLibrary.Name);
			VFSFile vFile = directory.CreateChildFileFromFileName(aLibrary.Name + suffix, ConflictOption.CreateNewWithSuffix);
			await Save(vFile, aLibrary);
			loaded[vFile.Name] = aLibrary;
			libraryAdded?.Invoke(Insert(vFile.Name), aLibrary);
			return true;
		}

		/// <summary>
		/// The stream holds a library as this model's files do (a library shared as aType); it is
		/// kept in a new file of this model's type.
		/// </summary>
		public async Task<LibraryFigure> AddLibrary(string aName, string aType, Stream aStream)
		{
			VFSFile vFile = directory.CreateChildFileFromFileName(ValidateOrCreateLibraryName(aName) + suffix, ConflictOption.CreateNewWithSuffix);
			using (Stream vStream = await vFile.GetOutputStreamAsync())
				await aStream.CopyToAsync(vStream);
			int vIndex = Insert(vFile.Name);
			LibraryFigure vLibrary = await GetLibrary(vIndex);
			libraryAdded?.Invoke(vIndex, vLibrary);
			return vLibrary;
		}

		public async Task<bool> DeleteLibrary(int index)
		{
			string vName = entries![index];
			if (!await FileAt(index).DeleteAsync())
				return false;
			entries.RemoveAt(index);
			loaded.Remove(vName);
			libraryDeleted?.Invoke(index);
			return true;
		}

		public async Task<bool> RenameLibrary(int index, string name)
		{
			string vOld = entries![index];
			string vName = name.SanitizeLibraryName() + suffix;
			if (!await FileAt(index).RenameAsync(vName))
				return false;
			entries.RemoveAt(index);
			LibraryFigure vLibrary;
			if (loaded.Remove(vOld, out vLibrary))
			{
				loaded[vName] = vLibrary;
				vLibrary.Name = Path.GetFileNameWithoutExtension(vName);
			}
			libraryRenamed?.Invoke(index, Insert(vName), Path.GetFileNameWithoutExtension(vName));
			return true;
		}

		public async Task<bool> UpdateLibrary(int index, LibraryFigure aLibrary)
		{
			await Save(FileAt(index), aLibrary);
			loaded[entries![index]] = aLibrary;
			libraryUpdated?.Invoke(index, aLibrary);
			return true;
		}

		/// <summary>
		/// Writes the library's file as it is kept.
		/// </summary>
		public async Task<bool> ExportLibrary(int index, Stream aStream)
		{
			using (Stream vStream = await FileAt(index).GetInputStreamAsync())
				await vStream.CopyToAsync(aStream);
			return true;
		}

		/// <summary>
		/// A name no library has: the given one as a file name may carry it, "Library" when none
		/// is given, with a number added while it is taken.
		/// </summary>
		public string ValidateOrCreateLibraryName(string name)
		{
			string vBase = string.IsNullOrEmpty(name) ? "Library" : name.SanitizeLibraryName();
			string vName = vBase;
			for (int i = 2; directory.IndexOf(vName + suffix) >= 0; i++)
				vName = vBase + " " + i;
			return vName;
		}

		VFSFile FileAt(int index) => directory.Children.First(_ => _.Name == entries![index]);

		/// <summary>
		/// Adds the file name to the entries, keeping them in name order; gives its index.
		/// </summary>
		int Insert(string aName)
		{
			entries!.Add(aName);
			entries.Sort(StringComparer.OrdinalIgnoreCase);
			return entries.IndexOf(aName);
		}

		async Task Save(VFSFile aFile, LibraryFigure aLibrary)
		{
			using (Stream vStream = await aFile.GetOutputStreamAsync())
				await figureSaver.SaveToStreamAsync(aLibrary, vStream);
		}

		void InvalidateIndexes()
		{
			// Clearing the list first means any handler of Invalidated that reads LibraryCount
			// sees the unbuilt state.
			entries = null;
			invalidated?.Invoke();
		}
	}
}
