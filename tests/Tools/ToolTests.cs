/*
 * Tests each drawing tool by driving it with simulated one-finger touches on a view delegate over
 * a 400 by 300 native view, with three figures already in the drawing. A tool's steps land on the
 * view's undo manager, above a marker step that the tests push with Mark. After a gesture, one
 * undo followed by finding the marker on top shows that the gesture recorded exactly one undo
 * step. Every tool passed to Use adds to done when it raises a DONE event. Added returns the
 * single figure that a gesture created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;
using IxdeRia.Tools;
using Meltetix.TouchDraw.Library;
using Meltetix.Undo;
using Program.Tests.Graphics;
using Xunit;

namespace Program.Tests.Tools
{
    /// <summary>
    /// Each tool is the view's active tool and is driven by touches on the view, at zoom 1, so view
    /// and drawing points are the same.
    /// </summary>
    public class ToolTests
    {
        /// <summary>
        /// Stub platform view: SetNeedsDisplay and ScrollBy do nothing, so no redraw or scroll
        /// happens during a test.
        /// </summary>
        private class TestNativeView : NativeDrawingView
        {
            public object NativeView => this;
            public EWCanvas Canvas { get; } = new LoggingCanvas(new RecordingCanvas());
            public EWRectangle Bounds => new EWRectangle(0, 0, 400, 300);
            public void SetNeedsDisplay() { }
            public void ScrollBy(float dx, float dy) { }
        }

        private readonly StandardDrawingViewDelegate view = new StandardDrawingViewDelegate(new TestNativeView());
        private readonly StandardDrawing drawing = new StandardDrawing();
        /// <summary>
        /// All three figures lie between y 10 and 50, at x 10 to 50, 100 to 140 and 200 to 240, so
        /// touches at x 300 and beyond land on empty space.
        /// </summary>
        private readonly RectangleFigure left = new RectangleFigure(10, 10, 40, 40);
        private readonly RectangleFigure middle = new RectangleFigure(100, 10, 40, 40);
        private readonly OvalFigure right = new OvalFigure(200, 10, 40, 40);
        private readonly UndoManager undo;
        /// <summary>
        /// Counts DONE events from every tool passed to Use.
        /// </summary>
        private int done;
        /// <summary>
        /// Mark sets this to true; undoing the marker step sets it back to false.
        /// </summary>
        private bool marked;

        public ToolTests()
        {
            // Installs a global figure factory with an empty type map before any figure is built;
            // the factory is static, so it is shared by every test.
            DrawingFactories.Figures = new DefaultFigureFactory(new Dictionary<string, Type>());
            view.Drawing = drawing;
            drawing.AddFigure(left);
            drawing.AddFigure(middle);
            drawing.AddFigure(right);
            // Taken from the view, so the steps that tools record are the ones these tests undo.
            undo = view.UndoManager;
            // Every test starts with a marker under its first gesture.
            Mark();
        }

        /// <summary>A marked step, which one undo of the gesture's step brings back on top.</summary>
        private void Mark()
        {
            marked = true;
            // The undo action clears marked; there is no redo action.
            undo.AddUndoRedo("mark", () => marked = false, null);
        }

        /// <summary>Whether the mark is the step on top: it is undone, and marked again.</summary>
        private bool AtMark()
        {
            // If the top step is the marker, undoing it clears marked. If the top step is
            // something else, that step is undone instead and marked stays true, so the result is
            // false. The stack changes either way.
            undo.Undo();
            bool vAtMark = !marked;
            // Pushes the marker back, so later checks again start from a marker on top.
            Mark();
            return vAtMark;
        }

        private T Use<T>(T aTool) where T : Tool
        {
            // A handler is added on each call, so a tool passed to Use twice would count each DONE
            // event twice.
            aTool.ToolEventHandlers += (_, aEvent) => done += aEvent.EventType == ToolEventType.DONE ? 1 : 0;
            view.ActiveTool = aTool;
            return aTool;
        }

        /// <summary>One finger down at the first point, dragged through the others, lifted at the last.</summary>
        private void Touch(params float[] aXY)
        {
            // Reads the arguments as x, y pairs: (300, 100, 325, 115, 350, 130) gives three
            // points, a press at (300, 100), a drag to (325, 115) and a lift at (350, 130). A
            // single pair is a tap that lifts where it pressed. An odd trailing value is ignored.
            EWPoint[] vPoints = Enumerable.Range(0, aXY.Length / 2).Select(i => new EWPoint(aXY[2 * i], aXY[2 * i + 1])).ToArray();
            view.StartInteraction(new[] { vPoints[0] });
            foreach (EWPoint vPoint in vPoints.Skip(1))
            {
                view.DragInteraction(new[] { vPoint });
            }
            view.EndInteraction(new[] { vPoints.Last() }, 1, true);
        }

        private void UndoOneStep()
        {
            // Undoes the gesture's step. Marked must still be true, and AtMark must then find the
            // marker on top, which shows the gesture was exactly one step.
            undo.Undo();
            Assert.True(marked);
            Assert.True(AtMark());
        }

        private Figure Added()
        {
            // Returns null when nothing was added, and throws when more than one figure was added.
            return drawing.AllFigures.Except(new Figure[] { left, middle, right }).SingleOrDefault();
        }

        [Theory]
        [InlineData("rectangle", 325, 115)]
        [InlineData("polygon", 300, 100)]
        [InlineData("line", 325, 115)]
        [InlineData("free path", 325, 115)]
        [InlineData("library", 350, 130)]
        public void ACreatingToolMakesItsFigureFromADragInOneUndoStep(string aKind, float aCenterX, float aCenterY)
        {
            // The library tool falls to OvalFigure because its prototype is an oval.
            Type vType = aKind switch { "rectangle" => typeof(RectangleFigure), "polygon" => typeof(PolygonFigure), "line" => typeof(LineFigure), "free path" => typeof(PathLineFigure), _ => typeof(OvalFigure) };
            Use(aKind switch
            {
                "rectangle" => new CreateFigureFromBoundsTool(view, vType),
                "polygon" => new CreatePolygonTool(view, vType),
                "line" => new CreateLineTool(view, vType),
                "free path" => new CreateFreePathTool(view),
                _ => (Tool)new CreateFigureFromLibraryTool(view) { Prototype = new OvalFigure(0, 0, 20, 20) },
            });

            // Drags from (300, 100) to (350, 130), which stays clear of all three figures.
            Touch(300, 100, 325, 115, 350, 130);

            Figure vFigure = Added();
            Assert.IsType(vType, vFigure);
            // The expected centres come from the data rows. Rectangle, line and free path span the
            // drag, giving a centre of (325, 115). The polygon is centred on the press point (300,
            // 100). The 20 by 20 library prototype is centred on the lift point (350, 130).
            Assert.Equal(aCenterX, vFigure.Bounds.CenterX, 0);
            Assert.Equal(aCenterY, vFigure.Bounds.CenterY, 0);
            if (aKind == "rectangle")
            {
                // The drag corners give 350 - 300 = 50 wide and 130 - 100 = 30 high.
                Assert.Equal(new EWRectangle(300, 100, 50, 30).ToString(), vFigure.Bounds.ToString());
            }
            Assert.Equal(new[] { vFigure }, view.SelectedFigures);
            Assert.Equal(1, done);
            UndoOneStep();
            Assert.Null(Added());
        }

        [Fact]
        public void ATapTooSmallOrACancelledTouchMakesNothingAndATapToolPlacesItsSize()
        {
            CreateFigureFromBoundsTool vTool = Use(new CreateFigureFromBoundsTool(view, typeof(RectangleFigure)));
            // A tap with tap creation off makes nothing.
            Touch(300, 100);
            view.StartInteraction(new[] { new EWPoint(300, 100) });
            view.DragInteraction(new[] { new EWPoint(350, 130) });
            view.CancelInteraction();
            Assert.Null(Added());
            Assert.Empty(view.SelectedFigures);
            // Neither the tap nor the cancelled drag recorded an undo step.
            Assert.True(AtMark());

            vTool.CreateOnTap = true;
            vTool.CreateOnTapSize = new EWSize(50, 30);
            Touch(300, 100, 320, 120);
            // With tap creation on, the result is 50 by 30 at the press point, not the 20 by 20
            // that the touch covers.
            Assert.Equal(new EWRectangle(300, 100, 50, 30).ToString(), Added().Bounds.ToString());
            // The tool stays active after it creates a figure.
            Assert.Same(vTool, view.ActiveTool);
            UndoOneStep();
        }

        [Theory]
        [InlineData(false, new[] { PathIterator.SEG_MOVETO, PathIterator.SEG_LINETO, PathIterator.SEG_LINETO, PathIterator.SEG_LINETO, PathIterator.SEG_CLOSE })]
        [InlineData(true, new[] { PathIterator.SEG_MOVETO, PathIterator.SEG_LINETO, PathIterator.SEG_CUBICTO, PathIterator.SEG_CUBICTO, PathIterator.SEG_CLOSE })]
        public void ThePenMakesAPolygonFromTapsAndACurveFromADragAndClosesOnItsFirstPoint(bool aDrag, int[] aSegments)
        {
            CreatePathTool vTool = Use(new CreatePathTool(view, typeof(PathShapeFigure)));
            Touch(300, 100);
            Touch(350, 100);
            // After two taps the path is still open and being adjusted.
            Assert.Equal(CreatePathTool.ADJUSTING_PATH, vTool.State);
            if (aDrag)
            {
                // Dragging from the third point gives the segments into and out of that point a
                // cubic shape, while a plain tap gives straight lines.
                Touch(350, 150, 380, 160);
            }
            else
            {
                Touch(350, 150);
            }
            Assert.Equal(0, done);
            // A tap one unit from the first point closes the path, which completes the tool's only
            // DONE event.
            Touch(301, 101);

            EWPath vPath = ((PathFigure)Added()).Path;
            EWPath.SegmentIterator vSegments = vPath.Iterator;
            List<int> vTypes = new List<int>();
            while (vSegments.HasNext())
            {
                vTypes.Add(vSegments.Next());
            }
            Assert.Equal(aSegments, vTypes);
            Assert.Equal(1, done);
            Assert.Equal(CreatePathTool.IDLE, vTool.State);
            Assert.Null(vTool.FigureBeingCreated);
            // The touch that closed the path is one step.
            undo.Undo();
            vSegments = ((PathFigure)Added()).Path.Iterator;
            vTypes.Clear();
            while (vSegments.HasNext())
            {
                vTypes.Add(vSegments.Next());
            }
            // Undoing the closing touch leaves the first three segments: the move, the first line,
            // and the segment into the third point.
            Assert.Equal(aSegments.Take(3), vTypes);
        }

        [Fact]
        public void TheConnectionToolJoinsTwoFiguresInOneUndoStep()
        {
            Use(new CreateConnectionTool(view, ConnectionType.STRAIGHT));
            // Presses inside left at (30, 30), crosses the gap at (80, 30) and lifts inside middle
            // at (120, 30).
            Touch(30, 30, 80, 30, 120, 30);

            LineConnectionFigure vConnection = Assert.IsType<LineConnectionFigure>(Added());
            Assert.Same(left, vConnection.Start.Figure);
            Assert.Same(middle, vConnection.End.Figure);
            UndoOneStep();
            Assert.Null(Added());
        }

        [Fact]
        public void TheSelectionToolSelectsAnAreaDragsAFigureAndCancelsADrag()
        {
            Use(new SelectionTool(view));
            // The area from (5, 5) to (150, 60) covers left and middle but not right. Selecting by
            // area records no undo step.
            Touch(5, 5, 80, 40, 150, 60);
            Assert.Equal(new Figure[] { left, middle }, view.SelectedFigures);
            Assert.True(AtMark());

            view.ClearSelection();
            // A tap selects the figure, the next touch on it drags the selection.
            Touch(25, 35);
            // Dragging the selected left figure from (25, 35) to (55, 55) moves it by (30, 20), so
            // its corner goes from (10, 10) to (40, 30).
            Touch(25, 35, 40, 45, 55, 55);
            Assert.Equal(new EWRectangle(40, 30, 40, 40).ToString(), left.Bounds.ToString());
            UndoOneStep();
            Assert.Equal(new EWRectangle(10, 10, 40, 40).ToString(), left.Bounds.ToString());

            view.ClearSelection();
            Touch(25, 35);
            view.StartInteraction(new[] { new EWPoint(25, 35) });
            view.DragInteraction(new[] { new EWPoint(55, 55) });
            view.CancelInteraction();
            // The cancelled drag leaves the figure where it started.
            Assert.Equal(new EWRectangle(10, 10, 40, 40).ToString(), left.Bounds.ToString());
        }

        [Fact]
        public void TheSelectionToolResizesByAHandleButLeavesALockedFigure()
        {
            Use(new SelectionTool(view));
            view.AddSelection(left);
            // With left selected, the press at its south-east corner (50, 50) grabs a handle. The
            // lift at (70, 80) moves that corner by (20, 30), giving 60 by 70.
            Touch(50, 50, 60, 65, 70, 80);
            Assert.Equal(new EWRectangle(10, 10, 60, 70).ToString(), left.Bounds.ToString());
            UndoOneStep();
            Assert.Equal(new EWRectangle(10, 10, 40, 40).ToString(), left.Bounds.ToString());

            left.Locked = true;
            // A fresh marker pushed after locking lets the final AtMark show that neither the
            // handle drag nor the body drag recorded a step.
            Mark();
            Touch(50, 50, 70, 80);
            Touch(25, 35, 55, 55);
            Assert.Equal(new EWRectangle(10, 10, 40, 40).ToString(), left.Bounds.ToString());
            Assert.True(AtMark());
        }
    }
}
