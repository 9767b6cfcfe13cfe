using IxdeRia.Core;
using IxdeRia.Graphics;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// The colours a tool gives the figures it makes; a colour left unset keeps the figure's own.
	/// </summary>
	public class FigureStyle
	{
		public EWColor StrokeColor { get; set; }

		public EWColor FillColor { get; set; }

		public void ApplyTo(Figure aFigure)
		{
			if (StrokeColor != null && aFigure is Stroked)
				((Stroked)aFigure).StrokeColor = StrokeColor;
			if (FillColor != null && aFigure is Filled)
				((Filled)aFigure).FillColor = FillColor;
		}
	}
}
