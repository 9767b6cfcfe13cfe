/*
 * Checks geometry: an oval path's bounds match the rectangle it was made from rather than the
 * reach of its curve control points, a chain of transform steps and their collected inverses
 * restore a path, and Inches converts a pixel count.
 */
using System;
using IxdeRia.Graphics;
using Xunit;

namespace Program.Tests.Graphics
{
    public class GeometryTests
    {
        [Fact]
        public void PathBoundsCountCurvesByTheirExtremesNotTheirControlPoints()
        {
            // The bounds must equal the rectangle given to Oval, within three decimals.
            EWPath vOval = EWPath.Oval(10, 20, 40, 20);
            EWRectangle vBounds = vOval.Bounds;

            Assert.Equal(10, vBounds.x, 3);
            Assert.Equal(20, vBounds.y, 3);
            Assert.Equal(40, vBounds.width, 3);
            Assert.Equal(20, vBounds.height, 3);
        }

        [Fact]
        public void TransformStepsApplyInOrderAndTheirInverseUndoesThem()
        {
            var vPath = new EWPath();
            vPath.AddRectangle(new EWRectangle(10, 20, 10, 5));
            var vInverse = new EWAffineTransformStack();

            // Scale about the top-left corner, as PathFigure.Scale does.
            vPath.TransformApply(data =>
            {
                data.Translate(-10, -20);
                data.Scale(2, 2);
                data.Translate(10, 20);
                vInverse.InverseTransformsAndInsert(data);
            });
            Assert.Equal("EWRectangle(10, 20, 20, 10)", vPath.Bounds.ToString());

            var vRotate = new EWAffineTransformStack();
            // A quarter turn about (10, 20) takes the 20 by 10 rectangle over x 0..10 and y
            // 20..40.
            vRotate.rotate(Math.PI / 2, 10, 20);
            vPath.Transform(vRotate);
            vInverse.InverseTransformsAndInsert(vRotate);
            EWRectangle vTurned = vPath.Bounds;
            Assert.Equal(0, vTurned.x, 3);
            Assert.Equal(20, vTurned.y, 3);
            Assert.Equal(10, vTurned.width, 3);
            Assert.Equal(20, vTurned.height, 3);

            // The collected inverses bring the path back to (10, 20, 10, 5), so the rotation's
            // inverse has to take effect before the scale's.
            vPath.Transform(vInverse);
            EWRectangle vBack = vPath.Bounds;
            Assert.Equal(10, vBack.x, 3);
            Assert.Equal(20, vBack.y, 3);
            Assert.Equal(10, vBack.width, 3);
            Assert.Equal(5, vBack.height, 3);
        }

        [Fact]
        public void UnitsGiveTheirValueForPixels()
        {
            // 144 pixels give 2 inches, that is, 72 pixels per inch here.
            Assert.Equal(2, IxdeRia.Units.Inches.INSTANCE.ValueForPixels(144), 3);
        }
    }
}
