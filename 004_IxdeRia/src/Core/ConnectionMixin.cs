/*
 * Sets a connection's ends by wrapping each position in a new EWPointConnectionFigure centred on
 * it and assigning that figure as Start or End.
 */
using IxdeRia.Figures;

namespace IxdeRia.Core
{
    public static class ConnectionMixin
    {
        public static void SetStart(this Connection aTarget, ConnectionPoint aValue)
        {
            // The end figure is built around the connection point's own figure and placed at that
            // point's location.
            EWPointConnectionFigure circle = new EWPointConnectionFigure(aValue.Figure);
            circle.Center = aValue.Location;
            aTarget.Start = circle;
        }

        public static void SetEnd(this Connection aTarget, ConnectionPoint aValue)
        {
            EWPointConnectionFigure circle = new EWPointConnectionFigure(aValue.Figure);
            circle.Center = aValue.Location;
            aTarget.End = circle;
        }

        public static void SetStartPoint(this Connection aTarget, Graphics.EWPoint aValue)
        {
            // These two pass null as the figure, so the end is made from the point alone.
            EWPointConnectionFigure circle = new EWPointConnectionFigure(null);
            circle.Center = aValue;
            aTarget.Start = circle;
        }

        public static void SetEndPoint(this Connection aTarget, Graphics.EWPoint aValue)
        {
            EWPointConnectionFigure circle = new EWPointConnectionFigure(null);
            circle.Center = aValue;
            aTarget.End = circle;
        }
    }
}
