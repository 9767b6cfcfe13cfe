/*
 * Checks boolean area operations: paths are wrapped as ShapeArea, combined, turned back into
 * EWPath, and judged by area, bounds and subpath count. Area measures each result independently
 * with the shoelace formula, sampling cubic segments into straight steps, so the expected areas
 * are plain geometry. The last test also checks how a cubic is split into pieces at the points
 * where it turns in y.
 */
using System;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;
using Xunit;

namespace Program.Tests.Graphics
{
    public class BooleanPathTests
    {
        /// <summary>
        /// Wraps one axis-aligned rectangle as an area so the tests can combine them.
        /// </summary>
        private static ShapeArea Rectangle(float x, float y, float w, float h)
        {
            var vPath = new EWPath();
            vPath.AddRectangle(new EWRectangle(x, y, w, h));
            return new ShapeArea(vPath);
        }

        /// <summary>Area enclosed by the path (shoelace over its segments, curves taken in 32 steps).</summary>
        private static double Area(EWPath aPath)
        {
            double vSum = 0;
            PathIterator vIterator = aPath.GetPathIterator();
            var vC = new double[6];
            double vStartX = 0, vStartY = 0, vX = 0, vY = 0;
            for (; !vIterator.IsDone; vIterator.Next())
            {
                int vType = vIterator.GetCurrentSegment(vC);
                // A move starts a subpath: its point is kept so a close can return to it, and no
                // edge is added.
                if (vType == PathIterator.SEG_MOVETO)
                {
                    vX = vStartX = vC[0];
                    vY = vStartY = vC[1];
                    continue;
                }
                // A cubic is sampled at 32 points along its parameter; a line or close adds one
                // edge.
                int vSteps = vType == PathIterator.SEG_CUBICTO ? 32 : 1;
                // The segment's start stays fixed for the curve formula while vX and vY move on
                // with each step.
                double vX0 = vX, vY0 = vY;
                for (int i = 1; i <= vSteps; i++)
                {
                    double t = i / (double)vSteps, u = 1 - t, vToX, vToY;
                    if (vType == PathIterator.SEG_CUBICTO)
                    {
                        // The cubic in Bernstein form, from the segment start through the control
                        // points in vC[0..3] to the end in vC[4..5].
                        vToX = u * u * u * vX0 + 3 * u * u * t * vC[0] + 3 * u * t * t * vC[2] + t * t * t * vC[4];
                        vToY = u * u * u * vY0 + 3 * u * u * t * vC[1] + 3 * u * t * t * vC[3] + t * t * t * vC[5];
                    }
                    else
                    {
                        // A close draws the edge back to the subpath's start point.
                        vToX = vType == PathIterator.SEG_CLOSE ? vStartX : vC[0];
                        vToY = vType == PathIterator.SEG_CLOSE ? vStartY : vC[1];
                    }
                    // The shoelace term for one edge; for the square (0,0), (10,0), (10,10),
                    // (0,10) the terms are 0, 100, 100, 0.
                    vSum += vX * vToY - vToX * vY;
                    vX = vToX;
                    vY = vToY;
                }
            }
            // Halving gives the area, 200 / 2 = 100 for that square, and the absolute value makes
            // the winding direction irrelevant.
            return Math.Abs(vSum / 2);
        }

        /// <summary>
        /// Two 10-by-10 squares overlapping in a 5-by-5 corner: union 100 + 100 - 25 = 175,
        /// difference 100 - 25 = 75, intersection 25, and exclusive-or 175 - 25 = 150 in two
        /// separate L-shaped pieces.
        /// </summary>
        [Theory]
        [InlineData("Add", 175, "EWRectangle(0, 0, 15, 15)", 1)]
        [InlineData("Subtract", 75, "EWRectangle(0, 0, 10, 10)", 1)]
        [InlineData("Intersect", 25, "EWRectangle(5, 5, 5, 5)", 1)]
        [InlineData("XOr", 150, "EWRectangle(0, 0, 15, 15)", 2)]
        public void OperationsOnTwoOverlappingRectangles(string aOperation, double aArea, string aBounds, int aSubpaths)
        {
            ShapeArea vArea = Rectangle(0, 0, 10, 10);
            ShapeArea vOther = Rectangle(5, 5, 10, 10);
            switch (aOperation)
            {
                case "Add": vArea.Add(vOther); break;
                case "Subtract": vArea.Subtract(vOther); break;
                case "Intersect": vArea.Intersect(vOther); break;
                default: vArea.XOr(vOther); break;
            }
            var vResult = new EWPath(vArea);

            // Checks the area to six decimal places.
            Assert.Equal(aArea, Area(vResult), 6);
            Assert.Equal(aBounds, vResult.Bounds.ToString());
            Assert.Equal(aSubpaths, vResult.Size);
        }

