/*
 * Outlines the drawing's page in thin grey, starting where the drawing's origin lands in the view
 * and scaled by the view's zoom.
 */
using IxdeRia.Core;
using IxdeRia.Decorations;

using IxdeRia.Graphics;
using Meltetix.TouchDraw.Figures;
using IxdeRia.Tools;
using IxdeRia.Figures;

namespace Meltetix.TouchDraw.Decorations
{
	/// <summary>
	/// Background-aware decoration for the page: the outline of the drawing's page size.
	/// </summary>
	public class PageDecoration : BackgroundAwareDecoration {
		public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle) {
			EWSize vPageSize = (aView.Drawing as StandardDrawing)?.PageSize;
			// Drawings that are not a StandardDrawing, and drawings without a page size, get no
			// outline.
			if (vPageSize == null)
				return;
			aView.TransformPoint(0, 0);
			float vLeft = aView.TargetPoint.x;
			float vTop = aView.TargetPoint.y;
			aViewCanvas.StrokeSize = 1;
			aViewCanvas.StrokeColor = new EWColor(0.5f, 0.5f, 0.5f);
			// For example, an 800 by 600 page at zoom 0.5 is outlined as 400 by 300.
			aViewCanvas.DrawRectangle(vLeft, vTop, vPageSize.Width * aView.Zoom, vPageSize.Height * aView.Zoom);
		}
	}
}
