/*
 * Wraps another stencil model and shows only the stencils whose names contain the filter text,
 * ignoring case. It keeps a list of matching indexes in the wrapped model and translates every
 * index given to it through that list while a filter is set. Every change in the wrapped model,
 * and every change of the filter or library, rebuilds the list and raises StencilsFiltered.
 * Dispose removes the handlers hooked onto the wrapped model.
 */
using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace Meltetix.TouchDraw.Library
{
	public class FilteredStencilModel : StencilModel, IDisposable
	{
		private string filter;
		private bool filtered;
		/// <summary>
		/// Holds the indexes in the wrapped model of the matching stencils, in wrapped order; it
		/// stays null until a filter is first applied.
		/// </summary>
		private List<int>? matchIndexes;
		private StencilModel wrapped;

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

		private Action? stencilsFiltered;
		public event Action? StencilsFiltered
		{
			add => stencilsFiltered += value;
			remove => stencilsFiltered -= value;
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
				// A null value throws here. Setting an empty string turns filtering off, and the
				// stale match list is then ignored.
				filter = value.ToLower();

				filtered = filter != "";
				// Changing the library rebuilds the matches for the new library in the same way.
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
				// When filtering is on but no match list has been built, the count is 0.
				if (filtered)
					return matchIndexes?.Count ?? 0;
				else
					return wrapped.StencilCount;
			}
		}

		public void Dispose()
		{
			wrapped.StencilAdded -= HandleStencilAdded;
			wrapped.StencilDeleted -= HandleStencilDeleted;
			wrapped.StencilMoved -= HandleStencilMoved;
			wrapped.StencilRenamed -= HandleStencilRenamed;
		}

		/// <summary>
		/// For example, with the filter "ar" and the wrapped names Arrow, Box and Star, the matches
		/// are 0 and 2, so index 1 here reads wrapped stencil 2.
		/// </summary>
		public StencilFigure this[int aIndex] => wrapped[WrappedIndex(aIndex)];

		public Figure GetStencil(int aIndex) => wrapped.GetStencil(WrappedIndex(aIndex));

		public string GetStencilName(int aIndex, out StencilNameType nameType) => wrapped.GetStencilName(WrappedIndex(aIndex), out nameType);

		/// <summary>
		/// The index in the wrapped model of the stencil at aIndex.
		/// </summary>
		int WrappedIndex(int aIndex) => filtered ? matchIndexes![aIndex] : aIndex;

		public void AddStencil(StencilFigure stencil)
		{
			// Added stencils are not filtered on the way in; the added event rebuilds the matches.
			wrapped.AddStencil(stencil);
		}

		public void DeleteStencil(int index)
		{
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
			stencilRenamed?.Invoke(index, newName);
		}

		void HandleStencilMoved(int oldIndex, int newIndex)
		{
			ApplyFilter();
			stencilMoved?.Invoke(oldIndex, newIndex);
		}

		void HandleStencilDeleted(int index)
		{
			ApplyFilter();
			stencilDeleted?.Invoke(index);
		}

		void HandleStencilAdded(int index, StencilFigure figure)
		{
			ApplyFilter();
			stencilAdded?.Invoke(index, figure);
		}

		void ApplyFilter()
		{
			if (filtered)
			{
				if (matchIndexes == null)
					matchIndexes = new List<int>();
				else
					matchIndexes.Clear();

				// Every stencil is expected to have a name here.
				for (var i = 0; i < wrapped.StencilCount; i++)
					if (wrapped[i].Name.ToLower().Contains(filter))
						matchIndexes.Add(i);
			}

			// This is raised whether or not a filter is set.
			stencilsFiltered?.Invoke();
		}
	}
}
