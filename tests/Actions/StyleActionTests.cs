using System;
using IxdeRia.Actions;
using IxdeRia.Actions.Canvas;
using IxdeRia.Actions.Fill;
using IxdeRia.Actions.Lines;
using IxdeRia.Actions.Misc;
using IxdeRia.Actions.Shadow;
using IxdeRia.Actions.Stroke;
using IxdeRia.Actions.Text;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Lines;
using Meltetix.Actions;
using Meltetix.Undo;
using Xunit;

namespace Program.Tests.Actions
{
    /// <summary>
    /// A drawing view over a drawing with one layer, for the style, layer, undo and clipboard
    /// actions. The view becomes the active one, which some actions register their undo on.
    /// </summary>
    internal class StyleTestView : NativeDrawingView
    {
        public readonly StandardDrawingViewDelegate View;
        public readonly StandardDrawing Drawing = new StandardDrawing();

        public StyleTestView()
        {
            View = new StandardDrawingViewDelegate(this);
            View.Drawing = Drawing;
            Drawing.AddLayer("Layer 1");
        }

        public object NativeView => this;
        public EWCanvas Canvas => null;
        public EWRectangle Bounds => new EWRectangle(0, 0, 400, 300);
        public void SetNeedsDisplay() { }
        public void ScrollBy(float dx, float dy) { }

        public UndoManager Undo => View.UndoManager;

        /// <summary>Adds the figures to the active layer and selects them.</summary>
        public T Add<T>(T aFigure) where T : Figure
        {
            Drawing.AddFigure(aFigure);
            View.AddSelection(aFigure);
            return aFigure;
        }
    }

    /// <summary>
    /// The views set the static active view, so these run apart from the other tests that make
    /// views.
    /// </summary>
    [Collection("Console output")]
    public class StyleActionTests
    {
        private readonly StyleTestView test = new StyleTestView();

        /// <summary>
        /// Sets aValue through the action as a final value, then checks undo and redo, reading
        /// the property as text.
        /// </summary>
        private void SetUndoRedo<T>(ValueAction<T> aAction, object aContext, Func<string> aRead, T aValue)
        {
            string vBefore = aRead();
            aAction.SetValue(aContext, aValue, true);
            string vAfter = aRead();
            Assert.NotEqual(vBefore, vAfter);
            test.Undo.Undo();
            Assert.Equal(vBefore, aRead());
            test.Undo.Redo();
            Assert.Equal(vAfter, aRead());
        }

        [Fact]
        public void EachStyleActionSetsTheSelectionAndUndoesAndRedoesInOneStep()
        {
            RectangleFigure vBox = test.Add(new RectangleFigure(10, 10, 40, 20));
            LineFigure vLine = test.Add(new LineFigure(0, 0, 30, 40));
            EWColor vRed = EWColor.FromArgb(255, 255, 0, 0);
            NotifyingUndoAwareValueAction<EWPaint> vNotifier = new NotifyingUndoAwareValueAction<EWPaint>();
            EWPaint vNotified = null;
            vNotifier.ValueUpdated += _ => vNotified = _;

            SetUndoRedo(new SetFillPaintAction(vNotifier), test.View, () => vBox.FillPaint.Color.ToString(), new EWPaint(vRed));
            Assert.Equal(vRed, vNotified.Color);
            // The colour action changes the colour on the fill's own paint.
            SetUndoRedo(new SetFillPaintColorAction(vNotifier), test.View, () => vBox.FillPaint.Color.ToString(), new EWPaint(EWColor.FromArgb(255, 0, 0, 255)));
            SetUndoRedo(new SetFillVisibleAction(), test.View, () => vBox.FillVisible.ToString(), !vBox.FillVisible);
            SetUndoRedo(new SetStrokeColorAction(vNotifier), test.View, () => vLine.StrokeColor.ToString(), new EWPaint(vRed));
            SetUndoRedo(new SetStrokeSizeAction(), test.View, () => vBox.StrokeSize + " " + vLine.StrokeSize, 7f);
            SetUndoRedo(new SetStrokeLineCapAction(), test.View, () => vBox.LineCap.ToString(), EWLineCap.ROUND);
            SetUndoRedo(new SetShadowXOffsetAction(), test.View, () => vBox.ShadowOffset.Width + " " + vBox.ShadowOffset.Height, 4f);
            SetUndoRedo(new SetOpacityAction(), test.View, () => vBox.Opacity.ToString(), 0.5f);
            SetUndoRedo(new SetBlendModeAction(), test.View, () => vBox.BlendMode.ToString(), EWBlendMode.MULTIPLY);
            SetUndoRedo(new SetFontSizeAction(), test.View, () => vBox.FontSize.ToString(), 31f);
            SetUndoRedo(new SetTextHorizontalAlignment(), test.View, () => vBox.HorizontalAlignment.ToString(), EWHorizontalAlignment.RIGHT);
            SetUndoRedo(new SetStartLineDecorationAction(), test.View, () => vLine.StartDecoration + " " + vLine.EndDecoration, StandardLineDecorations.CIRCLE);
            SetUndoRedo(new SetLineLengthAction(), test.View, () => Math.Round(vLine.Length, 3) + " " + Math.Round(vLine.Angle, 3), 100f);
        }

        [Fact]
        public void CanvasActionsSetTheDrawingAndUndo()
        {
            test.Drawing.BackgroundColor = EWColor.FromArgb(255, 10, 20, 30);
            SetUndoRedo(new SetBackgroundColorTransparentAction(), test.View, () => test.Drawing.BackgroundColor.Color.ToString(), true);
            Assert.Equal(EWColor.FromArgb(0, 10, 20, 30).ToString(), test.Drawing.BackgroundColor.Color.ToString());

            // A drag through several values undoes to the value before the drag.
            SetUnitsPPUAction vPPU = new SetUnitsPPUAction();
            float vBefore = test.Drawing.Units.PixelsPerUnit;
            vPPU.SetValue(test.View, 2, false);
            vPPU.SetValue(test.View, 3, true);
            Assert.Equal(3, test.Drawing.Units.PixelsPerUnit);
            test.Undo.Undo();
            Assert.Equal(vBefore, test.Drawing.Units.PixelsPerUnit);
        }
    }
}
