using System;
using IxdeRia.Figures;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Stencil model over a single library figure, starting with the empty library.
	/// </summary>
	public class StandardStencilModel : StencilModel
	{
		private LibraryFigure libraryFigure;

		private Action? bt;
		public event Action? SelectedLibraryChanged
		{
			add => bt += value;
			remove => bt -= value;
		}

		private Action<int, StencilFigure>? bu;
		public event Action<int, StencilFigure>? StencilAdded
		{
			add => bu += value;
			remove => bu -= value;
		}

		private Action<int>? bv;
		public event Action<int>? StencilDeleted
		{
			add => bv += value;
			remove => bv -= value;
		}

		private Action<int, int>? bw;
		public event Action<int, int>? StencilMoved
		{
			add => bw += value;
			remove => bw -= value;
		}

		private Action<int, string>? bx;
		public event Action<int, string>? StencilRenamed
		{
			add => bx += value;
			remove => bx -= value;
		}

		public LibraryFigure Library
		{
			set
			{
				// The change event fires only when the new library differs by Equals; assigning an
				// equal library stays silent.
				var diff = !Equals(libraryFigure, value);
				libraryFigure = value;

				if (diff) bt?.Invoke();
			}
		}

		/// <summary>
		/// A null library counts as zero stencils.
		/// </summary>
		public int StencilCount => libraryFigure is null ? 0 : libraryFigure.StencilFigure.Count;

		public StandardStencilModel()
		{
			libraryFigure = LibraryFigure.Empty;
		}

		public void AddStencil(StencilFigure stencil)
		{
		}

		public void DeleteStencil(int index)
		{
		}

		public void MoveStencil(int fromIndex, int toIndex)
		{
			// Only raises the event; the library itself is left unchanged.
			bw?.Invoke(fromIndex, toIndex);
		}

		public void RenameStencil(int index, string name)
		{
			bx?.Invoke(index, name);
		}
	}
}
