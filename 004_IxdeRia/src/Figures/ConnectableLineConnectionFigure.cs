/*
 * A connection line that other connections can attach to as well: it offers two connection points,
 * one located from its start and one from its end.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class ConnectableLineConnectionFigure : LineConnectionFigure, Connectable, Highlightable
    {
        private ConnectionPoint[] connectionPoints;

        public IEnumerable<ConnectionPoint> ConnectionPoints
        {
            get
            {
                if (this.connectionPoints == null)
                {
                    // Both points are built once, on the first enumeration, from the end positions
                    // at that moment; later reads hand out the same objects, whose Location asks
                    // its locator each time.
                    this.connectionPoints = new ConnectionPoint[] { new LineConnectionPoint(this, this.GetEndConnectionPointLocator(new EWPoint(this.StartX, this.StartY))), new LineConnectionPoint(this, this.GetEndConnectionPointLocator(new EWPoint(this.EndX, this.EndY))) };
                }

                foreach (ConnectionPoint cp in this.connectionPoints) yield return cp;
            }
        }

        public ConnectableLineConnectionFigure()
        {
        }
    }
}
