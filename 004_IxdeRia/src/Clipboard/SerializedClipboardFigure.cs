/*
 * A holder for one clip: the list of figure copies, the units and zoom they were taken at, and
 * their bounds. The constructor sets each field once, and read-only properties return them.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Clipboard
{
    public class SerializedClipboardFigure
    {
        private readonly List<object> copies;

        private readonly UnitOfMeasure units;

        private readonly float zoom;

        private readonly EWRectangle bounds;

        public SerializedClipboardFigure(List<object> aCopies, UnitOfMeasure aUnits, float aZoom, EWRectangle aBounds)
        {
            copies = aCopies;
            units = aUnits;
            zoom = aZoom;
            bounds = aBounds;
        }

        public List<object> FigureCopies => copies;

        public UnitOfMeasure Units => units;

        public float Zoom => zoom;

        public EWRectangle Bounds => bounds;
    }
}
