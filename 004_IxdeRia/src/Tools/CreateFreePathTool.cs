using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Geom;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Derives from ConstrainerAwareTool directly, so it receives the full point arrays rather than
	/// one point per call.
	/// </summary>
	public class CreateFreePathTool : ConstrainerAwareTool
	{
		private PathFigure figure;
		private EWPoint lastPoint;
		/// <summary>
		/// Defaults to false until SmoothCurve is set.
		/// </summary>
		private bool smoothCurve;
		
		public bool SmoothCurve
		{
			set { }
		}

		public override void StartInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
		}
		
		public override void DragInteractionConstrained(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, EWPoint[] aConstrainedDrawingPoints)
		{
		}
		
		public override void RegisterUndoAction()
		{
		}
		
		public override void CancelInteraction()
		{
		}
		
		private void AddSegment(EWPoint[] aDrawingPoints)
		{
		}
		
		private void AddLine(EWPoint aDrawingPoint)
		{
		}
		
		protected void BroadcastDoneEvent(Figure aFigure)
		{
		}
		
		public override void Deactivate()
		{
		}
	}
}
