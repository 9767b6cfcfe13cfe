using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Base of the connection points: the figure the point lies on, and which of the figure's
    /// corner or edge points it is.
    /// </summary>
    public abstract class AbstractConnectionPoint : ConnectionPoint
    {
        public Figure Figure { get; set; }

        public int LocationIndex { get; set; }

        /// <summary>
        /// True for a corner point, false for the middle of an edge.
        /// </summary>
        public bool IsCorner { get; set; }

        public Connectable OwnerAsConnectable
        {
            get { return (Connectable)Figure; }
        }

        public virtual bool Enabled
        {
            get { return Figure != null; }
        }

        public abstract EWImmutablePoint Location { get; }
    }

    /// <summary>
    /// A connection point that stays where it was put on its figure: it keeps its offset from the
    /// figure's top-left corner, so it moves with the figure. Made from another point, it follows
    /// that point.
    /// </summary>
    public class CloneConnectionPoint : AbstractConnectionPoint
    {
        private readonly ConnectionPoint source;
        private EWImmutablePoint offset;

        public CloneConnectionPoint(ConnectionPoint aSource)
        {
            source = aSource;
            Figure = aSource.Figure;
        }

        public CloneConnectionPoint(Figure aFigure, EWImmutablePoint aPoint)
        {
            Figure = aFigure;
            if (aPoint != null)
            {
                SetPoint(aPoint);
            }
        }

        public override EWImmutablePoint Location
        {
            get
            {
                if (source != null)
                {
                    return source.Location;
                }
                if (offset == null || Figure == null)
                {
                    return offset;
                }
                return new EWImmutablePoint(Figure.X + offset.x, Figure.Y + offset.y);
            }
        }

        protected void SetPoint(EWImmutablePoint aPoint)
        {
            offset = Figure == null ? aPoint : new EWImmutablePoint(aPoint.x - Figure.X, aPoint.y - Figure.Y);
        }
    }

    /// <summary>
    /// A connection end fixed at a point, on a figure or (with no figure) free.
    /// </summary>
    public class EWPointConnectionFigure : CloneConnectionPoint
    {
        public EWPointConnectionFigure(Figure aFigure) : base(aFigure, null)
        {
        }

        public EWImmutablePoint Center
        {
            get { return Location; }
            set { SetPoint(value); }
        }

        public override bool Enabled
        {
            get { return true; }
        }
    }
}