        [Fact]
        public void SelfOverlapsCountOnceAndDisjointPiecesStaySeparate()
        {
            // Two rectangles in one path overlap across 5 to 10, so they cover 15 by 10 = 150
            // once; the disjoint unit square adds 1 for 151 and stays a second subpath.
            var vPath = new EWPath();
            vPath.AddRectangle(new EWRectangle(0, 0, 10, 10));
            vPath.AddRectangle(new EWRectangle(5, 0, 10, 10));
            vPath.AddRectangle(new EWRectangle(30, 0, 1, 1));
            var vResult = new EWPath(new ShapeArea(vPath));

            Assert.Equal(151, Area(vResult), 6);
            Assert.Equal(2, vResult.Size);
        }

        [Fact]
        public void CurvesAreCutWhereTheyCross()
        {
            // A circle less its right half leaves a half circle.
            var vCircle = new ShapeArea(EWPath.Oval(-10, -10, 20, 20));
            // The rectangle covers every x from 0 to 20, so only the left half of the radius-10
            // circle remains, with area 100π / 2 = 50π.
            vCircle.Subtract(Rectangle(0, -20, 20, 40));
            var vResult = new EWPath(vCircle);
            EWRectangle vBounds = vResult.Bounds;

            Assert.Equal(-10, vBounds.x, 3);
            Assert.Equal(-10, vBounds.y, 3);
            Assert.Equal(10, vBounds.width, 3);
            Assert.Equal(20, vBounds.height, 3);
            Assert.Equal(Math.PI * 50, Area(vResult), 0);

            // Two circles of radius 10 whose centres are 10 apart overlap in a lens.
            double vLens = 200 * Math.Acos(0.5) - 5 * Math.Sqrt(300);
            var vUnion = new ShapeArea(EWPath.Oval(-10, -10, 20, 20));
            vUnion.Add(new ShapeArea(EWPath.Oval(0, -10, 20, 20)));
            var vLensArea = new ShapeArea(EWPath.Oval(-10, -10, 20, 20));
            vLensArea.Intersect(new ShapeArea(EWPath.Oval(0, -10, 20, 20)));
            Assert.Equal(200 * Math.PI - vLens, Area(new EWPath(vUnion)), 0);
            Assert.Equal(vLens, Area(new EWPath(vLensArea)), 0);
            Assert.Equal("EWRectangle(-10, -10, 30, 20)", new EWPath(vUnion).Bounds.ToString());

            // A cubic that turns twice in y goes in as three pieces, from turn to turn.
            var vPieces = new System.Collections.Generic.List<CurveSegment>();
            // The cubic runs from (0, 0) through controls (10, 30) and (20, -20) to (30, 10); each
            // expected string gives a piece's start and end as x0 y0 x1 y1, and adding 0 turns -0
            // into 0 before printing.
            CubicCurveSegment.insert(vPieces, new double[8], 0, 0, 10, 30, 20, -20, 30, 10, 1);
            Assert.Equal(new[] { "0 0 7.5 10", "7.5 10 22.5 0", "22.5 0 30 10" }, vPieces.ConvertAll(vPiece => string.Join(" ",
                Array.ConvertAll(new[] { vPiece.getX0(), vPiece.getY0(), vPiece.getX1(), vPiece.getY1() }, v => (Math.Round(v, 6) + 0).ToString(System.Globalization.CultureInfo.InvariantCulture)))));
        }
    }
}
