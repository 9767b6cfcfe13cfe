using System;
using System.Collections.Generic;
using Meltetix.Document;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Library model backed by files of one type; the entry list is built lazily and dropped
	/// whenever indexes go stale.
	/// </summary>
	public class FileBasedLibraryModel : LibraryModel
	{
		private readonly DocumentService documentService;
		private readonly FigureSaver figureSaver;
		private readonly string filetype;
		private readonly string suffix;

		private List<string>? entries;

		private Action? bj;
		public event Action Invalidated
		{
			add => bj += value;
			remove => bj -= value;
		}

		private Action<int, LibraryFigure>? bk;
		public event Action<int, LibraryFigure>? LibraryAdded
		{
			add => bk += value;
			remove => bk -= value;
		}

		private Action<int>? bl;
		public event Action<int> LibraryDeleted
		{
			add => bl += value;
			remove => bl -= value;
		}

		private Action<int, int, string>? bm;
		public event Action<int, int, string>? LibraryRenamed
		{
			add => bm += value;
			remove => bm -= value;
		}

		private Action<int, LibraryFigure>? bn;
		public event Action<int, LibraryFigure>? LibraryUpdated
		{
			add => bn += value;
			remove => bn -= value;
		}

		public FileBasedLibraryModel(string filetype, DocumentService documentService,
			FigureSaver figureSaver)
		{
			this.documentService = documentService;
			this.figureSaver = figureSaver;
			this.filetype = filetype;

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

		void InvalidateIndexes()
		{
			// Clearing the list first means any handler of Invalidated that reads LibraryCount
			// sees the unbuilt state.
			entries = null;
			bj?.Invoke();
		}
	}
}
