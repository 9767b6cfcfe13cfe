using IxdeRia.Core;
using IxdeRia.Decorations;
using Meltetix.TouchDraw.Event;
using Meltetix.TouchDraw.Locale;
using Meltetix.TouchDraw.Start;
using Meltetix.TouchDraw.Utilities;

using IxdeRia.Graphics;
using Meltetix.TouchDraw.Printing;
using Meltetix.WindowsPhone;
using Meltetix.TouchDraw.Figures;
using IxdeRia.Tools;

namespace Meltetix.TouchDraw.Decorations
{
	/// <summary>
	/// Background-aware decoration for the page.
	/// </summary>
	public class PageDecoration : BackgroundAwareDecoration {
		/// <summary>
		/// Receives both the view and drawing canvases and rectangles, so it can draw in either
		/// coordinate space.
		/// </summary>
		public override void Decorate(DrawingView aView, EWCanvas aViewCanvas, EWCanvas aDrawingCanvas, EWRectangle aViewRectangle, EWRectangle aDrawingRectangle) {
				
		}
	}
}
