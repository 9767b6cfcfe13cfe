/*
 * An ellipse inscribed in its rectangular bounds; drawing, filling, hit testing and path
 * conversion all use X, Y, Width and Height.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class OvalFigure : AbstractRectangularTextualFigure, ConvertableToPath, AreaAware
    {
        public OvalFigure()
        {
        }

        public OvalFigure(
            float x,
            float y,
            float width,
            float height)
            : base(
                x,
                y,
                width,
                height)
        {
        }

        /// <summary>
        /// Only the circle's bounds are taken over.
        /// </summary>
        public OvalFigure(CircleFigure aCircleFigure)
            : base(
                aCircleFigure.X,
                aCircleFigure.Y,
                aCircleFigure.Width,
                aCircleFigure.Height)
        {
        }

        public override PaintLocator FillPaintLocator
        {
            get { return OvalPaintLocator.INSTANCE; }
        }

        public EWPath ShapeAsPath
        {
            get { return EWPath.Oval(this.X, this.Y, this.Width, this.Height); }
        }

        /// <summary>
        /// Inside the ellipse that fills the bounds.
        /// </summary>
        public override bool ContainsPoint(EWImmutablePoint aPoint)
        {
            float vRadiusX = this.Width / 2f, vRadiusY = this.Height / 2f;
            // Example: bounds (0, 0, 10, 20) give radii 5 and 10. The point (5, 10) scales to (0,
            // 0), which is inside. The point (10, 10) gives 1, which lies on the edge and counts
            // as inside. The point (9, 18) gives 0.64 + 0.64 = 1.28, which is outside.
            float vDx = (aPoint.x - this.X - vRadiusX) / vRadiusX, vDy = (aPoint.y - this.Y - vRadiusY) / vRadiusY;
            // With a width or height of zero, the float division yields infinity or NaN, so the
            // test fails and such an oval contains no point.
            return vDx * vDx + vDy * vDy <= 1;
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
            aCanvas.DrawOval(this.X, this.Y, this.Width, this.Height);
        }

        public override void FillShape(EWCanvas aCanvas)
        {
            aCanvas.FillOval(this.X, this.Y, this.Width, this.Height);
        }
    }
}
