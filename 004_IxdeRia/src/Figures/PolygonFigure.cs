/*
 * Draws a regular polygon with text, defined by a centre point, a number of sides and a scale on
 * each axis. The path is built from these values on first use and dropped by PathInvalidated
 * whenever one of them changes, so X, Y, Width, Height and Bounds always come from a path built
 * from the current values. CreatePath builds a unit polygon, stretches it, applies the flip flags
 * and fits the result into a box 1.5 times the scale, centred on the centre. Scale, SetBounds and
 * SetCenterRelativeControlPoint change the scale, and Sides changes the side count. The nested
 * FigureChange classes put earlier values back for undo.
 */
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
        /// <summary>
        /// The polygon's middle in drawing coordinates. It is changed in place by SetBounds,
        /// MoveImpl and Read.
        /// </summary>
        private readonly EWPoint center = new EWPoint();
        private readonly EWPoint controlPoint = new EWPoint();
        /// <summary>
        /// Null means the path must be built again on the next read of Path.
        /// </summary>
        private EWPath path;
        private float scaleX = 1f;
        private float scaleY = 1f;
        /// <summary>
        /// A new polygon is a triangle.
        /// </summary>
        private int sides = 3;

        public PolygonFigure() : base() { }

        public override EWImmutablePoint Center
        {
            set
            {
                base.Center = value;
                // The path is dropped so the next read builds it again.
                this.PathInvalidated();
            }
        }

        public int Sides
        {
            get
            {
                return sides;
            }
            set
            {
                // The old count goes into PolygonSidesChanged. Its Undo sets the count back
                // through this setter, which fires a new undoable event of its own. SetSides
                // changes the count without any events.
                int undoValue = sides;
                sides = value;

                this.PathInvalidated();
                this.FireEvent(FigureEvent.POINTS_CHANGED, new EWPoint(), 0);
                this.FireEvent(new FigureUndoableEvent(new PolygonSidesChanged(undoValue)));
            }
        }

        protected EWPath Path
        {
            get
            {
                // The path is built on demand, so every bounds read goes through here.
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

        /// <summary>
        /// Point 0 is the centre, point 1 the corner of the bounds the control point stands on.
        /// </summary>
        public EWImmutablePoint GetPoint(int aPointNumber)
        {
            return aPointNumber == 0 ? new EWPoint(center) : new EWPoint(MaxX, MaxY);
        }

        /// <summary>
        /// Inside the polygon or on its outline.
        /// </summary>
        public override bool ContainsPoint(EWImmutablePoint aPoint)
        {
            // The tolerance is half the stroke size, and the last argument makes the inside count
            // as a hit.
            return PathHitTest.Contains(Path, aPoint, StrokeSize / 2f, true);
        }

        public EWPath ShapeAsPath
        {
            get
            {
                // The path is already where the figure is.
                return (EWPath)Path.Clone();
            }
        }

        /// <summary>
        /// Both scales are multiplied, so the bounds grow by the same factor. Example: scales (60,
        /// 30) with factor 2 become (120, 60), and the bounds become 180 by 90. The undoable event
        /// is fired whatever aRoot is.
        /// </summary>
        public void Scale(float aFactor, bool aRoot)
        {
            float vOrigScaleX = scaleX;
            float vOrigScaleY = scaleY;

            scaleX *= aFactor;
            scaleY *= aFactor;

            this.PathInvalidated();
            this.FireGeometryChangedEvent();
            this.FireEvent(FigureEvent.POINTS_CHANGED, new EWPoint(), 1);

            this.FireEvent(new FigureUndoableEvent(new PolygonScaleChanged(vOrigScaleX, vOrigScaleY)));
        }

        public void ScaleAttributes(float aFactor, bool aRoot)
        {
            // does nothing
        }

        public void SetBounds(EWRectangle aBounds)
        {
            // The centre becomes the middle of aBounds. The scales are set to two thirds of the
            // size, so CreatePath's factor of 1.5 gives the requested size back. Example: a width
            // of 90 gives scaleX 60 and a drawn width of 90. The width has a lower bound of at
            // most 3, while the height has none. No undo event is fired.
            center.x = aBounds.x + aBounds.width / 2;
            center.y = aBounds.y + aBounds.height / 2;

            scaleX = Math.Max((aBounds.width * 2) / 3f, Math.Min(3f, TextbounceOffset));
            scaleY = (aBounds.height * 2) / 3f;

            this.PathInvalidated();
            this.FireGeometryChangedEvent();
            this.FireEvent(new FigureEvent(FigureEvent.POINTS_CHANGED));
        }

        public void SetCenterRelativeControlPoint(EWImmutablePoint aPoint)
        {
            float vOrigScaleX = scaleX;
            float vOrigScaleY = scaleY;

            // Each scale is the absolute distance from the bounds' far edge to aPoint moved by the
            // centre, and is at least 3. Example: aPoint.x 60, centre x 100 and MaxX 145 give |60
            // + 100 - 145| = 15.
            scaleX = Math.Max(Math.Abs(aPoint.x + center.x - MinX - Width), 3f);
            scaleY = Math.Max(Math.Abs(aPoint.y + center.y - MinY - Height), 3f);

            this.PathInvalidated();
            this.FireGeometryChangedEvent();
            this.FireEvent(FigureEvent.POINTS_CHANGED, controlPoint, 0);

            this.FireEvent(new FigureUndoableEvent(new PolygonScaleChanged(vOrigScaleX, vOrigScaleY)));
        }

        /// <summary>
        /// The flip is kept in the flags and applied when the path is built; undo flips back.
        /// </summary>
        public override  void FlipHorizontal()
        {
            base.FlipHorizontal();
            this.PathInvalidated();
        }

        public override void FlipVertical()
        {
            base.FlipVertical();
            this.PathInvalidated();
        }

        public void SetSides(int aSides)
        {
            sides = aSides;
            this.PathInvalidated();
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
            aCanvas.DrawPath(Path);
        }

        public override void FillShape(EWCanvas aCanvas)
        {
            aCanvas.FillPath(Path);
        }

        private void CreatePath()
        {
            EWAffineTransformStack xForm;

            path = new EWPath();
            // The first vertex is at (0.5, 0), and the others lie on a circle of radius 0.5 at
            // angles 2πi/n. Example: a square gets (0.5, 0), (0, 0.5), (-0.5, 0) and (0, -0.5).
            path.MoveTo(0.5f, 0);

            for (int i = 1; i < sides; i++)
            {
                double angle = 2 * Math.PI * i / sides;
                path.LineTo((float)(0.5 * Math.Cos(angle)), (float)(0.5 * Math.Sin(angle)));
            }

            path.Close();

            xForm = new EWAffineTransformStack();
            // The scale is applied between a rotation by π/2 − π/n and its reverse. That angle is
            // π/6 for a triangle and π/4 for a square.
            xForm.rotate(Math.PI / 2 - Math.PI / sides, 0, 0);
            xForm.Scale(scaleX, scaleY);
            xForm.rotate(-Math.PI / 2 + Math.PI / sides, 0, 0);
            // A flip mirrors about the centre, which the sizing below keeps in place.
            xForm.Scale(FlippedHorizontal ? -1 : 1, FlippedVertical ? -1 : 1);

            path.Transform(xForm);

            // These bounds are measured after stretching and flipping, and are used below to fit
            // the result.
            EWRectangle orig = path.Bounds;

            // Sizes the result to one and a half times the scale, centred on the centre, so the
            // bounds SetBounds gives are the bounds the polygon gets.
            xForm = new EWAffineTransformStack();
            xForm.Translate(-orig.x, -orig.y);
            xForm.Scale(1.5f * scaleX / orig.width, 1.5f * scaleY / orig.height);
            // Example: scaleX 60 with a centre x of 100 gives a width of 90, from 55 to 145.
            xForm.Translate(center.x - 0.75f * scaleX, center.y - 0.75f * scaleY);
            path.Transform(xForm);
        }

        private void PathInvalidated()
        {
            // Changed runs after the path is dropped, so any bounds read it causes builds the path
            // again.
            path = null;
            this.Changed();
        }

        /// <summary>
        /// A cached path is moved in place rather than rebuilt; a later build starts from the
        /// moved centre.
        /// </summary>
        protected override void MoveImpl(float x, float y)
        {
            // The centre moves too, so a path built later lands where the moved path would be.
            center.x += x;
            center.y += y;

            if (path != null)
            {
                EWAffineTransformStack xForm = new EWAffineTransformStack();
                xForm.Translate(x, y);
                path.Transform(xForm);
            }
            this.Changed();
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write("sx", scaleX);
            aOutput.Write("sy", scaleY);
            aOutput.Write("sides", sides);
            aOutput.Write("cx", center.x);
            aOutput.Write("cy", center.y);
            aOutput.Write("px", controlPoint.x);
            aOutput.Write("py", controlPoint.y);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            scaleX = aInput.Float("sx");
            scaleY = aInput.Float("sy");
            sides = aInput.Int("sides");
            center.x = aInput.Float("cx");
            center.y = aInput.Float("cy");
            controlPoint.x = aInput.Float("px");
            controlPoint.y = aInput.Float("py");

            // The path is dropped so it is rebuilt from the values just read.
            path = null;
        }

        /// <summary>
        /// Undo of a change of the number of sides.
        /// </summary>
        private class PolygonSidesChanged : FigureChange
        {
            private readonly int sides;

            public PolygonSidesChanged(int aSides)
            {
                sides = aSides;
            }

            public override void Undo(Figure aFigure)
            {
                ((PolygonFigure)aFigure).Sides = sides;
            }
        }

        /// <summary>
        /// Undo of a change of the scale.
        /// </summary>
        private class PolygonScaleChanged : FigureChange
        {
            private readonly float scaleX;
            private readonly float scaleY;

            public PolygonScaleChanged(float aScaleX, float aScaleY)
            {
                scaleX = aScaleX;
                scaleY = aScaleY;
            }

            /// <summary>
            /// The fields are set directly instead of through Scale, so undoing does not fire
            /// another undoable event. The path is then built again.
            /// </summary>
            public override void Undo(Figure aFigure)
            {
                PolygonFigure vPolygon = (PolygonFigure)aFigure;
                vPolygon.scaleX = scaleX;
                vPolygon.scaleY = scaleY;
                vPolygon.PathInvalidated();
            }
        }
    }
}
