using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Tools
{
	/// <summary>
	/// connectionType is readonly, so it is fixed for each tool. connectionPoint and highlighted
	/// can change between calls.
	/// </summary>
	public class CreateConnectionTool : AbstractCreateFigureTool
	{
		private readonly ConnectionType connectionType;
		private readonly bool specifiedType;
		private ConnectionPoint connectionPoint;
		private Connectable highlighted;
		
		protected Connection ConnectionFigure
		{
			set
			{
			}
		}

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
		{
		}
		
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
		{
		}
	}
}
