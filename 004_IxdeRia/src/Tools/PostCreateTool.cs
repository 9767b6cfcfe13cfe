using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// Takes over the touch in which a creating tool made a figure with a tap. The rest of the
	/// touch leaves the figure as it was made; its end gives the view back to the creating tool
	/// and ends the creation there.
	/// </summary>
	public class PostCreateTool : Tool
	{
		private readonly Tool createTool;

		public PostCreateTool(Tool aCreateTool) : base(aCreateTool.DrawingView)
		{
			createTool = aCreateTool;
		}

		public override void StartInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints)
		{
		}

		public override void DragInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints)
		{
		}

		/// <summary>
		/// The creating tool is active again before it ends, so listeners of its DONE event may
		/// choose another tool.
		/// </summary>
		public override void EndInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, int aCount, bool aLastTouch)
		{
			DrawingView.ActiveTool = createTool;
			createTool.EndInteraction(aViewPoints, aDrawingPoints, aCount, aLastTouch);
		}

		public override void CancelInteraction()
		{
			DrawingView.ActiveTool = createTool;
			createTool.CancelInteraction();
		}
	}
}
