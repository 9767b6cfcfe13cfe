namespace IxdeRia.Graphics
{
    /// <summary>
    /// How an area is painted: nothing, a colour, or a gradient from Color to
    /// ColorGradientEndColor. The gradient runs from (X1, Y1) to (X2, Y2) with its focus at
    /// (FocusX, FocusY).
    /// </summary>
    public class EWPaint
    {
        private readonly EWPaintType paintType;
        private EWColor color;
        private EWColor colorGradientEndColor;
        protected float x1;
        protected float y1;
        protected float x2;
        protected float y2;
        protected float focusX;
        protected float focusY;

        /// <summary>
        /// A paint that paints nothing.
        /// </summary>
        public EWPaint() : this(EWPaintType.PAINT_TYPE_NULL, null, null)
        {
        }

        /// <summary>
        /// A plain colour.
        /// </summary>
        public EWPaint(EWColor aColor) : this(EWPaintType.PAINT_TYPE_COLOR, aColor, aColor)
        {
        }

        protected EWPaint(EWPaintType aPaintType, EWColor aColor, EWColor aEndColor)
        {
            paintType = aPaintType;
            color = aColor;
            colorGradientEndColor = aEndColor;
            x2 = 1;
        }

        /// <summary>
        /// A colour serves wherever a paint is asked for.
        /// </summary>
        public static implicit operator EWPaint(EWColor aColor)
        {
            return new EWColorPaint(aColor);
        }

        public EWPaintType PaintType { get { return paintType; } }

        public EWColor Color { get { return color; } set { color = value; } }

        public EWColor ColorGradientEndColor { get { return colorGradientEndColor; } set { colorGradientEndColor = value; } }

        public float X1 { get { return x1; } }

        public float Y1 { get { return y1; } }

        public float X2 { get { return x2; } }

        public float Y2 { get { return y2; } }

        public float FocusX { get { return focusX; } }

        public float FocusY { get { return focusY; } }

        /// <summary>
        /// The rectangle spanned by the start and end points.
        /// </summary>
        public EWRectangle GetBounds()
        {
            return EWRectangle.ContainingPoints(new EWImmutablePoint(x1, y1), new EWImmutablePoint(x2, y2));
        }

        public EWPointDouble GetRelativeX1Y1()
        {
            return Relative(x1, y1);
        }

        public EWPointDouble GetRelativeX2Y2()
        {
            return Relative(x2, y2);
        }

        public EWPointDouble GetRelativeFocusXFocusY()
        {
            return Relative(focusX, focusY);
        }

        /// <summary>
        /// The point as a fraction of the bounds; a bounds side of zero length gives its middle,
        /// 0.5, on that axis.
        /// </summary>
        private EWPointDouble Relative(float aX, float aY)
        {
            EWRectangle vBounds = GetBounds();
            return new EWPointDouble(vBounds.width == 0 ? 0.5 : (aX - vBounds.x) / (double)vBounds.width,
                                     vBounds.height == 0 ? 0.5 : (aY - vBounds.y) / (double)vBounds.height);
        }

        /// <summary>
        /// A new paint of the given type with this paint's colours; this one is left as it is.
        /// </summary>
        public EWPaint changePaintType(EWPaintType aPaintType)
        {
            switch (aPaintType)
            {
                case EWPaintType.PAINT_TYPE_COLOR:
                    return new EWColorPaint(color);
                case EWPaintType.PAINT_TYPE_GRADIENT:
                    return new EWGradientPaint(0, color, GradientPaintStopType.EXTEND, 0, new EWPoint(), colorGradientEndColor ?? color,
                                               GradientPaintStopType.EXTEND, 0, new float[0], new EWColor[0]);
                default:
                    return new EWPaint();
            }
        }

        /// <summary>
        /// A gradient like this paint, turned to aAngle degrees.
        /// </summary>
        public virtual EWPaint changeGradientAngle(float aAngle)
        {
            EWGradientPaint vGradient = (EWGradientPaint)changePaintType(EWPaintType.PAINT_TYPE_GRADIENT);
            return vGradient.changeGradientAngle(aAngle);
        }
    }
}
