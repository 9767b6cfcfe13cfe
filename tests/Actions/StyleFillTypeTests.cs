/*
 * Drives the fill-type, gradient-angle and alignment front ends on one figure directly through
 * SetValue, with the figure as context. It checks the figure's values, the paint reported by the
 * solid-paint action's ValueUpdated event, and that one undo takes back the angle change.
 */
using IxdeRia.Actions;
using IxdeRia.Actions.Fill;
using IxdeRia.Actions.Text;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Xunit;

namespace Program.Tests.Actions
{
    /// <summary>
    /// The front ends that pass each selected figure's own value on to another action; their
    /// context is a figure of the view.
    /// </summary>
    [Collection("Console output")]
    public class StyleFillTypeTests
    {
        [Fact]
        public void FrontEndsSetTheSelectedFiguresThroughTheirDelegate()
        {
            StyleTestView vTest = new StyleTestView();
            RectangleFigure vBox = vTest.Add(new RectangleFigure(0, 0, 10, 10));
            vBox.FillPaint = new EWPaint(EWColor.FromArgb(255, 255, 0, 0));
            NotifyingUndoAwareValueAction<EWPaint> vSolid = new NotifyingUndoAwareValueAction<EWPaint>();
            EWPaint vNotified = null;
            // The handler keeps the last paint reported, so the test can see what vSolid was told.
            vSolid.ValueUpdated += _ => vNotified = _;
            SetFillPaintAction vFill = new SetFillPaintAction(null);

            // The red solid fill becomes a gradient, and vSolid is told of the very paint object
            // now on the figure.
            new SetLinearFillPaintTypeAction(vFill, vSolid, new SetFillPaintGradientColorAction(null)).SetValue(vBox, true, true);
            Assert.Equal(EWPaintType.PAINT_TYPE_GRADIENT, vBox.FillPaint.PaintType);
            Assert.Same(vBox.FillPaint, vNotified);
            new SetFillPaintGradientAngleAction().SetValue(vBox, 30, true);
            // An angle of 30 is stored on the gradient as -30.
            Assert.Equal(-30, ((EWGradientPaint) vBox.FillPaint).Angle);
            // Only the angle change is undone, which leaves the gradient at angle 0.
            vTest.Undo.Undo();
            Assert.Equal(0, ((EWGradientPaint) vBox.FillPaint).Angle);

            new SetHorizontalAlignmentValueAction(new SetTextHorizontalAlignment(), EWHorizontalAlignment.RIGHT).SetValue(vBox, true, true);
            Assert.Equal(EWHorizontalAlignment.RIGHT, vBox.HorizontalAlignment);
        }
    }
}
