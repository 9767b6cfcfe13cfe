using IxdeRia.Graphics;
using IxdeRia.Units;

namespace IxdeRia.Core {
    
	/// <summary>
	/// Bound to one drawing view for its whole lifetime.
	/// </summary>
	public class GridConstrainer : PointConstrainer {
		readonly DrawingView drawingView;

		public GridConstrainer(DrawingView aDrawingView) {
            this.drawingView = aDrawingView;
		}
	}
}
