/*
 * Drives the running app's stencil library screens end to end through the shared AppFixture. The
 * constructor sets up every test the same way: it empties the library model, writes a two-figure
 * drawing to disk, opens it in the editor and taps the library button, so each test starts on a
 * library list with no libraries. Helpers walk subviews to find tables, row text fields and
 * toolbar buttons, and they add a library, open row 1 or turn a drawing figure into a stencil.
 * Tests check the rows on screen and what reaches the libraries folder or the mail attachment.
 * UIKit work runs through app.OnMain, and asynchronous results are polled with app.WaitFor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Persistence;
using Meltetix.Collections;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Library;
using MonoTouch.Foundation;
using MonoTouch.MessageUI;
using MonoTouch.UIKit;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>Stencil libraries and stencils, from the library button of the started program's editor.</summary>
    [Collection("App")]
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// The Drawings folder under the user's Documents; Shapes.tdd is written here and opened
        /// from here.
        /// </summary>
        private static readonly string drawings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents", "Drawings");
        /// <summary>
        /// The folder the library model saves library files to; tests list it to check that a
        /// rename or delete reached disk.
        /// </summary>
        private static readonly string libraries = VFSManager.Instance.Service.LibrariesPath;
        private readonly AppFixture app;
        /// <summary>
        /// The library list shown by the constructor's tap; helpers and tests read its table,
        /// presented controller and LibraryManager.
        /// </summary>
        private readonly LibraryViewController list;

        /// <summary>
        /// No library is kept; Shapes.tdd, a square at (10, 10) and a circle at (100, 10), is open in the editor, and its
        /// library button is tapped.
        /// </summary>
        public LibraryTests(AppFixture aApp)
        {
            app = aApp;
            LibraryModel vModel = new EditorLibraryManager().LibraryModel;
            // Libraries are deleted one at a time at index 0, each delete's task waited on, until
            // none are left, so row numbers and file lists here never include a library from an
            // earlier test.
            while (vModel.LibraryCount > 0)
                vModel.DeleteLibrary(0).Wait();
            var vDrawing = new StandardDrawing();
            vDrawing.AddFigure(new RectangleFigure(10, 10, 20, 20));
            vDrawing.AddFigure(new OvalFigure(100, 10, 20, 20));
            // CreateDirectory does nothing when the folder exists, and File.Create overwrites any
            // earlier Shapes.tdd.
            Directory.CreateDirectory(drawings);
            using (FileStream vStream = File.Create(Path.Combine(drawings, "Shapes.tdd")))
                new StreamingXmlPersistenceManager(new BiDirectionalOneToOneDictionary<string, Type>()).Write(vDrawing, vStream);
            // Browser.Open takes a VFSFile, so the written file is looked up through the local
            // directory; Single throws unless exactly one Shapes.tdd is found.
            VFSFile vFile = new LocalDirectory(new DirectoryInfo(drawings)).Children.Single(_ => _.Name == "Shapes.tdd");
            app.OnMain(() => app.Browser.Open(vFile));
            // Waiting until the editor's view has a window ensures the editor is on screen before
            // its library button is tapped.
            app.WaitFor(() => app.Editor != null && Editor.TouchDrawView.Window != null);
            list = ShowLibraries();
        }

        /// <summary>The editor goes without saving.</summary>
        public void Dispose()
        {
            // The null check skips the discard when no editor was opened, for example when the
            // constructor failed before the open finished.
            if (app.Editor != null)
                app.OnMain(() => app.Editor.HandleDiscardChanges(null, EventArgs.Empty));
        }

        private TDDrawingEditor Editor { get { return app.Editor.DrawingEditor; } }

        private DrawingView View { get { return Editor.TouchDrawView.DrawingView; } }

        private LibraryViewController ShowLibraries()
        {
            // The library button is found by its ButtonId and tapped 5 points inside its frame;
            // app.Shown then gives the library view now on screen.
            app.Tap(Editor.SideToolbar.Buttons.Single(_ => _.ButtonId == "library"), 5, 5);
            return app.Shown<LibraryView>().Controller;
        }

        private static UITableView Table(UIViewController aController)
        {
            // Single throws unless the controller's view holds exactly one table among its direct
            // subviews.
            return aController.View.Subviews.OfType<UITableView>().Single();
        }

        private static UITextField Field(UITableView aTable, int aRow)
        {
            // Only section 0 is read, and each row must hold exactly one text field in its content
            // view; in the library list, row 0 is the search field.
            return aTable.CellForRow(NSIndexPath.FromRowSection(aRow, 0)).ContentView.Subviews.OfType<UITextField>().Single();
        }

        /// <summary>The text of each row.</summary>
        private static string[] Rows(UITableView aTable)
        {
            // For the library list this yields "" for the empty search row, followed by the
            // library names in row order.
            return Enumerable.Range(0, aTable.NumberOfRowsInSection(0)).Select(_ => Field(aTable, _).Text).ToArray();
        }

        /// <summary>A tap on the button at aIndex on the toolbar of the controller's view: Add Library, or Add Figure and Share.</summary>
        private void TapToolbarButton(UIViewController aController, int aIndex)
        {
            // Buttons are counted in the order they appear among the toolbar's subviews, so index
            // 0 is the first button and index 1 the second.
            app.Tap(aController.View.Subviews.OfType<UIToolbar>().Single().Subviews.OfType<UIButton>().ElementAt(aIndex), 5, 5);
        }

        /// <summary>A library added with the list's Add Library button; gives the list's table.</summary>
        private UITableView AddLibrary()
        {
            UITableView vTable = Table(list);
            TapToolbarButton(list, 0);
            // The emptied list holds only the search row, so a count of two means the new
            // library's row has appeared.
            app.WaitFor(() => vTable.NumberOfRowsInSection(0) == 2);
            return vTable;
        }

        /// <summary>The stencils of the library in row 1, as a tap on its row shows them.</summary>
        private LibraryEntryViewController OpenLibrary(UITableView aLibraries)
        {
            // Taps 10 points in and 66 points down: taking rows as 44 points high, that is the
            // middle of row 1, the first library below the search row.
            app.Tap(aLibraries, 10, 44 + 22);
            LibraryEntryViewController vStencils = null;
            // The stencil screen may be presented or pushed, so each poll checks both; the
            // assignment inside the lambda carries the found controller out.
            app.WaitFor(() => (vStencils = (list.PresentedViewController ?? list.NavigationController?.TopViewController) as LibraryEntryViewController) != null);
            return vStencils;
        }

        /// <summary>The figure of that kind in the drawing becomes a stencil through the Add Figure button.</summary>
        private void AddStencil(LibraryEntryViewController aStencils, Type aKind)
        {
            app.OnMain(() =>
            {
                View.ClearSelection();
                // GetType() == aKind matches the exact type only, and the figure replaces any
                // selection, because Add Figure turns the whole current selection into a stencil.
                View.AddSelection(View.Drawing.AllFigures.Single(_ => _.GetType() == aKind));
            });
            TapToolbarButton(aStencils, 0);
        }

        private static string[] Stencils(LibraryFigure aLibrary)
        {
            // Gives the stencil names in the order the library keeps them.
            return aLibrary.StencilFigure.Select(_ => _.Name).ToArray();
        }

        [Fact]
        public void ALibraryIsAddedRenamedKeptWhenTheEditEndsAndDeleted()
        {
            UITableView vTable = AddLibrary();
            // Row 0 is the search field with no text, and the new library is named "Library".
            Assert.Equal(new[] { "", "Library" }, Rows(vTable));
            Assert.Equal("Search", Field(vTable, 0).Placeholder);

            UITextField vName = Field(vTable, 1);
            app.Tap(vName, 5, 5);
            // Clearing the field and then calling InsertText acts as typing; resigning first
            // responder ends the edit, and the reload makes the rows show the model.
            app.OnMain(() => { vName.Text = ""; vName.InsertText("Plans"); });
            app.OnMain(() => vName.ResignFirstResponder());
            app.OnMain(() => vTable.ReloadData());
            Assert.Equal(new[] { "", "Plans" }, Rows(vTable));
            // The rename also renames the file on disk, so Plans.t2l is the only file left.
            Assert.Equal(new[] { "Plans.t2l" }, Directory.GetFiles(libraries).Select(Path.GetFileName));

            // Calls the data source the way a swipe to delete does, on row 1, the library.
            app.OnMain(() => vTable.DataSource.CommitEditingStyle(vTable, UITableViewCellEditingStyle.Delete, NSIndexPath.FromRowSection(1, 0)));
            Assert.Equal(new[] { "" }, Rows(vTable));
            Assert.Empty(Directory.GetFiles(libraries));
        }

        [Fact]
        public void TheSelectionBecomesAStencilThatIsReorderedDroppedFilteredAndDeleted()
        {
            UITableView vLibraries = AddLibrary();
            LibraryEntryViewController vStencils = OpenLibrary(vLibraries);
            UITableView vTable = Table(vStencils);
            AddStencil(vStencils, typeof(RectangleFigure));
            AddStencil(vStencils, typeof(OvalFigure));
            app.WaitFor(() => vTable.NumberOfRowsInSection(0) == 2);
            Assert.Equal(new[] { "RectangleFigure", "OvalFigure" }, Rows(vTable));

            // Dragged below the circle, the square comes last, in the library's file too.
            app.OnMain(() => vTable.DataSource.MoveRow(vTable, NSIndexPath.FromRowSection(0, 0), NSIndexPath.FromRowSection(1, 0)));
            app.OnMain(() => vTable.ReloadData());
            Assert.Equal(new[] { "OvalFigure", "RectangleFigure" }, Rows(vTable));
            Func<string> vSaved = () => File.ReadAllText(Path.Combine(libraries, "Library.t2l"));
            // The library file is written asynchronously, so the test polls until OvalFigure comes
            // before RectangleFigure in its text.
            app.WaitFor(() => vSaved().IndexOf("OvalFigure") < vSaved().IndexOf("RectangleFigure"));

            // A tap on the circle's row, then on the drawing, drops a copy of the circle there.
            app.Tap(vTable, 10, 22);
            // A tap on a stencil row closes the library view.
            Assert.Null(app.Shown<LibraryView>());
            UIView vEditorView = Editor.TouchDrawView;
            // A single touch at (300, 200) in the editor view, begun and ended at once, acts as a
            // tap there.
            var vTouch = new NSSet(new UITouch(vEditorView, new PointF(300, 200)));
            app.OnMain(() => { vEditorView.TouchesBegan(vTouch, new UIEvent()); vEditorView.TouchesEnded(vTouch, new UIEvent()); });
            // The drop adds exactly one StencilFigure wrapping a copy of the circle, centred on
            // the touch point to 0 decimal places.
            StencilFigure vDropped = View.Drawing.AllFigures.OfType<StencilFigure>().Single();
            Assert.IsType<OvalFigure>(vDropped.Figures.Single());
            Assert.Equal(300, vDropped.Bounds.CenterX, 0);
            Assert.Equal(200, vDropped.Bounds.CenterY, 0);

            // "rect" typed in the search row leaves the square; deleting it there keeps the circle.
            ShowLibraries();
            UITextField vSearch = Field(vLibraries, 0);
            app.Tap(vSearch, 5, 5);
            app.OnMain(() => vSearch.InsertText("rect"));
            // The search filters the library's stencils, so reopening row 1 shows only the square.
            vTable = Table(OpenLibrary(vLibraries));
            Assert.Equal(new[] { "RectangleFigure" }, Rows(vTable));
            app.OnMain(() => vTable.DataSource.CommitEditingStyle(vTable, UITableViewCellEditingStyle.Delete, NSIndexPath.FromRowSection(0, 0)));
            app.WaitFor(() => vTable.NumberOfRowsInSection(0) == 0);
            // The delete in the filtered list removes the square from the library itself, leaving
            // only the circle.
            Assert.Equal(new[] { "OvalFigure" }, Stencils(list.LibraryManager.Library));
            app.OnMain(() => { vSearch.Text = ""; vSearch.InsertText(""); });
            // After the search is cleared, the manager still counts the one library.
            Assert.Equal(1, list.LibraryManager.Count);
        }

        [Fact]
        public void ALibrarySharedByMailLoadsBack()
        {
            LibraryEntryViewController vStencils = OpenLibrary(AddLibrary());
            AddStencil(vStencils, typeof(RectangleFigure));
            app.WaitFor(() => Table(vStencils).NumberOfRowsInSection(0) == 1);

            // Index 1 on the stencil toolbar is Share, which presents a mail composer.
            TapToolbarButton(vStencils, 1);
            var vMail = (MFMailComposeViewController)vStencils.PresentedViewController;
            // The composer is dismissed at once without animation; its subject and attachment are
            // still read afterwards.
            app.OnMain(() => vMail.DismissViewController(false, null));
            Assert.Equal("Library", vMail.Subject);
            var vAttachment = vMail.Attachments.Single();
            // Item2 and Item3 of the attachment are its MIME type and file name; Item1 holds its
            // data.
            Assert.Equal(new[] { "application/tdl", "Library.tdl" }, new[] { vAttachment.Item2, vAttachment.Item3 });

            // The attachment's data is loaded back through the model as a new library named
            // "Received"; Result blocks until the task finishes.
            LibraryFigure vReceived = list.LibraryManager.LibraryModel.AddLibrary("Received", "tdl", vAttachment.Item1.AsStream()).Result;
            Assert.Equal("Received", vReceived.Name);
            Assert.Equal(new[] { "RectangleFigure" }, Stencils(vReceived));
            // The stencil is a StencilFigure wrapping one RectangleFigure, so the figure survives
            // the round trip.
            Assert.IsType<RectangleFigure>(((StencilFigure)vReceived.StencilFigure[0]).Figures.Single());
        }
    }
}
