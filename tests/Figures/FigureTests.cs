/*
 * Exercises the figure model through its public operations: each test builds figures directly or
 * through the shared factory, moves them or drags their handles, asks whether points hit them, and
 * draws them. Drawing goes through a LoggingCanvas that forwards to a RecordingCanvas, and Draw
 * cuts the recorded calls down to method names so tests can check which canvas operations ran.
 * PathCanvas also keeps the filled paths for geometry checks. Drag walks a handle through start,
 * drag and undo registration, the order an interactive drag takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Core.ExtensionMethods;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Handles;
using IxdeRia.Lines;
using Program.Tests.Graphics;
using Xunit;

namespace Program.Tests.Figures
{
    /// <summary>
    /// LoggingCanvas writes to the console, so these share a collection with the other tests that
    /// write to it or capture it, and do not run alongside them.
    /// </summary>
    [Collection("Console output")]
    public class FigureTests
    {
        /// <summary>
        /// Built with an empty string-to-Type dictionary and shared by every test in the class;
        /// CreateFigure is always handed the Type itself here.
        /// </summary>
        private static readonly DefaultFigureFactory Factory = new DefaultFigureFactory(new Dictionary<string, Type>());

        /// <summary>Records the paths it fills, besides the calls.</summary>
        private class PathCanvas : RecordingCanvas
        {
            /// <summary>
            /// Holds each filled path in the order FillPath received it; the arrow test expects
            /// exactly one.
            /// </summary>
            public readonly List<EWPath> FilledPaths = new List<EWPath>();

            public override void FillPath(EWPath p)
            {
                FilledPaths.Add(p);
                // Passing the call on to the base keeps it in Calls too, so name checks still see
                // FillPath.
                base.FillPath(p);
            }
        }

        /// <summary>
        /// Wraps the recorder in a LoggingCanvas, draws the figure over its own bounds, then cuts
        /// each recorded call at its first '(', so a call like "FillRectangle(10, 10, 40, 40)"
        /// becomes "FillRectangle". A caller that passes its own canvas can read the full calls or
        /// the filled paths afterwards.
        /// </summary>
        private static List<string> Draw(Figure aFigure, RecordingCanvas aCanvas = null)
        {
            RecordingCanvas vRecorder = aCanvas ?? new RecordingCanvas();
            aFigure.Draw(new LoggingCanvas(vRecorder), aFigure.Bounds);
            return vRecorder.Calls.Select(_ => _.Substring(0, _.IndexOf('('))).ToList();
        }

        /// <summary>
        /// Moves a handle by (dx, dy) from where it stands; the drag is given the start point as
        /// the previous point, so the whole offset lands in one step before the undo action is
        /// registered.
        /// </summary>
        private static void Drag(Handle aHandle, float dx, float dy)
        {
            EWImmutablePoint vFrom = aHandle.Location;
            EWPoint vTo = new EWPoint(vFrom.x + dx, vFrom.y + dy);
            aHandle.StartInteraction(vFrom, null);
            aHandle.DragInteraction(vTo, vFrom, null, 1);
            aHandle.RegisterUndoAction();
        }

        /// <summary>
        /// Each row names a figure type with the fill and stroke calls it must make; an ImageFigure
        /// fills a rectangle but strokes a path.
        /// </summary>
        [Theory]
        [InlineData(typeof(RectangleFigure), "FillRectangle", "DrawRectangle")]
        [InlineData(typeof(RoundedRectangleFigure), "FillRoundedRectangle", "DrawRoundedRectangle")]
        [InlineData(typeof(InsetRectangleFigure), "FillRectangle", "DrawRectangle")]
        [InlineData(typeof(OvalFigure), "FillOval", "DrawOval")]
        [InlineData(typeof(CircleFigure), "FillOval", "DrawOval")]
        [InlineData(typeof(PolygonFigure), "FillPath", "DrawPath")]
        [InlineData(typeof(StarFigure), "FillPath", "DrawPath")]
        [InlineData(typeof(PathShapeFigure), "FillPath", "DrawPath")]
        [InlineData(typeof(ImageFigure), "FillRectangle", "DrawPath")]
        public void ShapesAreCreatedMovedResizedByAHandleHitTestedAndDrawn(Type aType, string aFill, string aStroke)
        {
            Figure vFigure = Factory.CreateFigure(aType, new EWRectangle(10, 10, 40, 40));
            // A PathShapeFigure gets an explicit rectangle path and a visible fill, so it has an
            // outline to hit-test and a fill call to record.
            if (vFigure is PathShapeFigure)
            {
                ((PathShapeFigure)vFigure).Path = new EWRectangle(10, 10, 40, 40).MiterPathRounded(0);
                ((PathShapeFigure)vFigure).FillVisible = true;
            }
            // Checks the width is 40 to one decimal place.
            Assert.Equal(40, vFigure.Width, 1);

            vFigure.Move(5, 7);
            // Moving by (5, 7) shifts the origin from (10, 10) to (15, 17) with the size
            // unchanged; Round trims float noise before the string comparison.
            Assert.Equal(new EWRectangle(15, 17, 40, 40).ToString(), Round(vFigure.Bounds).ToString());

            // (35, 37) is the centre of the moved bounds, 15 to 55 by 17 to 57, while (80, 37)
            // lies to their right.
            Assert.True(vFigure.ContainsPoint(new EWImmutablePoint(35, 37)));
            Assert.False(vFigure.ContainsPoint(new EWImmutablePoint(80, 37)));
            // A round figure or a star is not hit in the corner of its bounds.
            Assert.Equal(!(vFigure is OvalFigure || vFigure is CircleFigure || vFigure is StarFigure), vFigure.ContainsPoint(new EWImmutablePoint(16, 18)));

            // The bottom-right corner handle, or the control point of a figure sized from its centre.
            Handle vHandle = (Handle)vFigure.Handles.OfType<BoundsCornerHandle>().ElementAtOrDefault(2) ?? vFigure.Handles.OfType<SizeableFromCenterHandle>().Single();
            // The width before the drag, to one decimal place; the drag must change it.
            float vWidth = vFigure.Width;
            Drag(vHandle, 10, 10);
            Assert.NotEqual(vWidth, vFigure.Width, 1);

            // Only the call names matter here, so the default recorder is enough.
            List<string> vCalls = Draw(vFigure);
            Assert.Contains(aFill, vCalls);
            Assert.Contains(aStroke, vCalls);
        }

        /// <summary>
        /// Rounds each of x, y, width and height to two decimals so ToString comparisons do not
        /// fail on float noise.
        /// </summary>
        private static EWRectangle Round(EWRectangle aRectangle)
        {
            return new EWRectangle((float)Math.Round(aRectangle.x, 2), (float)Math.Round(aRectangle.y, 2), (float)Math.Round(aRectangle.width, 2), (float)Math.Round(aRectangle.height, 2));
        }

        [Fact]
        public void FiguresWithoutFillOrStrokeLeaveThemOutAndTextIsWritten()
        {
            RectangleFigure vRectangle = new RectangleFigure(0, 0, 100, 50);
            // With the fill hidden only the stroke and the text are drawn.
            vRectangle.FillVisible = false;
            vRectangle.SetText("Hello");
            List<string> vCalls = Draw(vRectangle);
            Assert.DoesNotContain("FillRectangle", vCalls);
            Assert.Contains("DrawRectangle", vCalls);
            Assert.Contains("DrawString", vCalls);

            // Hiding the stroke as well removes the rectangle outline while the text is still
            // written.
            vRectangle.StrokeVisible = false;
            Assert.DoesNotContain("DrawRectangle", Draw(vRectangle));

            // A second line is drawn one font size below the first.
            vRectangle.SetText("Hello\nWorld");
            // A recorder of its own keeps the full calls, arguments included.
            RecordingCanvas vRecorder = new RecordingCanvas();
            Draw(vRectangle, vRecorder);
            // Takes the third ", "-separated piece of each DrawString call as that line's y,
            // parsed with the invariant culture so the decimal point reads the same on every
            // machine.
            float[] vLineYs = vRecorder.Calls.Where(_ => _.StartsWith("DrawString")).Select(_ => float.Parse(_.Split(", ")[2], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(vLineYs[0] + vRectangle.FontSize, vLineYs[1]);
        }

        [Fact]
        public void LinesAreMovedDraggedByTheirEndsHitNearTheLineAndDrawnWithTheirDecorations()
        {
            // A horizontal line from (10, 10) to (50, 10); moving it down 10 puts point 2 at (50,
            // 20).
            LineFigure vLine = (LineFigure)Factory.CreateFigure(typeof(LineFigure), new EWPoint(10, 10), new EWPoint(50, 10));
            vLine.Move(0, 10);
            Assert.Equal(new EWImmutablePoint(50, 20), vLine.GetPointFromNumber(2));

            // Dragging the last handle by (10, 20) moves point 2 from (50, 20) to (60, 40), so the
            // line runs from (10, 20) to (60, 40).
            Drag(vLine.Handles.Last(), 10, 20);
            Assert.Equal(new EWImmutablePoint(60, 40), vLine.GetPointFromNumber(2));
            // (35, 30) is the midpoint of that line; (35, 10) lies 20 above it.
            Assert.True(vLine.ContainsPoint(new EWImmutablePoint(35, 30)));
            Assert.False(vLine.ContainsPoint(new EWImmutablePoint(35, 10)));

            vLine.EndDecoration = StandardLineDecorations.ARROW;
            PathCanvas vCanvas = new PathCanvas();
            Assert.Contains("DrawLine", Draw(vLine, vCanvas));
            // The arrow head is filled with its tip on the line's end.
            EWRectangle vArrow = vCanvas.FilledPaths.Single().Bounds;
            // The arrow's bounds must reach (60, 40) within 0.01 on both axes, so its tip touches
            // the line's end.
            Assert.True(vArrow.x <= 60.01f && vArrow.getMaxX() >= 59.99f && vArrow.y <= 40.01f && vArrow.getMaxY() >= 39.99f);
            Assert.True(vArrow.width < 15 && vArrow.height < 15);
        }

        [Fact]
        public void AGroupMovesAndResizesItsChildren()
        {
            GroupFigure vGroup = new GroupFigure();
            RectangleFigure vFirst = new RectangleFigure(0, 0, 10, 10);
            OvalFigure vSecond = new OvalFigure(20, 20, 10, 10);
            vGroup.AddFigure(vFirst);
            vGroup.AddFigure(vSecond);
            Assert.Same(vGroup, vFirst.Parent);

            // Moving the group by 5 moves each child: the rectangle to x 5, the oval from y 20 to
            // 25, and the group bounds become (5, 5) to (35, 35).
            vGroup.Move(5, 5);
            Assert.Equal(5, vFirst.X);
            Assert.Equal(25, vSecond.Y);
            Assert.Equal(new EWRectangle(5, 5, 30, 30).ToString(), vGroup.Bounds.ToString());

            // The bottom-right corner handle doubles the group.
            Drag(vGroup.Handles.ElementAt(2), 30, 30);
            Assert.Equal(20, vFirst.Width, 1);
            Assert.Equal(45, vSecond.X, 1);
            // (50, 50) lies inside the enlarged oval, which now spans 45 to 65 on both axes.
            Assert.True(vGroup.ContainsPoint(new EWImmutablePoint(50, 50)));

            List<string> vCalls = Draw(vGroup);
            Assert.Contains("DrawRectangle", vCalls);
            Assert.Contains("DrawOval", vCalls);
        }

        [Fact]
        public void AConnectionFollowsTheFiguresItIsAttachedTo()
        {
            RectangleFigure vFrom = new RectangleFigure(0, 0, 20, 20);
            RectangleFigure vTo = new RectangleFigure(100, 0, 20, 20);
            LineConnectionFigure vConnection = new LineConnectionFigure();
            // These starting points are replaced as soon as both ends are attached to connection
            // points.
            vConnection.SetPoints(0, 0, 1, 1);
            // The middle of the right edge of the first, of the left edge of the second.
            vConnection.Start = vFrom.ConnectionPoints.ElementAt(1);
            vConnection.End = vTo.ConnectionPoints.ElementAt(3);
            // The middle of the first rectangle's right edge is (20, 10).
            Assert.Equal(new EWImmutablePoint(20, 10), vConnection.GetPointFromNumber(1));

            // The first rectangle moving down 30 carries the start to (20, 40); the second moving
            // right 10 carries the end from (100, 10) to (110, 10), so the bounds run from (20,
            // 10) over 90 by 30.
            vFrom.Move(0, 30);
            vTo.Move(10, 0);
            Assert.Equal(new EWImmutablePoint(20, 40), vConnection.GetPointFromNumber(1));
            Assert.Equal(new EWImmutablePoint(110, 10), vConnection.GetPointFromNumber(2));
            Assert.Equal(new EWRectangle(20, 10, 90, 30).ToString(), vConnection.Bounds.ToString());

            RecordingCanvas vCanvas = new RecordingCanvas();
            // Drawn straight onto the recorder, without the logging wrapper, so the full call with
            // its coordinates can be matched.
            vConnection.Draw(vCanvas, vConnection.Bounds);
            Assert.Contains("DrawLine(20, 40, 110, 10)", vCanvas.Calls);
        }

        [Fact]
        public void ADrawingAddsFiguresToItsActiveLayerAndFindsThemFrontFirst()
        {
            StandardDrawing vDrawing = new StandardDrawing();
            RectangleFigure vBack = new RectangleFigure(0, 0, 50, 50);
            RectangleFigure vFront = new RectangleFigure(10, 10, 10, 10);
            // The back rectangle goes to the first layer; after AddLayer and ActiveLayer = 1 the
            // front one goes to the new layer, and AllFigures lists the layers back to front.
            vDrawing.AddFigure(vBack);
            vDrawing.AddLayer("Top");
            vDrawing.ActiveLayer = 1;
            vDrawing.AddFigure(vFront);
            Assert.Equal(new[] { vBack, vFront }, vDrawing.AllFigures.ToArray<Figure>());

            // (15, 15) lies inside both rectangles, and the figure on the upper layer is the one
            // found.
            vDrawing.FindSelectableItems(new EWImmutablePoint(15, 15), 1, out Figure vHit, out Handle vHandle);
            Assert.Same(vFront, vHit);

            // With the upper layer hidden only the back rectangle is drawn, so exactly one
            // DrawRectangle is recorded.
            vDrawing.Layers[1].Visible = false;
            List<string> vCalls = Draw(vDrawing);
            Assert.Equal(1, vCalls.Count(_ => _ == "DrawRectangle"));

            vDrawing.Remove(vFront);
            Assert.Single(vDrawing.AllFigures);
        }

        [Fact]
        public void FiguresOfADrawingFilledBeforeItHasAViewRegisterTheirUndoOnThatView()
        {
            // The figure joins the drawing before any view exists; setting the view's Drawing
            // afterwards must connect the figure's undo to that view, which the Undo proves by
            // turning the stroke back on.
            StandardDrawing vDrawing = new StandardDrawing();
            RectangleFigure vFigure = new RectangleFigure(10, 10, 40, 20);
            vDrawing.AddFigure(vFigure);
            StandardDrawingViewDelegate vView = new Program.Tests.Actions.StyleTestView().View;
            vView.Drawing = vDrawing;

            vFigure.StrokeVisible = false;
            vView.UndoManager.Undo();

            Assert.True(vFigure.StrokeVisible);
        }
    }
}
