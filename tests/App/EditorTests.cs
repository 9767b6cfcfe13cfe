/*
 * Drives the running program's drawing editor through its own controls. The constructor writes
 * Sketch.tdd with one square and opens it from the browser, and Dispose discards whatever a test
 * changed. In between, each test taps toolbar buttons and menu rows, fakes touches on the drawing
 * view or packets from a connected pen, and reads the figures back. Figures and Saved render a
 * drawing as one string of type names and bounds, so the editor's drawing and the file on disk
 * compare the same way. AppFixture is shared by the App collection: OnMain runs code on the main
 * thread and WaitFor polls until a condition holds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Persistence;
using Meltetix.Collections;
using Meltetix.Document;
using Meltetix.TouchDraw.Actions.Startup;
using Meltetix.TouchDraw.Clipboard;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Editor.Actions;
using MonoTouch.ExternalAccessory;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>The editor and the pen, opened from the started program's browser, used through its toolbars, menu and view.</summary>
    [Collection("App")]
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// The browser lists this folder, and Saved reads the drawing back from it through the
        /// document service.
        /// </summary>
        private static readonly string drawings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents", "Drawings");
        /// <summary>
        /// The editor writes unsaved drawings here. The autosave test waits for a file ending in
        /// Sketch.tdd and expects the folder to be empty after restoring.
        /// </summary>
        private static readonly string autosaves = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Autosave");
        private readonly AppFixture app;
        /// <summary>
        /// Every instance rewrites this file before opening it, so a save made by one test never
        /// carries into the next.
        /// </summary>
        private readonly string path = Path.Combine(drawings, "Sketch.tdd");

        /// <summary>Sketch.tdd among the user's drawings holds one 20 x 20 square at (10, 10); it is opened in the editor.</summary>
        public EditorTests(AppFixture aApp)
        {
            app = aApp;
            var vDrawing = new StandardDrawing();
            vDrawing.AddFigure(new RectangleFigure(10, 10, 20, 20));
            // CreateDirectory does nothing when the folder already exists; it is needed only
            // before the first File.Create.
            Directory.CreateDirectory(drawings);
            using (FileStream vStream = File.Create(path))
                new StreamingXmlPersistenceManager(new BiDirectionalOneToOneDictionary<string, Type>()).Write(vDrawing, vStream);
            // Open blocks until the editor is on screen, so each test body begins with the square
            // loaded and nothing selected.
            Open();
        }

        /// <summary>The editor goes without saving.</summary>
        public void Dispose()
        {
            // Editor is already null when a test closed it itself, for example by going back after
            // a save. Otherwise its changes are discarded on the main thread, so the file keeps
            // whatever the test last saved.
            if (app.Editor != null)
                app.OnMain(() => app.Editor.HandleDiscardChanges(null, EventArgs.Empty));
        }

        private void Open()
        {
            // Browser.Open takes a VFSFile, so the file is found through the local directory.
            // Single throws if Sketch.tdd is absent or listed twice.
            VFSFile vFile = new LocalDirectory(new DirectoryInfo(drawings)).Children.Single(_ => _.Name == "Sketch.tdd");
            app.OnMain(() => app.Browser.Open(vFile));
            // Both conditions matter: the editor object exists before its view is in a window.
            // Taps and touches are sent only after the view is on screen.
            app.WaitFor(() => app.Editor != null && app.Editor.DrawingEditor.TouchDrawView.Window != null);
        }

        /// <summary>
        /// app.Editor is read on every access, so the property follows an editor opened again by
        /// Open. It throws while no editor is open.
        /// </summary>
        private TDDrawingEditor Editor { get { return app.Editor.DrawingEditor; } }

        private DrawingView View { get { return Editor.TouchDrawView.DrawingView; } }

        private string Figures(DrawingFigure aDrawing)
        {
            // Type name and bounds are joined with no separator, and figures are separated by
            // spaces in AllFigures order. The starting square gives
            // "RectangleFigureEWRectangle(10, 10, 20, 20)".
            return string.Join(" ", aDrawing.AllFigures.Select(_ => _.GetType().Name + _.Bounds));
        }

        private string Saved()
        {
            // Opens the file from disk through its own DocumentService and blocks on Result. It
            // therefore reports what was written, not what the editor shows.
            return Figures(((DrawingDocument)new DocumentService().Open(new VFSDocumentStorage(new LocalDirectory(new DirectoryInfo(drawings)).Children.Single(_ => _.Name == "Sketch.tdd"))).Result).DrawingRoot);
        }

        private void Choose(string aButtonId)
        {
            // Taps 5 points into the side toolbar button with this ButtonId. An unknown id makes
            // Single throw.
            app.Tap(Editor.SideToolbar.Buttons.Single(_ => _.ButtonId == aButtonId), 5, 5);
        }

        /// <summary>A finger on the drawing view, down at the first point, moved through the others, up at the last.</summary>
        private void Drag(params float[] aXY)
        {
            UIView vView = Editor.TouchDrawView;
            // Point i is taken from aXY[2 * i] and aXY[2 * i + 1]. Drag(100, 100, 150, 130) goes
            // down at (100, 100) and up at (150, 130).
            Func<int, NSSet> vAt = i => new NSSet(new UITouch(vView, new PointF(aXY[2 * i], aXY[2 * i + 1])));
            app.OnMain(() =>
            {
                vView.TouchesBegan(vAt(0), new UIEvent());
                // With one pair, as in Drag(20, 20), no move is sent and the touch ends where it
                // began, which makes a tap.
                for (int i = 1; i < aXY.Length / 2; i++)
                    vView.TouchesMoved(vAt(i), new UIEvent());
                // The last point is pair aXY.Length / 2 - 1, so a trailing odd value is ignored.
                vView.TouchesEnded(vAt(aXY.Length / 2 - 1), new UIEvent());
            });
        }

        /// <summary>Chooses the row on the menu of the Tools button, or of aButton.</summary>
        private void Tools(string aRow, UIBarButtonItem aButton = null)
        {
            app.Tap(aButton ?? Editor.ToolsButton);
            // The menu just opened is taken to be the last visible table view.
            UITableView vMenu = app.Views().OfType<UITableView>().Last(_ => !_.Hidden);
            UITableViewCell vCell = vMenu.Subviews.OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == aRow);
            // The tap is made in the table's own coordinates, 10 points in from the left and 22
            // below the cell's top edge.
            app.Tap(vMenu, 10, vCell.Frame.Y + 22);
        }

        [Fact]
        public void ARectangleDrawnWithTheToolbarIsUndoneRedoneSavedAndReopened()
        {
            Choose("rectangle");
            // The drag draws a 50 x 30 rectangle with its corner at (100, 100), after the
            // constructor's square.
            Drag(100, 100, 150, 130);

            const string vSquare = "RectangleFigureEWRectangle(10, 10, 20, 20)";
            const string vBoth = vSquare + " RectangleFigureEWRectangle(100, 100, 50, 30)";
            Assert.Equal(vBoth, Figures(View.Drawing));
            app.Tap(Editor.UndoButton);
            Assert.Equal(vSquare, Figures(View.Drawing));
            Assert.True(Editor.RedoButton.Enabled);
            app.Tap(Editor.RedoButton);
            Assert.Equal(vBoth, Figures(View.Drawing));

            Tools("Save");
            // Saving can finish later, so this waits until the editor has no unsaved changes and
            // the file on disk already holds both rectangles.
            app.WaitFor(() => !app.Editor.NeedsToSave && Saved() == vBoth);
            app.Tap(Editor.DrawingsButton);
            // With nothing unsaved, the Drawings button closes the editor at once and shows no
            // alert.
            Assert.Null(app.Editor);
            Open();
            Assert.Equal(vBoth, Figures(View.Drawing));
        }

        [Fact]
        public void ATapOnTheCanvasClearsTheSelectionSoThatADragMovesOnlyTheFigureTappedNext()
        {
            Choose("rectangle");
            Drag(100, 100, 150, 130);
            // The tap at (300, 300) hits no figure and clears the selection that held the new
            // rectangle.
            Drag(300, 300);
            Assert.Empty(View.SelectedFigures);

            // The tap at (20, 20) lies inside the square (10 to 30) and selects it. The drag that
            // follows moves it by (20, 30), from (10, 10) to (30, 40).
            Drag(20, 20);
            Drag(20, 20, 40, 50);
            Assert.Equal("RectangleFigureEWRectangle(30, 40, 20, 20) RectangleFigureEWRectangle(100, 100, 50, 30)", Figures(View.Drawing));
        }

        [Fact]
        public void AnArrangementAndAnAdjustmentFromTheirMenusChangeTheSelectionAndAreUndone()
        {
            Choose("rectangle");
            // The drag draws a rectangle at (20, 40), 40 x 20, below and to the right of the
            // square.
            Drag(20, 40, 60, 60);
            Choose("select");
            // The marquee from (5, 5) to (200, 200) encloses both figures.
            Drag(5, 5, 200, 200);
            Assert.Equal(2, View.SelectionCount);

            const string vBoth = "RectangleFigureEWRectangle(10, 10, 20, 20) RectangleFigureEWRectangle(20, 40, 40, 20)";
            Tools("Align Left", Editor.ArrangementButton);
            // Align Left brings the second rectangle to the square's left edge, x 10.
            Assert.Equal("RectangleFigureEWRectangle(10, 10, 20, 20) RectangleFigureEWRectangle(10, 40, 40, 20)", Figures(View.Drawing));
            app.Tap(Editor.UndoButton);
            Assert.Equal(vBoth, Figures(View.Drawing));

            Tools("Add", Editor.AdjustmentButton);
            // Add merges both into one PathShapeFigure. The union runs from x 10 to 60 and from y
            // 10 to 60, which gives (10, 10, 50, 50).
            Assert.Equal("PathShapeFigureEWRectangle(10, 10, 50, 50)", Figures(View.Drawing));
            app.Tap(Editor.UndoButton);
            Assert.Equal(vBoth, Figures(View.Drawing));
        }

        [Fact]
        public void ACircleAndAStarDrawnFromTheirCentresAreMovedAndResizedWithUndoAndRedo()
        {
            // Drawn from the centre, each is twice as wide as the drag is long.
            Func<string> vLast = () => View.Drawing.AllFigures.Last().Bounds.ToString();
            Choose("circle");
            // The drag is 30 long from the centre (500, 110), so the circle is 60 wide with its
            // corner at (470, 80).
            Drag(500, 110, 530, 110);
            Assert.Equal("EWRectangle(470, 80, 60, 60)", vLast());
            Choose("select");
            // The tap on the centre selects the circle, which the next drag needs.
            Drag(500, 110);
            // The centre handle moves the circle.
            Drag(500, 110, 540, 150);
            // The drag moves the circle by (40, 40), from (470, 80) to (510, 120).
            Assert.Equal("EWRectangle(510, 120, 60, 60)", vLast());
            app.Tap(Editor.UndoButton);
            Assert.Equal("EWRectangle(470, 80, 60, 60)", vLast());
            app.Tap(Editor.RedoButton);
            Assert.Equal("EWRectangle(510, 120, 60, 60)", vLast());

            Choose("star");
            Drag(100, 300, 140, 300);
            Choose("select");
            // A 40-long drag from (100, 300) made a star 80 wide at (60, 260). The marquee around
            // it selects it.
            Drag(50, 250, 150, 350);
            Assert.Equal("EWRectangle(60, 260, 80, 80)", vLast());

            // Dragging from the star's centre moves it by (40, 30), to (100, 290).
            Drag(100, 300, 140, 330);
            Assert.Equal("EWRectangle(100, 290, 80, 80)", vLast());
            app.Tap(Editor.UndoButton);
            Assert.Equal("EWRectangle(60, 260, 80, 80)", vLast());
            app.Tap(Editor.RedoButton);
            Assert.Equal("EWRectangle(100, 290, 80, 80)", vLast());

            // The bottom-right handle: the star fills the largest square centred in the new bounds.
            Drag(180, 370, 190, 385, 200, 400);
            // The handle at (180, 370) is the corner of (100, 290, 80, 80). Moving it by (20, 30)
            // gives bounds 100 x 110, and the centred square is 100 x 100 at y 290 + (110 - 100) /
            // 2 = 295.
            Assert.Equal("EWRectangle(100, 295, 100, 100)", vLast());
            app.Tap(Editor.UndoButton);
            Assert.Equal("EWRectangle(100, 290, 80, 80)", vLast());
            app.Tap(Editor.RedoButton);
            Assert.Equal("EWRectangle(100, 295, 100, 100)", vLast());
        }

        [Fact]
        public void GroupUngroupAndAddAreUndoneKeepingTheStackingOrder()
        {
            // Draws three rectangles with left edges at 100, 250 and 400, choosing the tool again
            // before each one.
            foreach (float[] vCorners in new[] { new float[] { 100, 100, 160, 140 }, new float[] { 250, 300, 330, 380 }, new float[] { 400, 120, 440, 180 } })
            {
                Choose("rectangle");
                Drag(vCorners);
            }
            // Clears the selection by tapping empty canvas.
            Drag(300, 50);
            // The marquee from (90, 90) to (340, 390) encloses the rectangles at 100 and 250 only:
            // the square ends at 30 and the third starts at 400.
            Drag(90, 90, 340, 390);
            // Each figure by its x, a group's members inside brackets, back to front.
            Func<string> vOrder = () => string.Join(" ", View.Drawing.AllFigures.Select(_ => _ is GroupFigure ? $"[{string.Join(" ", ((GroupFigure)_).Figures.Select(vK => vK.X))}]" : $"{_.X}"));

            Tools("Group", Editor.ArrangementButton);
            // The group takes its members' place in the stack, between the square and the
            // rectangle at 400.
            Assert.Equal("10 [100 250] 400", vOrder());
            Tools("Ungroup", Editor.ArrangementButton);
            Assert.Equal("10 100 250 400", vOrder());
            app.Tap(Editor.UndoButton);
            Assert.Equal("10 [100 250] 400", vOrder());
            // The second undo reverses the Group, which the first undo had restored.
            app.Tap(Editor.UndoButton);
            Assert.Equal("10 100 250 400", vOrder());

            Tools("Add", Editor.AdjustmentButton);
            app.Tap(Editor.UndoButton);
            // After Add and its undo, the figures return in the same back-to-front order.
            Assert.Equal("10 100 250 400", vOrder());
        }

        [Fact]
        public void AFlippedPolygonIsMirroredAndUndoMirrorsItBack()
        {
            Choose("polygon");
            // A 60-long drag from the centre (100, 100) gives bounds (40, 40, 120, 120), with the
            // path's first point on the right edge at x 160.
            Drag(100, 100, 100, 160);
            PolygonFigure vPolygon = View.Drawing.AllFigures.OfType<PolygonFigure>().Single();
            EWRectangle vBounds = vPolygon.Bounds;
            Assert.Equal("EWRectangle(40, 40, 120, 120)", vBounds.ToString());
            // Positions are compared to 3 decimal places.
            Assert.Equal(vBounds.x + vBounds.width, vPolygon.ShapeAsPath.GetPointAt(0).x, 3);

            // The tip on the right comes to the left, the polygon staying where it was.
            Tools("Flip Horizontal", Editor.AdjustmentButton);
            // After the flip, the first point is on the left edge, x 40, while the bounds stay
            // unchanged.
            Assert.Equal(vBounds.x, vPolygon.ShapeAsPath.GetPointAt(0).x, 3);
            Assert.Equal(vBounds.ToString(), vPolygon.Bounds.ToString());
            app.Tap(Editor.UndoButton);
            Assert.Equal(vBounds.x + vBounds.width, vPolygon.ShapeAsPath.GetPointAt(0).x, 3);
        }

        [Fact]
        public void ARisingLineConvertedToAPathRunsFromItsFirstPointToItsSecond()
        {
            Choose("line");
            // The line runs right and upward, from (100, 150) to (150, 100).
            Drag(100, 150, 150, 100);
            Choose("select");
            // The marquee from y 90 to 200 encloses the line (y 100 to 150) but not the square (y
            // 10 to 30).
            Drag(5, 90, 200, 200);

            Tools("Convert to Path", Editor.AdjustmentButton);
            EWPath vPath = ((PathFigure)View.SelectedFigures.Single()).Path;
            // Points are compared as strings, so float values are never compared directly.
            Assert.Equal(new EWPoint(100, 150).ToString(), vPath.GetPointAt(0).ToString());
            Assert.Equal(new EWPoint(150, 100).ToString(), vPath.GetPointAt(1).ToString());
        }

        [Fact]
        public void SubtractTakesTheFrontFigureFromTheOneBehindWhateverTheOrderTheyWereSelectedIn()
        {
            Choose("rectangle");
            // Draws (20, 20, 20, 20), overlapping the square's lower-right quarter. AllFigures
            // then holds the square first and the new rectangle second.
            Drag(20, 20, 40, 40);
            Figure[] vBackAndFront = View.Drawing.AllFigures.ToArray();
            // Selects the front figure before the back one on the main thread, reversing the
            // stacking order.
            app.OnMain(() => { View.ClearSelection(); View.AddSelection(vBackAndFront[1]); View.AddSelection(vBackAndFront[0]); });

            Tools("Subtract", Editor.AdjustmentButton);
            // The result keeps the back square's bounds, (10, 10, 20, 20), as a single path shape.
            Assert.Equal("PathShapeFigureEWRectangle(10, 10, 20, 20)", Figures(View.Drawing));
        }

        [Fact]
        public void BackWithUnsavedChangesAsksFirstAndDiscardingLeavesTheFile()
        {
            Choose("ellipse");
            Drag(100, 100, 150, 130);

            app.Tap(Editor.DrawingsButton);
            // Shown gives the alert that the Drawings button put up because the ellipse is
            // unsaved.
            UIAlertView vAlert = app.Shown<UIAlertView>();
            Assert.NotNull(app.Editor);
            // Button 0 keeps the editor open, which the next assert checks.
            app.OnMain(() => vAlert.DismissWithClickedButtonIndex(0, false));
            Assert.NotNull(app.Editor);

            app.Tap(Editor.DrawingsButton);
            // Button 3 closes the editor without saving, so the file still holds only the square.
            app.OnMain(() => app.Shown<UIAlertView>().DismissWithClickedButtonIndex(3, false));
            Assert.Null(app.Editor);
            Assert.Equal("RectangleFigureEWRectangle(10, 10, 20, 20)", Saved());
        }

        [Fact]
        public void AMoveIsAChangeThatBackAsksAboutAndUndoTakesBack()
        {
            // The tap selects the square, and the drag moves it by (20, 30).
            Drag(20, 20);
            Drag(20, 20, 40, 50);
            // An enabled Undo button shows that the move was recorded.
            app.WaitFor(() => Editor.UndoButton.Enabled);

            app.Tap(Editor.DrawingsButton);
            Assert.NotNull(app.Editor);
            // As in the previous test, button 0 leaves the editor open, so Undo can still be
            // tapped.
            app.OnMain(() => app.Shown<UIAlertView>().DismissWithClickedButtonIndex(0, false));
            app.Tap(Editor.UndoButton);
            Assert.Equal("RectangleFigureEWRectangle(10, 10, 20, 20)", Figures(View.Drawing));
        }

        [Fact]
        public void ACopyGoesOnThePasteboardAndPastesBackOffsetFromTheAppAndThenFromThePasteboard()
        {
            // The tap selects the square, which Copy needs.
            Drag(20, 20);
            Assert.Single(View.SelectedFigures);
            Tools("Copy");
            // Copy puts both the drawing, under TDClipboard.DRAWING_TYPE, and a picture on the
            // general pasteboard.
            Assert.True(UIPasteboard.General.Contains(new[] { TDClipboard.DRAWING_TYPE }));
            Assert.NotNull(UIPasteboard.General.Image);

            const string vPasted = "RectangleFigureEWRectangle(10, 10, 20, 20) RectangleFigureEWRectangle(20, 20, 20, 20)";
            // The paste lands 10 points down and to the right, at (20, 20), and selects the new
            // figure.
            Tools("Paste");
            Assert.Equal(vPasted, Figures(View.Drawing));
            Assert.Equal(View.Drawing.AllFigures.Last(), View.SelectedFigures.Single());
            app.Tap(Editor.UndoButton);
            // Undo removes the pasted figure along with its selection.
            Assert.Empty(View.SelectedFigures);

            // The app's clipboard was used up: the next paste reads the drawing on the pasteboard
            // before its picture.
            Tools("Paste");
            Assert.Equal(vPasted, Figures(View.Drawing));
        }

        [Fact]
        public void PasteStyleAndPasteMultipleAreOnTheToolsMenuAndPasteMultiplePastesCountCopies()
        {
            Choose("ellipse");
            Drag(100, 100, 150, 130);
            Drag(20, 20);
            ((RectangleFigure)View.SelectedFigures.Single()).StrokeSize = 5;
            Tools("Copy");
            // The tap at (120, 110) lies inside the ellipse (100 to 150, 100 to 130) and selects
            // it.
            Drag(120, 110);
            Tools("Paste Style");
            Assert.Equal(5, ((OvalFigure)View.SelectedFigures.Single()).StrokeSize);

            Drag(20, 20);
            Tools("Paste Multiple");
            Tools("Copy");
            app.OnMain(() => new PasteMultipleAction(TDMTClipboardUtils.PasteImpl, _ => true) { Count = 3 }.Invoke(View));
            // Equal on the sequence requires exactly three figures after the first three, stepping
            // by 10 in x.
            Assert.Equal(new[] { 30f, 40f, 50f }, View.Drawing.AllFigures.Skip(3).Select(_ => _.Bounds.x));
        }

        [Fact]
        public void TheAutosaveOfADrawingLeftUnsavedIsRestoredAtTheNextStart()
        {
            Choose("rectangle");
            Drag(100, 100, 150, 130);
            // The autosave is written without a save command, so this waits for its file to
            // appear.
            app.WaitFor(() => Directory.Exists(autosaves) && Directory.GetFiles(autosaves).Any(_ => _.EndsWith("Sketch.tdd")));
            // Sketch.tdd itself still holds only the square.
            Assert.Equal("RectangleFigureEWRectangle(10, 10, 20, 20)", Saved());

            // The program ends without saving; the next start restores the autosave over the drawing.
            new RestoreAutosaves().InvokeAsync(null).Wait();

            // Restoring writes the autosaved rectangle into Sketch.tdd.
            Assert.Equal("RectangleFigureEWRectangle(10, 10, 20, 20) RectangleFigureEWRectangle(100, 100, 50, 30)", Saved());
            // The restored autosave file is removed from the folder.
            Assert.Empty(Directory.GetFiles(autosaves));
        }

        /// <summary>The pen's packets, each a code and where the pen is, as a fraction of 32767 of the view's width and of its height.</summary>
        private static byte[] Packets(params (byte, int)[] aPackets)
        {
            // Each packet is six bytes: the code, the value as low and high byte, a zero, and the
            // value again. x and y therefore always match, and the pen moves along the diagonal.
            return aPackets.SelectMany(_ => new byte[] { _.Item1, (byte)_.Item2, (byte)(_.Item2 >> 8), 0, (byte)_.Item2, (byte)(_.Item2 >> 8) }).ToArray();
        }

        [Fact]
        public void APensPacketsDrawAPathWithTheFreePathTool()
        {
            Choose("freehand");
            EAAccessory vPen = new EAAccessory("com.touchkit.pen");
            EAAccessoryManager.SharedAccessoryManager.Connect(vPen);
            try
            {
                // Down at a fifth of the view's width and height, dragged to two fifths, up there.
                app.OnMain(() => vPen.Send(Packets((5, 6553), (5, 9830), (5, 13107), (7, 13107))));
                // Waits until one figure has joined the square.
                app.WaitFor(() => View.Drawing.AllFigures.Count() == 2);
            }
            finally
            {
                // Disconnects even when the wait fails, so the pen is not left connected.
                vPen.Disconnect();
            }

            Assert.IsType<PathLineFigure>(View.Drawing.AllFigures.Last());
        }

        [Fact]
        public void ARememberedCalibrationIsAppliedWhenTheEditorOpensAgain()
        {
            EAAccessory vPen = new EAAccessory("com.touchkit.pen");
            EAAccessoryManager.SharedAccessoryManager.Connect(vPen);
            // Turns the switch on; the last line turns it back off, because the setting outlives
            // the editor.
            app.Tap(app.InfoSwitch("Remember Calibration"), 2, 2);
            Tools("Calibrate Pen", Editor.InfoButton);
            // The first tap arms; then the crosshair at half the view, and twice the pen's place for a tenth and three tenths.
            foreach (int vTap in new[] { 1000, 16384, 3277, 9830, 3277, 9830, 1000 })
                app.OnMain(() => vPen.Send(Packets((5, vTap), (7, vTap))));
            vPen.Disconnect();

            // Closes the editor without saving, and Open brings it back to check that the
            // calibration was kept.
            app.OnMain(() => app.Editor.HandleDiscardChanges(null, EventArgs.Empty));
            Open();
            Assert.True(app.InfoSwitch("Remember Calibration").On);
            Choose("freehand");
            vPen = new EAAccessory("com.touchkit.pen");
            EAAccessoryManager.SharedAccessoryManager.Connect(vPen);
            // Down at half the view, then at 0.6 and 0.7 of it, then up.
            app.OnMain(() => vPen.Send(Packets((5, 16384), (5, 19660), (5, 22937), (7, 22937))));
            vPen.Disconnect();
            app.WaitFor(() => View.Drawing.AllFigures.Count() == 2);
            // Half way across the view (354) the calibration, which halves the pen's place, draws at 177: 180 on the grid.
            Assert.Equal(180, View.Drawing.AllFigures.Last().Bounds.x);
            // Turns the setting off again, leaving it as it was before the test.
            app.Tap(app.InfoSwitch("Remember Calibration"), 2, 2);
        }
    }
}
