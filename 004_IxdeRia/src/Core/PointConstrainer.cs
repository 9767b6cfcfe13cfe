using System;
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
        /// The adjustment itself; a constrainer sets it when it is made.
        /// </summary>
        protected Func<EWImmutablePoint, EWImmutablePoint> ConstrainImpl;

        /// <summary>
        /// Returns the adjusted point for the given coordinates; a disabled constrainer returns
        /// the point as it is.
        /// </summary>
        public virtual EWPoint ConstrainPoint(float x, float y)
        {
            EWPoint vPoint = new EWPoint(x, y);
            return enabled && ConstrainImpl != null ? new EWPoint(ConstrainImpl(vPoint)) : vPoint;
        }

        public virtual bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        protected PointConstrainer()
        {
            enabled = true;
        }
    }
}
