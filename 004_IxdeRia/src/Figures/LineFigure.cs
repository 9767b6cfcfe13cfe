/*
 * A plain straight line that other figures can connect to. It offers two connection points, one at
 * each end, and takes the rest of its behaviour and its constructors from StandardLineFigure.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class LineFigure : StandardLineFigure, Connectable, Highlightable
    {
        private ConnectionPoint[] connectionPoints;

        public IEnumerable<ConnectionPoint> ConnectionPoints
        {
            get
            {
                if (this.connectionPoints == null)
                {
                    // Built once, on the first enumeration, from the end positions at that time;
                    // later enumerations hand out the same two objects.
                    this.connectionPoints = new ConnectionPoint[] { new LineConnectionPoint(this, this.GetEndConnectionPointLocator(new EWPoint(this.StartX, this.StartY))), new LineConnectionPoint(this, this.GetEndConnectionPointLocator(new EWPoint(this.EndX, this.EndY))) };
                }

                foreach (ConnectionPoint cp in this.connectionPoints) yield return cp;
            }
        }

        public LineFigure()
        {
        }

        public LineFigure(
            float x1,
            float y1,
            float x2,
            float y2)
            : base(
                x1,
                y1,
                x2,
                y2)
        {
        }

        public LineFigure(
            EWImmutablePoint aPoint1,
            EWImmutablePoint aPoint2)
            : base(
                aPoint1,
                aPoint2)
        {
        }
    }
}
