using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Base for objects that adjust an input point, for example snapping it.
    /// </summary>
    public abstract class PointConstrainer
    {
        private bool enabled;

        /// <summary>
        /// Returns the adjusted point for the given coordinates.
        /// </summary>
        public abstract EWPoint ConstrainPoint(float x, float y);

        public virtual bool Enabled
        {
            set
            {
                enabled = value;
            }
        }

        protected PointConstrainer()
        {
        }
    }
}
