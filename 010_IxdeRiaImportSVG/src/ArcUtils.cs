using System;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// Extension helpers that add SVG elliptical arc segments to an EWPath.
    /// </summary>
    public static class ArcUtils
    {
        /// <summary>
        /// LastPointX and LastPointY give the current pen position, because an SVG arc is defined
        /// from that point to (x, y).
        /// </summary>
        public static void SVGArcTo(this EWPath aTarget, float rx, float ry, float angle, bool largeArcFlag, bool sweepFlag,
                                                float x, float y, float LastPointX, float LastPointY)
        {
            if (x == LastPointX && y == LastPointY)
            {
                return;
            }
            if (rx == 0 || ry == 0)
            {
                aTarget.LineTo(x, y);
                return;
            }
            // The centre parameterisation of SVG 1.1, appendix F.6.5: the start point in the frame
            // of the ellipse's axes, radii grown until the end point can be reached, then the centre.
            double vRx = Math.Abs(rx);
            double vRy = Math.Abs(ry);
            double vPhi = angle * Math.PI / 180;
            double vCos = Math.Cos(vPhi);
            double vSin = Math.Sin(vPhi);
            double vDx = (LastPointX - x) / 2.0;
            double vDy = (LastPointY - y) / 2.0;
            double vX1 = vCos * vDx + vSin * vDy;
            double vY1 = -vSin * vDx + vCos * vDy;
            double vLambda = vX1 * vX1 / (vRx * vRx) + vY1 * vY1 / (vRy * vRy);
            if (vLambda > 1)
            {
                vRx *= Math.Sqrt(vLambda);
                vRy *= Math.Sqrt(vLambda);
            }
            double vNumerator = vRx * vRx * vRy * vRy - vRx * vRx * vY1 * vY1 - vRy * vRy * vX1 * vX1;
            double vFactor = Math.Sqrt(Math.Max(0, vNumerator / (vRx * vRx * vY1 * vY1 + vRy * vRy * vX1 * vX1)));
            if (largeArcFlag == sweepFlag)
            {
                vFactor = -vFactor;
            }
            double vCx = vFactor * vRx * vY1 / vRy;
            double vCy = -vFactor * vRy * vX1 / vRx;
            double vStart = Math.Atan2((vY1 - vCy) / vRy, (vX1 - vCx) / vRx);
            double vArc = Math.Atan2((-vY1 - vCy) / vRy, (-vX1 - vCx) / vRx) - vStart;
            if (!sweepFlag && vArc > 0)
            {
                vArc -= 2 * Math.PI;
            }
            else if (sweepFlag && vArc < 0)
            {
                vArc += 2 * Math.PI;
            }
            drawArc(LastPointX, LastPointY, (float)(vStart * 180 / Math.PI), (float)(vArc * 180 / Math.PI), (float)vRx, (float)vRy, angle, aTarget);
        }

        /// <summary>
        /// Angles and radii describe the arc directly, and the result is appended to aPath.
        /// (x, y) is the point the arc starts from, startAngle and arc are in degrees on the
        /// ellipse before it is turned by xAxisRotation; the arc is added as cubic curves of at
        /// most 90 degrees each.
        /// </summary>
        public static void drawArc(float x, float y, float startAngle, float arc, float radius,
                               float yRadius, float xAxisRotation, EWPath aPath)
        {
            int vSegments = (int)Math.Ceiling(Math.Abs(arc) / 90);
            double vPhi = xAxisRotation * Math.PI / 180;
            double vCos = Math.Cos(vPhi);
            double vSin = Math.Sin(vPhi);
            double vAngle = startAngle * Math.PI / 180;
            double vStep = arc * Math.PI / 180 / Math.Max(1, vSegments);
            double vHandle = 4.0 / 3.0 * Math.Tan(vStep / 4);
            double vCx = x - (vCos * radius * Math.Cos(vAngle) - vSin * yRadius * Math.Sin(vAngle));
            double vCy = y - (vSin * radius * Math.Cos(vAngle) + vCos * yRadius * Math.Sin(vAngle));
            for (int i = 0; i < vSegments; i++)
            {
                double vFrom = vAngle + i * vStep;
                double vTo = vFrom + vStep;
                double vFromX = radius * Math.Cos(vFrom), vFromY = yRadius * Math.Sin(vFrom);
                double vToX = radius * Math.Cos(vTo), vToY = yRadius * Math.Sin(vTo);
                // Control points along the tangents (-r sin t, ry cos t), in the ellipse's frame.
                double vC1X = vFromX - vHandle * radius * Math.Sin(vFrom), vC1Y = vFromY + vHandle * yRadius * Math.Cos(vFrom);
                double vC2X = vToX + vHandle * radius * Math.Sin(vTo), vC2Y = vToY - vHandle * yRadius * Math.Cos(vTo);
                aPath.CurveTo((float)(vCx + vCos * vC1X - vSin * vC1Y), (float)(vCy + vSin * vC1X + vCos * vC1Y),
                              (float)(vCx + vCos * vC2X - vSin * vC2Y), (float)(vCy + vSin * vC2X + vCos * vC2Y),
                              (float)(vCx + vCos * vToX - vSin * vToY), (float)(vCy + vSin * vToX + vCos * vToY));
            }
        }
    }
}
