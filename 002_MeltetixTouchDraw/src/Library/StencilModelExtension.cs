using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Extensions;
using Meltetix.TouchDraw.Editor;

namespace Meltetix.TouchDraw.Library
{
	public static class StencilModelExtension
	{
		/// <summary>
		/// Collects the selected figures into a list and writes them as a figure collection to an
		/// in-memory stream; the copies read back from it become one stencil of the target, named
		/// after the first figure's text or, without one, its kind.
		/// </summary>
		public static void AddStencilFromSelection(this StencilModel aTarget, DrawingView aDrawingView,
			Dictionary<string, Type> aFigureDictionary)
		{
			// Acquire the current selection
			var drawingFigures = aDrawingView.SelectedFigures;

			var figuresWithLabels = new List<Figure>();
			figuresWithLabels.AddRange(drawingFigures);

			// We need a stream to save a figure to
			var writeStream = new MemoryStream();
			writeStream.WriteFigureCollection(figuresWithLabels);
			writeStream.Position = 0;

			var label = (figuresWithLabels.FirstOrDefault() as Textual)?.TextContent;
			var stencil = new StencilFigure { Name = !string.IsNullOrEmpty(label) ? label : figuresWithLabels.FirstOrDefault()?.PersistenceName ?? "" };
			foreach (var figure in writeStream.ReadFigureCollection(aFigureDictionary))
				stencil.AddFigure(figure);
			aTarget.AddStencil(stencil);
		}
	}
}
