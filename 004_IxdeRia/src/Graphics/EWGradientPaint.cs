/*
 * Describes a gradient fill and, when built, turns its angle into the line the base paint uses.
 * The line's ends sit half a unit either side of the box centre (0.5, 0.5), along the angle's
 * direction. The focus is taken from the start point. Every field is read-only, so a new angle
 * means building a new paint with every other setting copied.
 */
using System;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// A gradient from Start to End through the stops in Offsets and Colors. The angle, in
    /// degrees, turns the gradient line about the centre of a unit box: 0 runs left to right. The
    /// radii and StartPoint give the circles of a radial gradient.
    /// </summary>
    public class EWGradientPaint : EWPaint
    {
        private readonly float angle;
        private readonly GradientPaintStopType startType;
        private readonly GradientPaintStopType endType;
        private readonly float startRadius;
        private readonly float endRadius;
        private readonly EWPoint startPoint;
        private readonly float[] offsets;
        private readonly EWColor[] colors;

        public EWGradientPaint(float aAngle, EWColor aStart, GradientPaintStopType aStartType, float aStartRadius, EWPoint aStartPoint,
                               EWColor aEnd, GradientPaintStopType aEndType, float aEndRadius, float[] aOffsets, EWColor[] aColors)
            : base(EWPaintType.PAINT_TYPE_GRADIENT, aStart, aEnd)
        {
            angle = aAngle;
            startType = aStartType;
            endType = aEndType;
            startRadius = aStartRadius;
            endRadius = aEndRadius;
            startPoint = aStartPoint;
            offsets = aOffsets;
            colors = aColors;
            // Example: 90 degrees gives cos ≈ 0 and sin 1, so the line runs from (0.5, 0) to (0.5,
            // 1); 0 degrees gives (0, 0.5) to (1, 0.5).
            double vRadians = aAngle * Math.PI / 180;
            float vDx = (float)Math.Cos(vRadians) / 2;
            float vDy = (float)Math.Sin(vRadians) / 2;
            x1 = 0.5f - vDx;
            y1 = 0.5f - vDy;
            x2 = 0.5f + vDx;
            y2 = 0.5f + vDy;
            focusX = aStartPoint.x;
            focusY = aStartPoint.y;
        }

        public float Angle { get { return angle; } }

        public EWColor Start { get { return Color; } }

        public EWColor End { get { return ColorGradientEndColor; } }

        public GradientPaintStopType StartType { get { return startType; } }

        public GradientPaintStopType EndType { get { return endType; } }

        public float StartRadius { get { return startRadius; } }

        public float EndRadius { get { return endRadius; } }

        public EWPoint StartPoint { get { return startPoint; } }

        public float[] Offsets { get { return offsets; } }

        public EWColor[] Colors { get { return colors; } }

        /// <summary>
        /// The count comes from offsets alone; colors is not checked against it.
        /// </summary>
        public int NumberOfStops { get { return offsets.Length; } }

        public override EWPaint changeGradientAngle(float aAngle)
        {
            // The offsets and colors arrays are handed to the new paint as they are, not copied,
            // so changing an element is seen by both paints.
            return new EWGradientPaint(aAngle, Start, startType, startRadius, startPoint, End, endType, endRadius, offsets, colors);
        }
    }
}
