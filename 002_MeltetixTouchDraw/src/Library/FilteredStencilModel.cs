using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Wraps another stencil model and exposes only stencils whose name contains the filter text,
	/// ignoring case.
	/// </summary>
	public class FilteredStencilModel : StencilModel, IDisposable
	{
		private string filter;
		private bool filtered;
		private List<int>? matchIndexes;
		private StencilModel wrapped;

		private Action<int, StencilFigure>? bo;
		public event Action<int, StencilFigure>? StencilAdded
		{
			add => bo += value;
			remove => bo -= value;
		}

		private Action<int>? bp;
		public event Action<int>? StencilDeleted
		{
			add => bp += value;
			remove => bp -= value;
		}
		private Action<int, int>? bq;
		public event Action<int, int>? StencilMoved
		{
			add => bq += value;
			remove => bq -= value;
		}

		private Action<int, string>? br;
		public event Action<int, string>? StencilRenamed
		{
			add => br += value;
			remove => br -= value;
		}

		private Action? bs;
		public event Action? StencilsFiltered
		{
			add => bs += value;
			remove => bs -= value;
		}

		public FilteredStencilModel(StencilModel wrappedModel)
		{
			filter = "";
			wrapped = wrappedModel;
			filtered = false;

			wrapped.StencilAdded += HandleStencilAdded;
			wrapped.StencilDeleted += HandleStencilDeleted;
			wrapped.StencilMoved += HandleStencilMoved;
			wrapped.StencilRenamed += HandleStencilRenamed;
		}

		public string Filter
		{
			set
			{
				// Lowercasing here and on each name during matching makes the match
				// case-insensitive.
				filter = value.ToLower();

				// An empty filter turns filtering off, so all counts and indexes pass straight
				// through to the wrapped model.
				filtered = filter != "";
				ApplyFilter();
			}
		}

		public LibraryFigure Library
		{
			get => wrapped.Library;
			set
			{
				wrapped.Library = value;
				ApplyFilter();
			}
		}

		public int StencilCount
		{
			get
			{
				// While filtering, indexes refer to positions in the match list, not in the
				// wrapped model.
				if (filtered)
					return matchIndexes?.Count ?? 0;
				else
					return wrapped.StencilCount;
			}
		}

		public void Dispose()
		{
			// Unsubscribing releases the handlers the constructor attached, so the wrapped model
			// stops calling this instance.
			wrapped.StencilAdded -= HandleStencilAdded;
			wrapped.StencilDeleted -= HandleStencilDeleted;
			wrapped.StencilMoved -= HandleStencilMoved;
			wrapped.StencilRenamed -= HandleStencilRenamed;
		}

		public StencilFigure this[int aIndex] => wrapped[WrappedIndex(aIndex)];

		public Figure GetStencil(int aIndex) => wrapped.GetStencil(WrappedIndex(aIndex));

		public string GetStencilName(int aIndex, out StencilNameType nameType) => wrapped.GetStencilName(WrappedIndex(aIndex), out nameType);

		/// <summary>
		/// The index in the wrapped model of the stencil at aIndex.
		/// </summary>
		int WrappedIndex(int aIndex) => filtered ? matchIndexes![aIndex] : aIndex;

		public void AddStencil(StencilFigure stencil)
		{
			wrapped.AddStencil(stencil);
		}

		public void DeleteStencil(int index)
		{
			// Maps a filtered index to its wrapped index; with matches at 2 and 5, index 1 deletes
			// wrapped stencil 5.
			if (!filtered) wrapped.DeleteStencil(index);
			else if (matchIndexes != null) wrapped.DeleteStencil(matchIndexes[index]);
		}

		public void MoveStencil(int fromIndex, int toIndex)
		{
			if (!filtered) wrapped.MoveStencil(fromIndex, toIndex);
			else if (matchIndexes != null) wrapped.MoveStencil(matchIndexes[fromIndex], matchIndexes[toIndex]);
		}

		public void RenameStencil(int index, string name)
		{
			if (!filtered) wrapped.RenameStencil(index, name);
			else if (matchIndexes != null) wrapped.RenameStencil(matchIndexes[index], name);
		}

		void HandleStencilRenamed(int index, string newName)
		{
			// Wrapped events are forwarded with the wrapped model's indexes, after the match list
			// is rebuilt.
			ApplyFilter();
			br?.Invoke(index, newName);
		}

		void HandleStencilMoved(int oldIndex, int newIndex)
		{
			ApplyFilter();
			bq?.Invoke(oldIndex, newIndex);
		}

		void HandleStencilDeleted(int index)
		{
			ApplyFilter();
			bp?.Invoke(index);
		}

		void HandleStencilAdded(int index, StencilFigure figure)
		{
			ApplyFilter();
			bo?.Invoke(index, figure);
		}

		void ApplyFilter()
		{
			if (filtered)
			{
				// The match list is reused across filter changes rather than reallocated.
				if (matchIndexes == null)
					matchIndexes = new List<int>();
				else
					matchIndexes.Clear();

				// Every stencil is expected to have a name here.
				for (var i = 0; i < wrapped.StencilCount; i++)
					if (wrapped[i].Name.ToLower().Contains(filter))
						matchIndexes.Add(i);
			}

			// Raised even when filtering is off, so listeners refresh after the filter is cleared.
			bs?.Invoke();
		}
	}
}
