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
        public float Zoom { set { zoom = value; Scale(value, value, new EWPoint(0f, 0f)); } }

        /// <summary>
        /// Write and Read must use the same field order, or reading back fails. Without units
        /// none are written, and the clip reads back in pixels.
        /// </summary>
        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            if (units != null)
            {
                aOutput.WriteUnitOfMeasure(units);
            }
            aOutput.Write("ZOOM", zoom);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            units = aInput.ReadUnitOfMeasure();
            zoom = aInput.Float("ZOOM");
        }
    }
}
