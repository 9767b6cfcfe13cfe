/*
 * Tests a StandardDrawingViewDelegate over a fake platform view whose canvas records each drawing
 * call as a string. Each test starts from a drawing holding a rectangle and an oval. It then
 * drives the view through zoom, scrolling, decorations, a tool or selection calls, and checks the
 * recorded calls, the selection or the visible area. xUnit builds a new instance for each test, so
 * no state carries over between tests.
 */
using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Program.Tests.Graphics;
using Xunit;

namespace Program.Tests.View
{
    /// <summary>
    /// The view draws through a LoggingCanvas, which writes to the console.
    /// </summary>
    [Collection("Console output")]
    public class ViewTests
    {
        /// <summary>The platform view: 400 by 300, drawing onto a LoggingCanvas over a recorder.</summary>
        private class TestNativeView : NativeDrawingView
        {
            /// <summary>
            /// The LoggingCanvas passes every call on to this recorder. Tests clear its list just
            /// before Draw so that calls made during setup are not counted.
            /// </summary>
            public readonly RecordingCanvas Recorder = new RecordingCanvas();
            public object NativeView => this;
            public EWCanvas Canvas { get; }
            /// <summary>
            /// The fixed 400 by 300 size sets where the grid's lines end and how far ZoomToFit can
            /// scale.
            /// </summary>
            public EWRectangle Bounds => new EWRectangle(0, 0, 400, 300);
            public TestNativeView() { Canvas = new LoggingCanvas(Recorder); }
            public void SetNeedsDisplay() { }
            public void ScrollBy(float dx, float dy) { }
        }

        /// <summary>Selects what a touch lands on, as the selection tool does with a tap.</summary>
        private class TapTool : Tool
        {
            public TapTool(DrawingView aView) : base(aView) { }

            public override void StartInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints)
            {
                Figure vFigure;
                Handle vHandle;
                // The first touch is used in drawing coordinates, and the zoom is passed along
                // with it.
                DrawingView.Drawing.FindSelectableItems(aDrawingPoints[0], DrawingView.Zoom, out vFigure, out vHandle);
                DrawingView.AddSelection(vFigure);
            }

