/*
 * Setters for a drawing figure's background colour and units. Each assigns the value and then
 * calls Invalidate on the figure.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public static class DrawingFigureMixin
    {
        public static void SetBackgroundColor(this DrawingFigure aTarget, EWColor aColor)
        {
            aTarget.BackgroundColor = aColor;
            aTarget.Invalidate();
        }

        public static void SetUnits(this DrawingFigure aTarget, UnitOfMeasure aUnits)
        {
            aTarget.Units = aUnits;
            aTarget.Invalidate();
        }
    }
}
