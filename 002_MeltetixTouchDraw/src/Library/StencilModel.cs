/*
 * Declares the contracts behind the library and stencil data. LibraryModel lists library figures
 * by index, loads them asynchronously, adds, deletes, renames, updates and exports them, and
 * raises an event for each change. StencilModel exposes the stencils of one library by index, with
 * add, delete, move and rename operations and matching events.
 */
using System;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.TouchDraw.Figures;

namespace Meltetix.TouchDraw.Library
{
    public enum CacheType {Lazy, Aggressive, Latest}
    public enum StencilNameType { Actual,Inferred,Empty}

    public interface LibraryModel
    {
        event Action Invalidated;
        event Action<int, LibraryFigure> LibraryAdded;
        event Action<int> LibraryDeleted;
        event Action<int, int, string> LibraryRenamed;
        event Action<int, LibraryFigure> LibraryUpdated;

        int LibraryCount { get; }

        Task<LibraryFigure> GetLibrary(int index);
        string GetLibraryName(int index);
        string GetLibraryPath(int index);
        bool IsLibraryLoaded(int index);

        Task<LibraryFigure> AddNewLibrary();
        /// <summary>
        /// Adds an existing library and returns a bool, whereas the overload below takes a name, a
        /// type and a stream and returns the resulting LibraryFigure.
        /// </summary>
        Task<bool> AddLibrary(LibraryFigure aLibrary);
        Task<LibraryFigure> AddLibrary(string aName, string aType, System.IO.Stream aStream);
        Task<bool> DeleteLibrary(int index);
        Task<bool> RenameLibrary(int index, string name);
        Task<bool> UpdateLibrary(int index, LibraryFigure aLibrary);
        Task<bool> ExportLibrary(int index, System.IO.Stream aStream);
        Task<bool> InitializeAsync();
        Task<bool> RefreshAsync();

        string ValidateOrCreateLibraryName(string name);


    }

    public interface StencilModel
    {
        LibraryFigure Library { get; set; }
        int StencilCount { get; }

        /// <summary>
        /// The stencil at the index.
        /// </summary>
        StencilFigure this[int aIndex] { get; }

        event Action<int, StencilFigure> StencilAdded;
        event Action<int> StencilDeleted;
        event Action<int, int> StencilMoved;
        event Action<int, string> StencilRenamed;

        Figure GetStencil(int aIndex);
        /// <summary>
        /// nameType tells which StencilNameType the returned name is: Actual, Inferred or Empty.
        /// </summary>
        string GetStencilName(int aIndex, out StencilNameType nameType);

        void AddStencil(StencilFigure stencil);
        void DeleteStencil(int index);
        void MoveStencil(int fromIndex, int toIndex);
        void RenameStencil(int index, string name);
    }



}
