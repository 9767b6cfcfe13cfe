using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Core;

namespace IxdeRia.Clipboard
{
    /// <summary>
    /// Group figure that carries copied figures with the units and zoom they were copied at.
    /// </summary>
    public class ClipboardFigure : AbstractGroupFigure
    {
        private UnitOfMeasure units;
        private float zoom;

        public ClipboardFigure()
        {
        }

        /// <summary>
        /// The zoom is applied to the children at once through the Zoom setter.
        /// </summary>
        public ClipboardFigure(UnitOfMeasure aUnits, float aZoom)
        {
            Units = aUnits;
            Zoom = aZoom;
        }

        public UnitOfMeasure Units { set => units = value; }

        /// <summary>
        /// Scales the group uniformly about the origin; a value of 2 doubles every coordinate.
        /// </summary>
        public float Zoom { set => Scale(value, value, new EWPoint(0f, 0f)); }

        /// <summary>
        /// Write and Read must use the same field order, or reading back fails.
        /// </summary>
        public override void Write(PersistenceOutput aOutput)
        {
        }

        public override void Read(PersistenceInput aInput)
        {
        }
    }
}
