/*
 * Keeps the stencils of one library figure and raises an event after each add, delete, move or
 * rename, giving the stencil's index. A new model starts with the empty library, so the indexer
 * and other reads work before any library is set.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace Meltetix.TouchDraw.Library
{
	public class StandardStencilModel : StencilModel
	{
		private LibraryFigure libraryFigure;

		private Action? selectedLibraryChanged;
		public event Action? SelectedLibraryChanged
		{
			add => selectedLibraryChanged += value;
			remove => selectedLibraryChanged -= value;
		}

		private Action<int, StencilFigure>? stencilAdded;
		public event Action<int, StencilFigure>? StencilAdded
		{
			add => stencilAdded += value;
			remove => stencilAdded -= value;
		}

		private Action<int>? stencilDeleted;
		public event Action<int>? StencilDeleted
		{
			add => stencilDeleted += value;
			remove => stencilDeleted -= value;
		}

		private Action<int, int>? stencilMoved;
		public event Action<int, int>? StencilMoved
		{
			add => stencilMoved += value;
			remove => stencilMoved -= value;
		}

		private Action<int, string>? stencilRenamed;
		public event Action<int, string>? StencilRenamed
		{
			add => stencilRenamed += value;
			remove => stencilRenamed -= value;
		}

		public LibraryFigure Library
		{
			get => libraryFigure;
			set
			{
				// Equals is checked before the field is replaced, and SelectedLibraryChanged is
				// raised only when the new library differs.
				var diff = !Equals(libraryFigure, value);
				libraryFigure = value;

				if (diff) selectedLibraryChanged?.Invoke();
			}
		}

		/// <summary>
		/// A null library counts as having no stencils, but the indexer does not make that check.
		/// </summary>
		public int StencilCount => libraryFigure is null ? 0 : libraryFigure.StencilFigure.Count;

		/// <summary>
		/// Each child of the library's stencil figure is cast to StencilFigure.
		/// </summary>
		public StencilFigure this[int aIndex] => (StencilFigure)libraryFigure.StencilFigure[aIndex];

		public StandardStencilModel()
		{
			libraryFigure = LibraryFigure.Empty;
		}

		public Figure GetStencil(int aIndex) => this[aIndex];

		/// <summary>
		/// A stencil's name is the one it was given; a stencil without one has an empty name.
		/// </summary>
		public string GetStencilName(int aIndex, out StencilNameType nameType)
		{
			string vName = this[aIndex].Name;
			nameType = string.IsNullOrEmpty(vName) ? StencilNameType.Empty : StencilNameType.Actual;
			// A missing name is returned as an empty string and marked Empty.
			return vName ?? "";
		}

		/// <summary>
		/// The stencil is added after the last one.
		/// </summary>
		public void AddStencil(StencilFigure stencil)
		{
			libraryFigure.AddFigure(stencil);
			stencilAdded?.Invoke(StencilCount - 1, stencil);
		}

		public void DeleteStencil(int index)
		{
			// The stencil is taken from the index before it is removed, and the event then reports
			// that index.
			libraryFigure.Remove(this[index]);
			stencilDeleted?.Invoke(index);
		}

		public void MoveStencil(int fromIndex, int toIndex)
		{
			// The stencil is read at fromIndex and moved to toIndex within the library.
			libraryFigure.SetIndex(this[fromIndex], toIndex);
			stencilMoved?.Invoke(fromIndex, toIndex);
		}

		public void RenameStencil(int index, string name)
		{
			this[index].Name = name;
			stencilRenamed?.Invoke(index, name);
		}
	}
}
