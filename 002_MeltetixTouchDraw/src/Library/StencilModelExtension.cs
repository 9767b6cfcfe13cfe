using System;
using System.Collections.Generic;
using System.IO;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Extensions.Dialog;
using IxdeRia.Figures;
using Meltetix.Extensions;
using Meltetix.TouchDraw.Editor;

namespace Meltetix.TouchDraw.Library
{
	public static class StencilModelExtension
	{
		/// <summary>
		/// Collects the selected figures into a list and writes them as a figure collection to an
		/// in-memory stream.
		/// </summary>
		public static void AddStencilFromSelection(this StencilModel aTarget, DrawingView aDrawingView,
			Dictionary<string, Type> aFigureDictionary)
		{
			// Acquire the current selection
			var drawingFigures = aDrawingView.Selection.SelectedFigures;

			var figuresWithLabels = new List<DrawingFigure>();
			figuresWithLabels.AddRange(drawingFigures);

			// We need a stream to save a figure to
			var writeStream = new MemoryStream();
			// The stream is written but not rewound or kept.
			writeStream.WriteFigureCollection(figuresWithLabels);
		}
	}
}
