using System;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /**
     * A regular polygon figure with text in it.
     */
    public class PolygonFigure : AbstractTextualShapeFigure, SizeableFromCenter, ConvertableToPath, Scalable, AreaAware, SnappableShape, SizeableFromBounds
    {
        private readonly EWPoint center = new EWPoint();
        private readonly EWPoint controlPoint = new EWPoint();
        private EWPath path;
        private float scaleX = 1f;
        private float scaleY = 1f;
        private int sides = 3;

        public PolygonFigure() : base() { }

        public override EWImmutablePoint Center
        {
            set
            {
                base.Center = value;
                this.PathInvalidated();
            }
        }

        /// <summary>
        /// Clears the cached path and records the old side count for undo; SetSides changes the
        /// same value without any events.
        /// </summary>
        public int Sides
        {
            set
            {
                int undoValue = sides;
                sides = value;

                this.PathInvalidated();
                this.FireEvent(FigureEvent.POINTS_CHANGED, new EWPoint(), 0);
                this.FireEvent(new FigureUndoableEvent(new PolygonSidesChanged(undoValue)));
            }
        }

        /// <summary>
        /// The path is built lazily and cached; PathInvalidated sets it to null to force a rebuild.
        /// </summary>
        protected EWPath Path
        {
            get
            {
                if (path == null)
                {
                    CreatePath();
                }
                return path;
            }
        }

        /**
         * Returns the left side of the rectangle.
         */
        public override float X
        {
            get
            {
                return this.Path.Bounds.x;
            }
        }

        /**
        * Returns the top side of the rectangle.
        */
        public override float Y
        {
            get
            {
                return this.Path.Bounds.y;
            }
        }

        /**
         * Returns the width of the displayed rectangle.
         */
        public override float Width
        {
            get
            {
                return this.Path.Bounds.width;
            }
        }

        /**
         * Returns the height of the displayed rectangle.
         */
        public override float Height
        {
            get
            {
                return this.Path.Bounds.height;
            }
        }

        public override EWSize Size
        {
            get
            {
                return new EWSize(Width, Height);
            }
        }

        public override EWRectangle Bounds
        {
            get
            {
                return this.Path.Bounds;
            }
        }

        public float MinX
        {
            get
            {
                return this.X;
            }
        }

        public float MaxX
        {
            get
            {
                return this.X + this.Width;
            }
        }

        public float MinY
        {
            get
            {
                return this.Y;
            }
        }

        public float MaxY
        {
            get
            {
                return this.Y + this.Height;
            }
        }

        public EWPath ShapeAsPath
        {
            get
            {
                var pathShal = (EWPath)Path.Clone();
                EWAffineTransformStack xForm = new EWAffineTransformStack();
                xForm.translate(X, Y);
                pathShal.Transform(xForm);
                return pathShal;
            }
        }

        /// <summary>
        /// Scale multiplies the stored scale factors and does not depend on the current bounds.
        /// </summary>
        public void Scale(float aFactor, bool aRoot)
        {
            float vOrigRoundness = scaleX;
            float vOrigRoundness2 = scaleY;

            scaleX *= aFactor;
            scaleY *= aFactor;

            this.PathInvalidated();
            this.FireGeometryChangedEvent();
            this.FireEvent(FigureEvent.POINTS_CHANGED, new EWPoint(), 1);

            this.FireEvent(new FigureUndoableEvent(new PolygonScaleChanged(vOrigRoundness, vOrigRoundness2)));
        }

        public void ScaleAttributes(float aFactor, bool aRoot)
        {
            // does nothing
        }

        /// <summary>
        /// Stores the centre of the target bounds and two thirds of its size as the scale: width 90
        /// gives scaleX 60. The x scale has a lower limit that depends on TextbounceOffset.
        /// </summary>
        public void SetBounds(EWRectangle aBounds)
        {
            center.x = aBounds.x + aBounds.width / 2;
            center.y = aBounds.y + aBounds.height / 2;

            scaleX = Math.Max((aBounds.width * 2) / 3f, Math.Min(3f, TextbounceOffset));
            scaleY = (aBounds.height * 2) / 3f;

            this.PathInvalidated();
            this.FireGeometryChangedEvent();
            FigureEvent figureEvent = new FigureEvent(FigureEvent.POINTS_CHANGED);
            this.FireEvent(figureEvent);
        }

        public void SetCenterRelativeControlPoint(EWImmutablePoint aPoint)
        {
            float vOrigRoundness = scaleX;
            float vOrigRoundness2 = scaleY;

            // Each scale is the distance from the control point to the far edge, with a minimum of
            // 3.
            scaleX = Math.Max(Math.Abs(aPoint.x + center.x - MinX - Width), 3f);
            scaleY = Math.Max(Math.Abs(aPoint.y + center.y - MinY - Height), 3f);

            this.PathInvalidated();
            this.FireGeometryChangedEvent();
            this.FireEvent(FigureEvent.POINTS_CHANGED, controlPoint, 0);

            this.FireEvent(new FigureUndoableEvent(new PolygonScaleChanged(vOrigRoundness, vOrigRoundness2)));
        }

        public override  void FlipHorizontal()
        {
            this.PathInvalidated();
        }

        public override void FlipVertical()
        {
            this.PathInvalidated();
        }

        public void SetSides(int aSides)
        {
            sides = aSides;
            this.PathInvalidated();
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
            Path.Draw(aCanvas);
        }

        public override void FillShape(EWCanvas aCanvas)
        {
            Path.Draw(aCanvas);
        }

        /// <summary>
        /// Builds a unit polygon on a circle of radius 0.5, beginning at angle 0. A count below 3
        /// gives a degenerate path, and 0 divides by zero.
        /// </summary>
        private void CreatePath()
        {
            EWAffineTransformStack xForm;

            path = new EWPath();
            path.MoveTo(0.5f, 0);

            for (int i = 1; i < sides; i++)
            {
                double angle = 2 * Math.PI * i / sides;
                path.LineTo((float)(0.5 * Math.Cos(angle)), (float)(0.5 * Math.Sin(angle)));
            }

            path.Close();

            xForm = new EWAffineTransformStack();
            // The rotate–scale–rotate sequence aligns the polygon's flat side with an axis before
            // scaling and then turns it back, so the scale acts along the polygon's own symmetry.
            xForm.rotate(Math.PI / 2 - Math.PI / sides, 0, 0);
            xForm.scale(scaleX, scaleY);
            xForm.rotate(-Math.PI / 2 + Math.PI / sides, 0, 0);

            path.Transform(xForm);

            EWRectangle orig = path.Bounds;

            // Normalises the result to the origin, 0.5 wide and 1 high. Bounds therefore come from
            // this normalised path, not from the centre.
            xForm = new EWAffineTransformStack();
            xForm.translate(-orig.x, -orig.y);
            xForm.scale(0.5f / orig.width, 1 / orig.height);
            path.Transform(xForm);
        }

        private void PathInvalidated()
        {
            path = null;
            this.Changed();
        }

        /// <summary>
        /// A cached path is moved in place rather than rebuilt; when none is cached, the next build
        /// does not include this move.
        /// </summary>
        protected override void MoveImpl(float x, float y)
        {
            center.x += x;
            center.y += y;

            if (path != null)
            {
                EWAffineTransformStack xForm = new EWAffineTransformStack();
                xForm.translate(x, y);
                path.Transform(xForm);
            }
            this.Changed();
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.AddFloatNoUnits(scaleX);
            aOutput.AddFloatNoUnits(scaleY);
            aOutput.AddInt(sides);
            aOutput.AddFloatNoUnits(center.x);
            aOutput.AddFloatNoUnits(center.y);
            aOutput.AddFloatNoUnits(controlPoint.x);
            aOutput.AddFloatNoUnits(controlPoint.y);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            scaleX = aInput.ReadFloat();
            scaleY = aInput.ReadFloat();
            sides = aInput.ReadInt();
            center.x = aInput.ReadFloat();
            center.y = aInput.ReadFloat();
            controlPoint.x = aInput.ReadFloat();
            controlPoint.y = aInput.ReadFloat();

            // The cache is cleared so the path is rebuilt from the values just read.
            path = null;
        }
    }
}
