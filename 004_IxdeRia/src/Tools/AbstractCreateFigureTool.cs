using IxdeRia.Core;
using IxdeRia.Geom;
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
		
		protected bool InitAttributes
		{
			set
			{
			}
		}

		protected Figure FigureBeingCreated
		{
			set
			{
			}
		}
		
		protected bool Creating
		{
			set
			{
			}
		}

		public override void RegisterUndoAction()
		{
		}
		
		public override void CancelInteractionIgnoringUndo()
		{
		}
		
		protected void BroadcastDoneEvent(Figure aFigure)
		{
		}
		
		/// <summary>
		/// Static, so it can be called without an instance of a creating tool.
		/// </summary>
		public static void InitializeFigureAttributes(DrawingView aDrawingView, Figure aFigure)
		{
		}
	}
}
