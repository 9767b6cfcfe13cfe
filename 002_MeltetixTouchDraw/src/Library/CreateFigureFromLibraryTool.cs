using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Persistence;
using IxdeRia.Tools;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Creation tool that places a copy of a library shape given as a prototype.
	/// </summary>
	public class CreateFigureFromLibraryTool : AbstractCreateFigureTool 
	{
		private Figure prototype;

		/// <summary>
		/// A library shape keeps its own look, so the defaults for new figures are not applied.
		/// </summary>
		public CreateFigureFromLibraryTool(DrawingView aDrawingView) : base(aDrawingView) {
			InitAttributes = false;
		}

		public Figure Prototype {
			set {
				prototype = value;
			}
		}

		/// <summary>
		/// A copy of the prototype is centred where the touch lands, and selected.
		/// </summary>
		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint) {
			Figure = CopyOf(prototype);
			Figure.SetCenter(aConstrainedDrawingPoint);
			DrawingView.AddSelection(Figure);
		}

		/// <summary>
		/// aPointCount is the number of touch points in the drag. The copy's centre follows the
		/// finger.
		/// </summary>
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount) {
			Figure.SetCenter(aConstrainedDrawingPoint);
		}

		/// <summary>
		/// A copy still being placed is dropped.
		/// </summary>
		public override void Deactivate() { 
			CancelInteractionIgnoringUndo();
			base.Deactivate();
		}

		/// <summary>
		/// A copy made by writing the figure out and reading it back; stored names are the class
		/// names of the figures.
		/// </summary>
		private static Figure CopyOf(Figure aFigure) {
			Dictionary<string, Type> vTypes = typeof(Figure).Assembly.GetTypes().Where(_ => typeof(Figure).IsAssignableFrom(_) && !_.IsAbstract)
				.GroupBy(_ => _.Name).ToDictionary(_ => _.Key, _ => _.First());
			MemoryStream vStream = new MemoryStream();
			using (StreamingBinaryPersistenceOutput vOutput = new StreamingBinaryPersistenceOutput(vStream)) {
				vOutput.Write(aFigure);
			}
			vStream.Position = 0;
			using (StreamingBinaryPersistenceInput vInput = new StreamingBinaryPersistenceInput(vStream, _ => vTypes[_])) {
				return vInput.Read();
			}
		}
	}
}
