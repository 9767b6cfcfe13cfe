/*
 * Drives the running editor's style panels, colour picker, layers screen, figure overlays, info
 * menu switches, image picker and text editor through the shared AppFixture. The constructor
 * writes a three-figure drawing and opens it, and waits for the editor; Dispose discards the edits
 * and deletes the file. Tests select one figure with Select, find controls by type and title
 * through app.Views, tap or type into them, and then check the figure's properties, undo steps,
 * the saved file, or the graphics calls that Drawn records from an offscreen draw. Every change to
 * UIKit state runs through app.OnMain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Persistence;
using Meltetix.Collections;
using Meltetix.Menus;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Editor.Overlays;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>The style panels, colour picker, layers screen, overlays, info menu and toggles, images and text, in the started program's editor.</summary>
    [Collection("App")]
    public class PanelsTests : IDisposable
    {
        private static readonly string drawings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents", "Drawings");
        private readonly AppFixture app;

        /// <summary>Panels.tdd, a drawing as New makes it, holds a blue rectangle with the text "Hi", a five-sided polygon and a five-point star; it is opened in the editor.</summary>
        public PanelsTests(AppFixture aApp)
        {
            app = aApp;
            // The drawing is built as Meltetix.TouchDraw.Drawing, which tests later cast to
            // LayeredDrawingFigure and TDDrawing.
            var vDrawing = new Meltetix.TouchDraw.Drawing();
            // The box spans x 10 to 50 and y 10 to 30. The gradient points below are taken from
            // it, and the info menu test finds its width field by the text "40".
            vDrawing.AddFigure(new RectangleFigure(10, 10, 40, 20) { FillPaint = new EWPaint(EWColor.FromArgb(0, 0, 255)), TextContent = "Hi" });
            // The polygon and star get their 60 by 60 bounds through SetBounds after construction;
            // the star keeps its default points.
            var vPolygon = new PolygonFigure { Sides = 5 };
            vPolygon.SetBounds(new EWRectangle(100, 100, 60, 60));
            vDrawing.AddFigure(vPolygon);
            var vStar = new StarFigure();
            vStar.SetBounds(new EWRectangle(200, 100, 60, 60));
            vDrawing.AddFigure(vStar);
            Directory.CreateDirectory(drawings);
            // The file is written with an empty type dictionary, the same way the library tests
            // write theirs.
            using (FileStream vStream = File.Create(Path.Combine(drawings, "Panels.tdd")))
                new StreamingXmlPersistenceManager(new BiDirectionalOneToOneDictionary<string, Type>()).Write(vDrawing, vStream);
            VFSFile vFile = new LocalDirectory(new DirectoryInfo(drawings)).Children.Single(_ => _.Name == "Panels.tdd");
            app.OnMain(() => app.Browser.Open(vFile));
            app.WaitFor(() => app.Editor != null && Editor.TouchDrawView.Window != null);
        }

        /// <summary>The editor goes without saving, and the drawing with it.</summary>
        public void Dispose()
        {
            if (app.Editor != null)
                app.OnMain(() => app.Editor.HandleDiscardChanges(null, EventArgs.Empty));
            // File.Delete does not throw when the file is missing, so this also runs when the
            // constructor never wrote the file.
            File.Delete(Path.Combine(drawings, "Panels.tdd"));
        }

        private TDDrawingEditor Editor { get { return app.Editor.DrawingEditor; } }

        private DrawingView View { get { return Editor.TouchDrawView.DrawingView; } }

        private T Select<T>() where T : Figure
        {
            // Single throws unless the drawing holds exactly one figure of type T; here it holds
            // one box, one polygon and one star.
            T vFigure = View.Drawing.AllFigures.OfType<T>().Single();
            // The selection is cleared first, so the figure ends up selected on its own.
            app.OnMain(() => { View.ClearSelection(); View.AddSelection(vFigure); });
            return vFigure;
        }

        private UIBarButtonItem Button(string aTitle)
        {
            // Top toolbar items are matched by title; Single throws if a title is missing or
            // repeated.
            return ((UIToolbar)Editor.TopToolbar).Items.Single(_ => _.Title == aTitle);
        }

        private void Tap(UIView aView)
        {
            // Taps 2 points inside the view's top-left corner, which lands even on small buttons.
            app.Tap(aView, 2, 2);
        }

        private T Titled<T>(UIView aIn, string aTitle) where T : UIButton
        {
            // Searches every view nested under aIn and takes the first button whose normal-state
            // title matches, so the earliest match wins when titles repeat.
            return app.Views(aIn).OfType<T>().First(_ => _.Title(UIControlState.Normal) == aTitle);
        }

        /// <summary>Types aText into the field as the user does: the field takes focus, the text goes in, editing ends.</summary>
        private void Type(UITextField aField, string aText)
        {
            // Clearing Text before InsertText makes the typed text replace the old value instead
            // of appending to it.
            app.OnMain(() => { aField.BecomeFirstResponder(); aField.Text = ""; aField.InsertText(aText); aField.ResignFirstResponder(); });
        }

        [Fact]
        public void AFillAndAStrokeAreSetThroughTheirPanelsOnTheSelection()
        {
            RectangleFigure vBox = Select<RectangleFigure>();
            // The stroke size is kept before the + tap so that a step of one can be checked.
            float vSize = vBox.StrokeSize;
            app.Tap(Button("Stroke"));
            // The panel is taken as the colour picker's grandparent view, so its other controls
            // can be reached from it.
            UIView vPanel = app.Shown<MTColorPicker>().Superview.Superview;
            Tap(Titled<UIButton>(vPanel, "Round"));
            Tap(Titled<OverlayButton>(vPanel, "+"));
            Assert.Equal(EWLineCap.ROUND, vBox.LineCap);
            Assert.Equal(vSize + 1, vBox.StrokeSize);
            UIPickerView vStyles = app.Views(vPanel).OfType<UIPickerView>().Single();
            // Picks row 2 of component 0 in the style picker; its dash is drawn as 9.5 times the
            // stroke width on and off, so a width of 2 gives [19, 19].
            app.OnMain(() => vStyles.Model.Selected(vStyles, 2, 0));
            Assert.Contains($"SetLineDash(0, [{9.5f * vBox.StrokeSize}, {9.5f * vBox.StrokeSize}])", Drawn());
            Tap(Titled<UIButton>(vPanel, "Outside"));
            // The panel's second float field sets the miter limit, as the assertion below shows.
            Type(app.Views(vPanel).OfType<MTFloatField>().ElementAt(1), "4");
            Assert.Equal((EWStrokeLocation.OUTSIDE, 4f), (vBox.StrokeLocation, vBox.MiterLimit));
            // The panel's navigation bar shows its switch and width: the switch turns the stroke off, the width is tapped.
            UINavigationBar vBar = app.Views().OfType<UINavigationBar>().Last();
            Tap(app.Views(vBar).OfType<UISwitch>().Single());
            Assert.False(vBox.StrokeVisible);
            // Taps 10 points in from the bar's right edge, at half its 44-point height.
            app.Tap(vBar, vBar.Bounds.Width - 10, 22);
            // The panel's controller is reached as the next responder of the panel's superview;
            // after the tap its preferred width is 640.
            Assert.Equal(640, ((UIViewController)vPanel.Superview.NextResponder).PreferredContentSize.Width);

            app.Tap(Button("Fill"));
            // Switching to Linear turns the fill into a gradient and keeps the blue as the paint's
            // colour.
            Tap(Titled<UIButton>(app.Window, "Linear"));
            Assert.Equal(EWPaintType.PAINT_TYPE_GRADIENT, vBox.FillPaint.PaintType);
            Assert.Equal("EWColor(0, 0, 255, 255)", vBox.FillPaint.Color.ToString());
            // The fill panel's switch turns the fill off and on.
            UISwitch vFill = app.Views(app.Views().OfType<UINavigationBar>().Last()).OfType<UISwitch>().Single();
            Tap(vFill);
            Assert.False(vBox.FillVisible);
            Tap(vFill);
            Assert.True(vBox.FillVisible);
        }

        /// <summary>What the drawing view draws.</summary>
        private IReadOnlyList<string> Drawn()
        {
            // A 200 by 200 image context gives Draw a current context; the calls it records are
            // read before the context ends.
            UIGraphics.BeginImageContext(new SizeF(200, 200));
            Editor.TouchDrawView.Draw(new RectangleF(0, 0, 200, 200));
            IReadOnlyList<string> vCalls = UIGraphics.GetCurrentContext().Calls;
            UIGraphics.EndImageContext();
            return vCalls;
        }

        [Fact]
        public void TheRadialButtonMakesAGradientAboutTheCentreKeepingItsStops()
        {
            RectangleFigure vBox = Select<RectangleFigure>();
            // The starting paint has angle 90, from red to blue, with one extra stop at offset
            // 0.5.
            vBox.FillPaint = new EWGradientPaint(90, EWColor.FromArgb(255, 0, 0), GradientPaintStopType.EXTEND, 0, new EWPoint(), EWColor.FromArgb(0, 0, 255),
                                                 GradientPaintStopType.EXTEND, 0, new[] { 0.5f }, new[] { EWColor.FromArgb(0, 255, 0) });
            app.Tap(Button("Fill"));
            Tap(Titled<UIButton>(app.Window, "Radial"));
            var vRadial = (EWGradientPaint)vBox.FillPaint;
            // Radial keeps the angle and stops and sets a relative centre of (0.5, 0.5) with an
            // end radius of 0.5.
            Assert.Equal((0.5f, 0.5f, 0.5f, 90f), (vRadial.StartPoint.x, vRadial.StartPoint.y, vRadial.EndRadius, vRadial.Angle));
            Assert.Equal(new[] { 0.5f }, vRadial.Offsets);
            // On the box, the relative centre (0.5, 0.5) maps to (30, 20) and the 0.5 radius is
            // drawn as 10; the middle stop appears at 0.5.
            Assert.Contains("DrawRadialGradient(gradient(0 1 0 0 1; 0.5 0 1 0 1; 1 0 0 1 1), {X=30, Y=20}, 0, {X=30, Y=20}, 10)", Drawn());
        }

        [Fact]
        public void ATwoColourLinearFillIsDrawnAcrossTheFigure()
        {
            Select<RectangleFigure>();
            app.Tap(Button("Fill"));
            Tap(Titled<UIButton>(app.Window, "Linear"));
            Type(app.Views(app.Shown<MTColorPicker>()).OfType<MTHexColorField>().Single(), "FF0000");
            // The linear gradient runs across the box's middle, from its left edge (10, 20) to its
            // right edge (50, 20).
            Assert.Contains("DrawLinearGradient(gradient(0 1 0 0 1; 1 0 0 1 1), {X=10, Y=20}, {X=50, Y=20})", Drawn());
        }

        [Fact]
        public void AColourPickedByHexGoesToTheStrokeAndIsKeptAsAFavourite()
        {
            RectangleFigure vBox = Select<RectangleFigure>();
            app.Tap(Button("Stroke"));
            MTColorPicker vPicker = app.Shown<MTColorPicker>();
            Type(app.Views(vPicker).OfType<MTHexColorField>().Single(), "FF8000");
            Assert.Equal("EWColor(255, 128, 0, 255)", vBox.StrokeColor.ToString());

            Type(app.Views(vPicker).OfType<MTHexColorField>().Single(), "nonsense");
            // Text that is not a hex colour leaves the stroke colour unchanged.
            Assert.Equal("EWColor(255, 128, 0, 255)", vBox.StrokeColor.ToString());

            Tap(Titled<UIButton>(vPicker, "+"));
            // The + button adds the current colour to user defaults under FavoriteColors, a
            // comma-separated list of hex strings.
            Assert.Contains("FF8000", NSUserDefaults.StandardUserDefaults.StringForKey("FavoriteColors").Split(','));
            MTColorViewButton vFavorite = app.Views(vPicker).OfType<MTFavoriteColorView>().Single().Buttons.Last();
            // The newest favourite is the last button, and its components are RGBA from 0 to 1; 80
            // hex is 128, so green is 128 / 255.
            Assert.Equal(new[] { 1f, 128 / 255f, 0, 1 }, vFavorite.Components);
        }

        [Fact]
        public void ALayerIsAddedAndHiddenThroughTheLayersScreen()
        {
            var vDrawing = (LayeredDrawingFigure)View.Drawing;
            app.Tap(Editor.LayersButton);
            app.Tap(LayersButton("Add"));
            // Add makes a second layer and makes it active, at index 1.
            Assert.Equal(2, vDrawing.Layers.Count);
            Assert.Equal(1, vDrawing.ActiveLayer);

            // The new layer's row is found by its name, and the first switch in that row sets the
            // layer's visibility.
            UITableViewCell vTop = app.Views().OfType<UITableViewCell>().First(_ => _.TextLabel.Text == vDrawing.Layers[1].Name);
            Tap(vTop.ContentView.Subviews.OfType<UISwitch>().First());
            Assert.False(vDrawing.Layers[1].Visible);
            Assert.True(vDrawing.Layers[0].Visible);
        }

        /// <summary>The button of the layers screen's toolbar titled aTitle.</summary>
        private UIBarButtonItem LayersButton(string aTitle)
        {
            // The layers screen's toolbar is the last toolbar with a Delete item, so the editor's
            // own toolbars never match.
            return app.Views().OfType<UIToolbar>().Last(_ => _.Items.Any(vItem => vItem.Title == "Delete")).Items.Single(_ => _.Title == aTitle);
        }

        [Fact]
        public void TheLastLayerStaysAndADeletedLayerComesBackWithItsFiguresOnUndo()
        {
            var vDrawing = (LayeredDrawingFigure)View.Drawing;
            app.Tap(Editor.LayersButton);
            app.Tap(LayersButton("Delete"));
            // With only one layer, Delete leaves the drawing's three figures in place.
            Assert.Equal(3, vDrawing.AllFigures.Count());

            app.Tap(LayersButton("Add"));
            UITableViewCell vBottom = app.Views().OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == vDrawing.Layers[0].Name);
            // The bottom layer's row is tapped 22 points below its top to select it, so Delete
            // then removes that layer and its figures.
            app.Tap(vBottom.Superview, 10, vBottom.Frame.Y + 22);
            app.Tap(LayersButton("Delete"));
            Assert.Empty(vDrawing.AllFigures);
            app.Tap(Editor.UndoButton);
            Assert.Equal(2, vDrawing.Layers.Count);
            // A single undo restores the deleted layer together with its three figures.
            Assert.Equal(3, vDrawing.Layers[0].Figures.Count());
        }

        [Fact]
        public void AFillColourPickedBeforeALayerIsAddedAndDeletedIsUndoneOnItsOwn()
        {
            var vDrawing = (LayeredDrawingFigure)View.Drawing;
            RectangleFigure vBox = Select<RectangleFigure>();
            app.Tap(Button("Fill"));
            Type(app.Views(app.Shown<MTColorPicker>()).OfType<MTHexColorField>().Single(), "3366CC");
            // The Layers screen closes the Fill panel; the selected box goes to a new layer that is deleted.
            app.Tap(Editor.LayersButton);
            app.Tap(LayersButton("Add"));
            app.Tap(LayersButton("Move"));
            app.Tap(LayersButton("Delete"));
            // Undos reverse the steps in order: the first brings back the deleted layer with the
            // box in it.
            app.Tap(Editor.UndoButton);
            Assert.Equal(new Figure[] { vBox }, vDrawing.Layers[1].Figures);
            app.Tap(Editor.UndoButton);
            app.Tap(Editor.UndoButton);
            // The next two undo the move and the add, leaving one layer and the picked colour
            // 3366CC, which is 51, 102, 204.
            Assert.Equal((1, "EWColor(51, 102, 204, 255)"), (vDrawing.Layers.Count, vBox.FillPaint.Color.ToString()));
            app.Tap(Editor.UndoButton);
            // Only the fourth undo restores the original blue, so the colour change is its own
            // undo step.
            Assert.Equal("EWColor(0, 0, 255, 255)", vBox.FillPaint.Color.ToString());
        }

        [Fact]
        public void TheSelectionIsMovedToANewLayerThatIsRenamedThroughTheLayersScreen()
        {
            var vDrawing = (LayeredDrawingFigure)View.Drawing;
            RectangleFigure vBox = Select<RectangleFigure>();
            app.Tap(Editor.LayersButton);
            app.Tap(LayersButton("Add"));
            app.Tap(LayersButton("Move"));
            Assert.Equal(new Figure[] { vBox }, vDrawing.Layers[1].Figures);

            // The layer is renamed twice, first to "Top" and then to an empty name; alert button 1
            // confirms, and the empty name is not applied.
            foreach (string vName in new[] { "Top", "" })
            {
                app.Tap(LayersButton("Rename"));
                UIAlertView vAlert = app.Shown<UIAlertView>();
                Type(app.Views(vAlert).OfType<UITextField>().Single(), vName);
                app.OnMain(() => vAlert.DismissWithClickedButtonIndex(1, false));
            }
            Assert.Equal("Top", vDrawing.Layers[1].Name);
        }

        [Fact]
        public void APolygonsSidesChangeThroughItsOverlay()
        {
            PolygonFigure vPolygon = Select<PolygonFigure>();
            // Selecting the polygon shows an integer overlay; typing into its field sets the side
            // count, and + adds one.
            var vOverlay = app.Shown<IncrementSingleIntegerValueOverlay>();
            Type(vOverlay.Adjuster.Adapter.Field, "8");
            Assert.Equal(8, vPolygon.Sides);
            Tap(Titled<OverlayButton>(vOverlay, "+"));
            Assert.Equal(9, vPolygon.Sides);
            Select<RectangleFigure>();
            // Selecting another figure removes the polygon's overlay from its superview.
            Assert.Null(vOverlay.Superview);
        }

        [Fact]
        public void TheStarOverlayStartsFromTheSelectedStarsPoints()
        {
            StarFigure vStar = Select<StarFigure>();
            var vOverlay = app.Shown<IncrementSingleIntegerValueOverlay>();
            // The overlay's field starts from the star's 5 points.
            Assert.Equal("5", vOverlay.Adjuster.Adapter.Field.Text);
            Tap(Titled<OverlayButton>(vOverlay, "+"));
            Assert.Equal(6, vStar.Points);

            // Points set through the info menu: the overlay steps from them.
            app.Tap(Editor.InfoButton);
            // The info menu's text field that shows 6 is the star's points field.
            Type(app.Views(app.Shown<UITableView>()).OfType<UITextField>().Single(_ => _.Text == "6"), "7");
            Assert.Equal("7", vOverlay.Adjuster.Adapter.Field.Text);
            Tap(Titled<OverlayButton>(vOverlay, "+"));
            Assert.Equal(8, vStar.Points);
        }

        [Fact]
        public void AnInfoMenuValueChangesTheFigure()
        {
            RectangleFigure vBox = Select<RectangleFigure>();
            app.Tap(Editor.InfoButton);
            // The width row is the cell whose text field reads 40, the box's width.
            UITableViewCell vWidth = app.Views().OfType<UITableViewCell>().First(_ => app.Views(_).OfType<UITextField>().Any(vField => vField.Text == "40"));
            Type(app.Views(vWidth).OfType<UITextField>().Single(), "70");
            Assert.Equal(70, vBox.Width);

            // The Font Color row pushes a colour panel for the text; back from it, the Fill row pushes the fill panel.
            UITableViewCell vFontColor = app.Views().OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == "Font Color");
            app.Tap(vFontColor.Superview, 10, vFontColor.Frame.Y + 22);
            Type(app.Views(app.Shown<MTColorPicker>()).OfType<MTHexColorField>().Single(), "FF0000");
            Assert.Equal("EWColor(255, 0, 0, 255)", vBox.TextFontColor.ToString());
            // Pops back to the info menu without animation, using the navigation controller of the
            // table's controller.
            app.OnMain(() => ((UIViewController)vFontColor.Superview.NextResponder).NavigationController.PopViewControllerAnimated(false));
            UITableViewCell vFill = app.Views().OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == "Fill");
            app.Tap(vFill.Superview, 10, vFill.Frame.Y + 22);
            // The Fill row pushes an MTFillViewController onto that same navigation controller.
            Assert.IsType<MTFillViewController>(((UIViewController)vFill.Superview.NextResponder).NavigationController.TopViewController);
        }

        [Fact]
        public void AMarginIsSetSavedAndUndoneOnADrawingMadeWithNew()
        {
            app.Tap(Editor.InfoButton);
            // The canvas group's first field with no value shown is the top margin.
            Type(app.Views().OfType<UITextField>().First(_ => string.IsNullOrEmpty(_.Text)), "5");
            // The cast holds because the constructor made the drawing the way New does.
            var vDrawing = (TDDrawing)View.Drawing;
            Assert.Equal(5, vDrawing.Margins.Top);

            app.Tap(Editor.ToolsButton);
            UITableViewCell vSave = app.Views().OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == "Save");
            // Save is tapped in the tools menu, and the test polls until NeedsToSave is false and
            // the file holds MARGINS="5 0 0 0".
            app.Tap(vSave.Superview, 10, vSave.Frame.Y + 22);
            string vPath = Path.Combine(drawings, "Panels.tdd");
            app.WaitFor(() => !app.Editor.NeedsToSave && File.ReadAllText(vPath).Contains("MARGINS=\"5 0 0 0\""));
            app.Tap(Editor.UndoButton);
            // Undo after the save still reverts the top margin to 0.
            Assert.Equal(0, vDrawing.Margins.Top);
        }

        /// <summary>Whether the drawing view, drawn while panning, draws text.</summary>
        private bool DrawsTextWhilePanning()
        {
            ((StandardDrawingViewDelegate)View).InPanOrZoom = true;
            // InPanOrZoom is set on the view's delegate only for this draw and reset afterwards;
            // text counts as drawn when a call starts with ShowTextAtPoint.
            IReadOnlyList<string> vCalls = Drawn();
            ((StandardDrawingViewDelegate)View).InPanOrZoom = false;
            return vCalls.Any(_ => _.StartsWith("ShowTextAtPoint"));
        }

        [Fact]
        public void TheSwitchesShowTheirSettingsAndTheTextAndHandleSwitchesReachTheView()
        {
            // By default every one of these info menu switches is on.
            Assert.All(new[] { "Page Bounds", "Snap to Points", "Snap to Pixels", "Snap to Shapes", "Handles Always" }, _ => Assert.True(app.InfoSwitch(_).On));
            UISwitch vToggle = app.InfoSwitch("Text While Panning");
            Assert.True(vToggle.On);
            Assert.True(DrawsTextWhilePanning());
            Tap(vToggle);
            Assert.False(DrawsTextWhilePanning());

            // The box, then the polygon, the active figure, are selected; each handle is an 8 x 8 square.
            Select<RectangleFigure>();
            // With two figures selected and 8 handles each, 16 handles are drawn; rotation handles
            // add one each, making 18; active-only leaves the polygon's 8 plus its rotation
            // handle, making 9.
            app.OnMain(() => View.AddSelection(View.Drawing.AllFigures.OfType<PolygonFigure>().Single()));
            Func<int> vHandles = () => Drawn().Count(_ => _.StartsWith("StrokeRect(") && _.EndsWith("Width=8,Height=8})"));
            Assert.Equal(16, vHandles());
            Tap(app.InfoSwitch("Rotation Handles"));
            Assert.Equal(18, vHandles());
            Tap(app.InfoSwitch("Handles Only on Active Figure"));
            Assert.Equal(9, vHandles());
        }

        [Fact]
        public void AnImageChosenFromThePhotosIsInsertedAndSelected()
        {
            app.Tap(Editor.ImageButton);
            // A blank 40 by 30 image is made from an image context and handed to the picker as the
            // chosen photo.
            UIGraphics.BeginImageContext(new SizeF(40, 30));
            UIImage vPhoto = UIGraphics.GetImageFromCurrentImageContext();
            UIGraphics.EndImageContext();
            // The picker is found as the next responder of one of the views; the last one found is
            // used.
            UIImagePickerController vPicker = app.Views().Select(_ => _.NextResponder).OfType<UIImagePickerController>().Last();
            app.OnMain(() => vPicker.ChoosePhoto(vPhoto));
            ImageFigure vImage = View.Drawing.AllFigures.OfType<ImageFigure>().Single();
            Assert.Equal(new[] { vImage }, View.SelectedFigures);
            Assert.Equal(40, vImage.Width);
            // The image is inserted 40 wide, the photo's width, and the picker's view is removed
            // from the screen.
            Assert.Null(vPicker.View.Superview);
        }

        /// <summary>Types aText after the selected figure's text in the text editor, then taps its Done or Cancel.</summary>
        private void EditText(string aText, bool aDone)
        {
            app.Tap(Editor.TextButton);
            UITextView vText = app.Shown<UITextView>();
            app.OnMain(() => vText.InsertText(aText));
            UINavigationBar vBar = app.Shown<UINavigationBar>();
            // Done is tapped 10 points in from the bar's right edge and Cancel 10 points from its
            // left, both 22 points down.
            app.Tap(vBar, aDone ? vBar.Bounds.Width - 10 : 10, 22);
        }

        [Fact]
        public void TheSelectedFiguresTextIsEditedAndDoneTakesItButCancelDoesNot()
        {
            RectangleFigure vBox = Select<RectangleFigure>();
            EditText(" there", true);
            // The text is inserted after the existing "Hi".
            Assert.Equal("Hi there", vBox.TextContent);
            EditText(" again", false);
            Assert.Equal("Hi there", vBox.TextContent);
            // After the Cancel, the editor shows the next selected figure's text, and Done sets it there.
            PolygonFigure vPolygon = Select<PolygonFigure>();
            EditText("Kiwi", true);
            // The polygon had no text, so it gets "Kiwi" alone, and the box keeps its own text.
            Assert.Equal(("Kiwi", "Hi there"), (vPolygon.TextContent, vBox.TextContent));
        }
    }
}
