using System;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	public abstract class AbstractCreateFigureTool : AbstractSingleInteractionTool
	{
		private Figure figureBeingCreated;
		/// <summary>
		/// Defaults to true. Subclasses can clear it through InitAttributes.
		/// </summary>
		private bool initAttributes = true;
		private bool creating;

		protected AbstractCreateFigureTool(DrawingView aDrawingView, PointConstrainer aConstrainer = null) : base(aDrawingView, aConstrainer)
		{
		}
		
		protected bool InitAttributes
		{
			set
			{
				initAttributes = value;
			}
		}

		/// <summary>
		/// The figure made so far, shown as selected; a new one takes the place of the last in
		/// the selection. It joins the drawing when the interaction ends.
		/// </summary>
		protected Figure Figure
		{
			get
			{
				return figureBeingCreated;
			}
			set
			{
				if (figureBeingCreated != null)
				{
					DrawingView.RemoveSelection(figureBeingCreated);
				}
				figureBeingCreated = value;
			}
		}
		
		protected bool Creating
		{
			set
			{
				creating = value;
			}
		}

		/// <summary>
		/// The interaction made something when it left a figure; a tap that made none is
		/// cancelled.
		/// </summary>
		public override bool EndInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount, bool aLastTouch)
		{
			return figureBeingCreated != null;
		}

		/// <summary>
		/// Adds the figure to the drawing as one undo step, which also holds what the listeners of
		/// the DONE event change on it; it stays selected.
		/// </summary>
		public override void RegisterUndoAction()
		{
			Figure vFigure = figureBeingCreated;
			figureBeingCreated = null;
			if (initAttributes)
			{
				InitializeFigureAttributes(DrawingView, vFigure);
			}
			UndoAwareSelectionAction.InOneStep(DrawingView, () =>
			{
				DrawingView.Drawing.AddFigure(vFigure);
				BroadcastDoneEvent(vFigure);
			});
		}
		
		public override void CancelInteractionIgnoringUndo()
		{
			Figure = null;
		}
		
		protected void BroadcastDoneEvent(Figure aFigure)
		{
			BroadcastEvent(new CreateFigureToolEvent(aFigure));
		}
		
		/// <summary>
		/// Static, so it can be called without an instance of a creating tool. A rectangular
		/// figure takes the default the view's figure factory holds for them.
		/// </summary>
		public static void InitializeFigureAttributes(DrawingView aDrawingView, Figure aFigure)
		{
			Action<Figure> vDefault = aDrawingView.FigureFactory.DefaultRectangularFigure;
			if (vDefault != null && aFigure is AbstractRectangularFigure)
			{
				vDefault(aFigure);
			}
		}
	}
}
