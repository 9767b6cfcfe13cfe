/*
 * A circle stored as a centre and a control point kept relative to that centre. The radius is the
 * control point's distance from the centre, and X, Y, Width, Height and Bounds describe the square
 * around the circle, recomputed from these two points on every read. Moving shifts only the centre
 * and sizing changes only the control point; SetCenterRelativeControlPoint records undo, while the
 * centre assignment in SetBounds and in Read writes fields directly.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Handles;

namespace IxdeRia.Figures {
    using Graphics;

    public class CircleFigure : AbstractNonRotatableTextualShapeFigure, SizeableFromCenter, SizeableFromBounds, ConvertableToPath, Scalable, ConvertableToOtherFigure, AreaAware {

        private readonly EWPoint center;
        /// <summary>
        /// An offset from the centre, not an absolute position.
        /// </summary>
        private readonly EWPoint controlPoint;

        public CircleFigure() {
            center = new EWPoint(0, 0);
            controlPoint = new EWPoint(0, 0);
        }

        public override EWImmutablePoint Center {
            // Moves by the difference between the new centre and the current one, so the control
            // point's offset is kept.
            set { Move(value.x - center.x, value.y - center.y); }
        }

        public float Radius {
            // Example: control point (3, 4) gives radius 5, and with centre (10, 10) the bounds
            // are (5, 5, 10, 10).
            get { return (float) Math.Sqrt(controlPoint.x * controlPoint.x + controlPoint.y * controlPoint.y); }
            set { SetRadius(value); }
        }

        /// <summary>
        /// Point 0 is the centre, point 1 the control point.
        /// </summary>
        public EWImmutablePoint GetPoint(int aPointNumber) {
            // Any number other than 0 returns the absolute control point.
            return aPointNumber == 0 ? new EWPoint(center) : new EWPoint(center.x + controlPoint.x, center.y + controlPoint.y);
        }

        /// <summary>
        /// Inside the circle or on it.
        /// </summary>
        public override bool ContainsPoint(EWImmutablePoint aPoint) {
            // A visible stroke widens the hit area by half its size beyond the radius.
            return center.GetDistanceTo(aPoint) <= Radius + (StrokeVisible ? StrokeSize / 2f : 0);
        }

        /// <summary>
        /// A handle on the centre and one on the control point.
        /// </summary>
        protected override Handle[] CreateHandles() {
            return new Handle[] { new CenterHandle(this), new SizeableFromCenterHandle(this, 1) };
        }

        public override float X {
            get { return MinX; }
        }

        public override float Y {
            get { return MinY; }
        }

        public override float Width {
            get { return MaxX - MinX; }
        }

        public override float Height {
            get { return MaxY - MinY; }
        }

        public override EWSize Size {
            get { return new EWSize(Width, Height); }
        }

        public override EWRectangle Bounds {
            get { return new EWRectangle(X, Y, Width, Height); }
        }

        public float MinX {
            get { return center.x - (float) Math.Sqrt(controlPoint.x * controlPoint.x + controlPoint.y * controlPoint.y); }
        }

        public float MaxX {
            get { return center.x + (float) Math.Sqrt(controlPoint.x * controlPoint.x + controlPoint.y * controlPoint.y); }
        }

        public float MinY {
            get { return center.y - (float) Math.Sqrt(controlPoint.x * controlPoint.x + controlPoint.y * controlPoint.y); }
        }

        public float MaxY {
            get { return center.y + (float) Math.Sqrt(controlPoint.x * controlPoint.x + controlPoint.y * controlPoint.y); }
        }

        public EWPath ShapeAsPath {
            get {
                EWPath vPath = new EWPath();
                vPath.ellipse(X, Y, Width, Height);
                return vPath;
            }
        }

        #region Scalable implementation

        public void Scale(float aFactor, bool aRoot) {
            // When aRoot is false, the centre coordinates are multiplied too; the control point
            // always is. Example: factor 2 turns control point (3, 4) into (6, 8), radius 10.
            if (!aRoot) {
                center.x *= aFactor;
                center.y *= aFactor;
            }
            SetCenterRelativeControlPoint(new EWPoint(controlPoint.x * aFactor, controlPoint.y * aFactor));
            ScaleAttributes(aFactor, aRoot);
        }

        public void ScaleAttributes(float aFactor, bool aRoot) {
            // The stroke size scales by the same factor, so a doubled circle gets a doubled
            // outline width.
            StrokeSize = StrokeSize * aFactor;
        }

        #endregion

        public void SetCenterRelativeControlPoint(EWImmutablePoint aPoint) {
            EWPoint vOrigPoint = new EWPoint(controlPoint.x, controlPoint.y);
            // The old control point is copied before it is overwritten; undo calls this method
            // again and so records the reverse step.
            this.RegisterUndo(t => t.SetCenterRelativeControlPoint(vOrigPoint));
            controlPoint.x = aPoint.x;
            controlPoint.y = aPoint.y;
        }

        public void SetRadius(float aRadius) {
            // The control point is placed at (radius, 0), so its earlier direction is dropped.
            SetCenterRelativeControlPoint(new EWPoint(aRadius, 0));
        }

        public void SetBounds(EWRectangle aBounds) {
            center.x = aBounds.CenterX;
            center.y = aBounds.CenterY;
            // Uses the smaller side, so the circle fits inside the rectangle; width 10 and height
            // -6 give radius 3.
            SetRadius(Math.Min(Math.Abs(aBounds.width), Math.Abs(aBounds.height)) / 2);
        }

        #region AbstractShapeFigure implementation

        public override void DrawShape(EWCanvas aCanvas) {
            aCanvas.DrawOval(X, Y, Width, Height);
        }

        public override void FillShape(EWCanvas aCanvas) {
            aCanvas.FillOval(X, Y, Width, Height);
        }

        #endregion

        protected override void MoveImpl(float x, float y) {
            center.x += x;
            center.y += y;
        }

        public override void Write(PersistenceOutput aOutput) {
            base.Write(aOutput);

            aOutput.Write("cx", center.x);
            aOutput.Write("cy", center.y);
            aOutput.Write("px", controlPoint.x);
            aOutput.Write("py", controlPoint.y);
        }

        public override void Read(PersistenceInput aInput) {
            base.Read(aInput);

            // Reads the keys Write writes, straight into the fields.
            center.x = aInput.Float("cx");
            center.y = aInput.Float("cy");
            controlPoint.x = aInput.Float("px");
            controlPoint.y = aInput.Float("py");
        }
    }
}
