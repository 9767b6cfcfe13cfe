using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// A stencil library: a figure whose children are its stencils, in their order. Each library
	/// is kept in a file of its own, and its name is the name of that file.
	/// </summary>
	public class LibraryFigure : GroupFigure
	{
		public LibraryFigure()
		{
		}

		/// <summary>
		/// The library read from a file: the stencils of the loaded library are taken over.
		/// </summary>
		public LibraryFigure(Figure aFigure)
		{
			foreach (Figure vStencil in ((LibraryFigure)aFigure).StencilFigure.ToArray())
				AddFigure(vStencil);
		}

		/// <summary>
		/// A new library without stencils.
		/// </summary>
		public static LibraryFigure Empty => new LibraryFigure();

		/// <summary>
		/// The stencils, each a <see cref="Library.StencilFigure"/>.
		/// </summary>
		public List<Figure> StencilFigure => Figures;
	}
}
