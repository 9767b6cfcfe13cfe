using System;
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
            // Snaps to the nearest line of the grid: each major unit of the drawing's units, split
            // into its subdivisions.
            ConstrainImpl = p =>
            {
                UnitOfMeasure vUnits = drawingView.Units;
                float vStep = vUnits == null || vUnits.Subdivisions == 0 ? 0 : vUnits.PixelsPerUnit * vUnits.Major / vUnits.Subdivisions;
                EWPoint vPoint = new EWPoint(p);
                if (vStep > 0)
                {
                    vPoint.SetLocation((float)Math.Round(p.x / vStep) * vStep, (float)Math.Round(p.y / vStep) * vStep);
                }
                return vPoint;
            };
		}
	}
}
