using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalviZo;
using IxdeRia.Core;
using IxdeRia.Document;
using Meltetix.Document;
using Meltetix.Extensions;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Document;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Loaders;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// The stencil libraries as the editor shows them: the libraries kept in the app's libraries
	/// folder, listed by row under the search row (row 0), the stencils of the library shown,
	/// filtered by name, and the stencil the editor's library tool drops.
	/// </summary>
	public class EditorLibraryManager
	{
		/// <summary>
		/// The type of the library files.
		/// </summary>
		public const string LibraryType = "t2l";

		private static readonly TDAppContext appContext = new TDMTAppContext();

		/// <summary>
		/// One store of libraries for the whole app, so every manager sees the same libraries.
		/// </summary>
		private static readonly FileBasedLibraryModel libraryModel;

		private readonly TDDrawingEditorController editor;
		private readonly StandardStencilModel stencils = new StandardStencilModel();
		private readonly FilteredStencilModel filteredStencils;
		private string filter = "";

		/// <summary>
		/// The libraries are the files of the app's libraries folder, read as library documents,
		/// their figures named by class name.
		/// </summary>
		static EditorLibraryManager()
		{
			appContext.AddFigureTypes();
			Directory.CreateDirectory(VFSManager.Instance.Service.LibrariesPath);
			VFSDirectory vDirectory = VFSManager.Instance.Service.LibrariesDirectory;
			DocumentService.RegisterLoader(LibraryType, new LibraryDocumentLoader(new XmlFigureLoader(appContext), new XmlFigureSaver(appContext), new VFSStorageService(vDirectory), LibraryType));
			libraryModel = new FileBasedLibraryModel(LibraryType, new DocumentService(), new XmlFigureSaver(appContext), vDirectory);
			libraryModel.InitializeAsync();
		}

		/// <summary>
		/// aEditor is the editor whose selection becomes stencils and whose library tool drops
		/// them; a manager made without one only keeps libraries.
		/// </summary>
		public EditorLibraryManager(TDDrawingEditorController aEditor = null)
		{
			editor = aEditor;
			filteredStencils = new FilteredStencilModel(stencils);
		}

		public TDDrawingEditorController Editor => editor;

		public LibraryModel LibraryModel => libraryModel;

		/// <summary>
		/// The stencils shown: those of <see cref="Library"/> that pass <see cref="Filter"/>.
		/// </summary>
		public StencilModel StencilModel => filteredStencils;

		/// <summary>
		/// The library whose stencils are shown.
		/// </summary>
		public LibraryFigure Library => stencils.Library;

		/// <summary>
		/// The libraries by their row; row 0, the search row, holds none.
		/// </summary>
		public IList<LibraryFigure> Libraries => new LibraryFigure[] { null }.Concat(Enumerable.Range(0, libraryModel.LibraryCount).Select(_ => Wait(() => libraryModel.GetLibrary(_)))).ToList();

		/// <summary>
		/// Only the stencils whose name holds this text, in any case, are shown.
		/// </summary>
		public string Filter {
			get { return filter; }
			set { filteredStencils.Filter = filter = value; }
		}

		/// <summary>
		/// The number of stencils shown.
		/// </summary>
		public int Count => filteredStencils.StencilCount;

		/// <summary>
		/// Adds a library named aName, or a new name when none is given, and gives its row. The
		/// libraries stay in name order, so aRow, where the add was asked for, does not place it.
		/// </summary>
		public int AddLibrary(string aName, int aRow)
		{
			LibraryFigure vLibrary = new LibraryFigure { Name = aName };
			Wait(() => libraryModel.AddLibrary(vLibrary));
			return RowOf(vLibrary);
		}

		public bool RemoveLibrary(int aRow)
		{
			if (libraryModel.GetLibraryName(aRow - 1) == Library.Name)
				stencils.Library = LibraryFigure.Empty;
			return Wait(() => libraryModel.DeleteLibrary(aRow - 1));
		}

		public bool RenameLibrary(int aRow, string aName)
		{
			return Wait(() => libraryModel.RenameLibrary(aRow - 1, aName));
		}

		/// <summary>
		/// Shows the stencils of the library at the row.
		/// </summary>
		public async Task SelectLibrary(int aRow)
		{
			stencils.Library = await libraryModel.GetLibrary(aRow - 1);
		}

		public Task MoveFigure(int aFromIndex, int aToIndex)
		{
			filteredStencils.MoveStencil(aFromIndex, aToIndex);
			return Save();
		}

		/// <summary>
		/// The stencil becomes what the editor's library tool drops.
		/// </summary>
		public Task SelectFigure(int aIndex)
		{
			editor.LibraryTool.Prototype = filteredStencils.GetStencil(aIndex);
			return Task.CompletedTask;
		}

		public async Task<bool> RemoveFigure(int aIndex)
		{
			filteredStencils.DeleteStencil(aIndex);
			await Save();
			return true;
		}

		public bool RenameFigure(Figure aFigure, string aName)
		{
			stencils.RenameStencil(Library.StencilFigure.IndexOf(aFigure), aName);
			return Wait(Save);
		}

		/// <summary>
		/// The editor's selection becomes a stencil of the library shown.
		/// </summary>
		public Task AddFigureFromSelection()
		{
			filteredStencils.AddStencilFromSelection(editor.LibraryTool.DrawingView, appContext.NameToTypeMap);
			return Save();
		}

		/// <summary>
		/// The library shown, as its file keeps it.
		/// </summary>
		public Stream ExportLibrary()
		{
			MemoryStream vStream = new MemoryStream();
			Wait(() => libraryModel.ExportLibrary(RowOf(Library) - 1, vStream));
			vStream.Position = 0;
			return vStream;
		}

		/// <summary>
		/// Copies of the figures of a drawing document (an imported image) become a stencil, named
		/// after the document, of the first library, which is made when there is none.
		/// </summary>
		public async Task ForceMoveToLibrary(EWDocument aDocument)
		{
			if (libraryModel.LibraryCount == 0)
				await libraryModel.AddNewLibrary();
			stencils.Library = await libraryModel.GetLibrary(0);
			MemoryStream vStream = new MemoryStream();
			vStream.WriteFigureCollection(((DrawingFigure)((FigureDocument)aDocument).Figure).AllFigures.ToList());
			vStream.Position = 0;
			StencilFigure vStencil = new StencilFigure { Name = aDocument.Storage.ShortName };
			foreach (Figure vFigure in vStream.ReadFigureCollection(appContext.NameToTypeMap))
				vStencil.AddFigure(vFigure);
			stencils.AddStencil(vStencil);
			await Save();
		}

		/// <summary>
		/// Keeps the library shown in its file.
		/// </summary>
		private Task<bool> Save()
		{
			return libraryModel.UpdateLibrary(RowOf(Library) - 1, Library);
		}

		private static int RowOf(LibraryFigure aLibrary)
		{
			return Enumerable.Range(0, libraryModel.LibraryCount).First(_ => libraryModel.GetLibraryName(_) == aLibrary.Name) + 1;
		}

		/// <summary>
		/// The result of work on the libraries, for callers that need it at once: the work runs
		/// away from the main thread, whose queue its awaits would otherwise wait for.
		/// </summary>
		private static T Wait<T>(Func<Task<T>> aWork)
		{
			return Task.Run(aWork).Result;
		}
	}
}
