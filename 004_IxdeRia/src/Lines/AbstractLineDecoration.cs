using System;
using IxdeRia.Graphics;

namespace IxdeRia.Lines
{
    /// <summary>
    /// Base of the line decorations. A decoration is drawn in its own frame: u runs from the tip
    /// back along the line and v across it, both in units of the decoration's size. Made as it is,
    /// it is the decoration of a line end without one, and draws nothing.
    /// </summary>
    public class AbstractLineDecoration : LineDecoration
    {
        public AbstractLineDecoration()
        {
        }

        public virtual bool Filled => false;

        public virtual bool Stroked => true;

        public int DecorationId()
        {
            return StandardLineDecorations.IdOf(this);
        }

        public void Draw(EWCanvas aCanvas, EWImmutablePoint aTip, EWImmutablePoint aFrom, float aSize)
        {
            float vDx = aFrom.x - aTip.x, vDy = aFrom.y - aTip.y;
            float vLength = (float)Math.Sqrt(vDx * vDx + vDy * vDy);
            if (vLength == 0)
            {
                vDx = 1;
                vDy = 0;
            }
            else
            {
                vDx /= vLength;
                vDy /= vLength;
            }
            DrawDecoration(new Frame(aCanvas, aTip, vDx, vDy, aSize, this));
        }

        protected virtual void DrawDecoration(Frame aFrame)
        {
        }

        /// <summary>
        /// The place and direction a decoration is drawn in, with the shapes it is drawn from.
        /// </summary>
        protected struct Frame
        {
            private readonly EWCanvas canvas;
            private readonly EWImmutablePoint tip;
            private readonly float dx;
            private readonly float dy;
            private readonly float size;
            private readonly AbstractLineDecoration decoration;

            public Frame(EWCanvas aCanvas, EWImmutablePoint aTip, float aDx, float aDy, float aSize, AbstractLineDecoration aDecoration)
            {
                canvas = aCanvas;
                tip = aTip;
                dx = aDx;
                dy = aDy;
                size = aSize;
                decoration = aDecoration;
            }

            /// <summary>
            /// The drawing point at (u, v) of the frame.
            /// </summary>
            public EWImmutablePoint At(float u, float v)
            {
                return new EWImmutablePoint(tip.x + (u * dx - v * dy) * size, tip.y + (u * dy + v * dx) * size);
            }

            /// <summary>
            /// A shape through the points (u, v) given in turn; closed when aClosed. Filled and
            /// stroked as the decoration is.
            /// </summary>
            public void Shape(bool aClosed, params float[] aCoordinates)
            {
                EWPath vPath = new EWPath();
                EWImmutablePoint vPoint = At(aCoordinates[0], aCoordinates[1]);
                vPath.MoveTo(vPoint.x, vPoint.y);
                for (int i = 2; i < aCoordinates.Length; i += 2)
                {
                    vPoint = At(aCoordinates[i], aCoordinates[i + 1]);
                    vPath.LineTo(vPoint.x, vPoint.y);
                }
                if (aClosed)
                {
                    vPath.Close();
                    if (decoration.Filled)
                    {
                        canvas.FillPath(vPath);
                    }
                }
                if (decoration.Stroked || !aClosed)
                {
                    canvas.DrawPath(vPath);
                }
            }

            /// <summary>
            /// A circle of radius r about (u, 0).
            /// </summary>
            public void Circle(float u, float r)
            {
                EWImmutablePoint vCenter = At(u, 0);
                float vRadius = r * size;
                if (decoration.Filled)
                {
                    canvas.FillOval(vCenter.x - vRadius, vCenter.y - vRadius, 2 * vRadius, 2 * vRadius);
                }
                if (decoration.Stroked)
                {
                    canvas.DrawOval(vCenter.x - vRadius, vCenter.y - vRadius, 2 * vRadius, 2 * vRadius);
                }
            }

            /// <summary>
            /// A bar across the line at u, reaching h to each side.
            /// </summary>
            public void Bar(float u, float h)
            {
                Shape(false, u, -h, u, h);
            }

            /// <summary>
            /// Three strokes fanning from (u, 0) to the tip and to either side of it.
            /// </summary>
            public void CrowsFeet(float u, float h)
            {
                Shape(false, 0, -h, u, 0, 0, h);
                Shape(false, u, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Base of the decorations made of several parts along the line, such as a bar and a circle.
    /// Their radius is in units of a line end of size 10.
    /// </summary>
    public abstract class AbstractCompoundLineDecoration : AbstractLineDecoration
    {
        protected static float Scaled(float aRadius)
        {
            return aRadius / 10f;
        }
    }
}