            public override void DragInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints) { }
            public override void EndInteraction(EWPoint[] aViewPoints, EWPoint[] aDrawingPoints, int aCount, bool aLastTouch) { }
            public override void CancelInteraction() { }
        }

        private readonly TestNativeView native = new TestNativeView();
        private readonly StandardDrawingViewDelegate view;
        private readonly RectangleFigure rectangle = new RectangleFigure(10, 10, 40, 20);
        private readonly OvalFigure oval = new OvalFigure(60, 30, 20, 20);

        public ViewTests()
        {
            view = new StandardDrawingViewDelegate(native);
            StandardDrawing vDrawing = new StandardDrawing();
            vDrawing.AddFigure(rectangle);
            vDrawing.AddFigure(oval);
            view.Drawing = vDrawing;
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void DrawsBackgroundThenFiguresInOrderThenSelectionHandles(float aZoom)
        {
            view.ShouldFillBackground = true;
            view.AddDecoration(new SelectionHandlesDecoration());
            view.AddSelection(rectangle);
            view.Zoom = aZoom;
            // Clearing here leaves only the calls made by the Draw below.
            native.Recorder.Calls.Clear();

            view.Draw(new EWRectangle(0, 0, 400, 300));

            List<string> vCalls = native.Recorder.Calls;
            int vBackground = vCalls.IndexOf("FillRectangle(0, 0, 400, 300)");
            // The zoom is formatted as a float, so a zoom of 2 gives "Scale(2, 2)".
            int vScale = vCalls.IndexOf("Scale(" + aZoom + ", " + aZoom + ")");
            int vRectangle = vCalls.IndexOf("FillRectangle(10, 10, 40, 20)");
            int vOval = vCalls.IndexOf("FillOval(60, 30, 20, 20)");
            // The north-west handle is an 8-pixel square centred on the rectangle's corner in the view.
            float vCorner = 10 * aZoom - 4;
            // At zoom 2 the corner is 10 * 2 - 4 = 16, so the test looks for "FillRectangle(16,
            // 16, 8, 8)".
            int vHandle = vCalls.IndexOf("FillRectangle(" + vCorner + ", " + vCorner + ", 8, 8)");
            // The background must be the first filled rectangle, drawn before any figure.
            Assert.Equal(vCalls.FindIndex(_ => _.StartsWith("FillRectangle")), vBackground);
            Assert.True(vBackground < vScale && vScale < vRectangle && vRectangle < vOval && vOval < vHandle, string.Join("\n", vCalls));
            // The selected rectangle must show eight handles, each outlined as an 8 by 8 square.
            Assert.Equal(8, vCalls.FindAll(_ => _.EndsWith(", 8, 8)") && _.StartsWith("DrawRectangle")).Count);
        }

        [Fact]
        public void TheGridsMinorLinesStartAtTheScrolledOriginOneUnitApart()
        {
            view.AddDecoration(new GridDecoration());
            // After this scroll, drawing coordinate (0, 0) sits at (30, 10) in the view.
            view.ScrollView(30, 10);
            native.Recorder.Calls.Clear();

            view.Draw(new EWRectangle(0, 0, 400, 300));

            // The drawing's origin is at (30, 10) in the view; the minor lines down end 10 above the view's foot.
            List<string> vMinor = native.Recorder.Calls.FindAll(_ => _.StartsWith("DrawLine(") && _.EndsWith(", 290)"));
            Assert.Equal("DrawLine(30, 0, 30, 290)", vMinor[0]);
            // The test does not fix how many lines fall between 30 and 32.
            Assert.Contains("DrawLine(32, 0, 32, 290)", vMinor);
        }

        [Fact]
        public void TouchHandedToTheActiveToolSelectsTheFigureUnderIt()
        {
            view.Zoom = 2;
            view.ScrollView(-20, -10);
            view.ActiveTool = new TapTool(view);
            int vChanges = 0;
            view.SelectionChanged += _ => vChanges++;

            // The oval's centre (70, 40) is at 70 * 2 - 20, 40 * 2 - 10 in the view.
            view.StartInteraction(new[] { new EWPoint(120, 70) });

            Assert.True(view.IsSelected(oval));
            Assert.False(view.IsSelected(rectangle));
            // A single touch must raise exactly one selection change.
            Assert.Equal(1, vChanges);
        }

        [Fact]
        public void SelectionRules()
        {
            int vChanges = 0;
            view.SelectionChanged += _ => vChanges++;

            view.AddSelection(rectangle);
            // Adding a figure that is already selected leaves the count at one.
            view.AddSelection(rectangle);
            Assert.Equal(1, view.SelectionCount);
            view.ToggleSelection(oval);
            view.ToggleSelection(rectangle);
            Assert.Equal(new Figure[] { oval }, view.SelectedFigures);
            view.ClearSelection();
            view.ClearSelection();
            Assert.Equal(0, view.SelectionCount);
            // Six calls give four changes: add, toggle the oval on, toggle the rectangle off, and
            // the first clear. The repeated add and the second clear change nothing and are
            // expected to raise no event.
            Assert.Equal(4, vChanges);
        }

        [Fact]
        public void ZoomToFitShowsTheDrawingBounds()
        {
            view.ZoomToFit();

            // The drawing spans (10, 10) to (80, 50): its width fills the 400 pixels, centred.
            EWRectangle vShown = view.ViewBounds;
            // The drawing is 70 wide and 40 high. 400 / 70 ≈ 5.714 fits the width, and at that
            // zoom the height is 40 × 5.714 ≈ 228.6, which fits in 300. So the width limits the
            // zoom.
            Assert.Equal(400f / 70, view.Zoom, 3);
            Assert.Equal(70, vShown.width, 3);
            // The visible area is centred on the drawing's middle: (10 + 80) / 2 = 45 across and
            // (10 + 50) / 2 = 30 down.
            Assert.Equal(45, vShown.x + vShown.width / 2, 3);
            Assert.Equal(30, vShown.y + vShown.height / 2, 3);
        }
    }
}
