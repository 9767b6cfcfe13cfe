using IxdeRia.Figures;
using Meltetix.MonoTouch.Drawing;
using MonoTouch.CoreGraphics;
using Xunit;

namespace Program.Tests.Menus
{
    public class MTCanvasTests
    {
        [Fact]
        public void AFigureDrawsIntoTheViewsContext()
        {
            var vContext = new CGContext();
            var vFigure = new RectangleFigure(10, 10, 40, 20);
            vFigure.Draw(new MTCanvas { Context = vContext }, vFigure.Bounds);

            // The figure: SaveState, Rotate(0, 30, 20), a white fill paint, FillRectangle, its
            // stroke settings, DrawRectangle, RestoreState.
            Assert.Equal(new[]
            {
                "SaveState()", "TranslateCTM(30, 20)", "ConcatCTM(1 0 -0 1 0 0)", "TranslateCTM(-30, -20)",
                "SetFillColor(1, 1, 1, 1)", "AddRect({X=10,Y=10,Width=40,Height=20})", "DrawPath(Fill)",
                "SetStrokeColor(0, 0, 0, 1)", "SetLineWidth(1)", "SetLineCap(Butt)", "SetLineJoin(Miter)", "SetMiterLimit(10)",
                "SetAlpha(1)", "SetBlendMode(Normal)", "StrokeRect({X=10,Y=10,Width=40,Height=20})", "RestoreState()"
            }, vContext.Calls);
        }
    }
}
