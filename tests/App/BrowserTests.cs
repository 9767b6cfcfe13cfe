/*
 * Runs the drawings browser of the one app shared through AppFixture by tapping its toolbar
 * buttons, answering its alerts and tapping table rows and grid tiles, then checks the grid and
 * the files on disk. All tests share one app and one documents directory, so each starts back at
 * the top folder, and most make a folder with a name of their own to work in. Actions run on the
 * main-thread queue through app.OnMain or app.Tap, and results that come later are awaited with
 * app.WaitFor, which fails after 10 seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Printing;
using Meltetix.Document;
using Meltetix.MonoTouch.VFS;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw;
using Meltetix.TouchDraw.Browser;
using MonoTouch.UIKit;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>The drawings browser of the started program, through its buttons, alerts, lists and grid.</summary>
    [Collection("App")]
    public class BrowserTests
    {
        private readonly AppFixture app;

        public BrowserTests(AppFixture aApp)
        {
            app = aApp;
            // Pressing the top folder's button first keeps a test from starting inside the folder
            // the previous test left open.
            Press("This iPad");
        }

        private static string Drawings(params string[] aPath)
        {
            return Path.Combine(TDConstants.DocumentsDirectoryPath, Path.Combine(aPath));
        }

        private VFSBrowserView Grid
        {
            // Shown takes the last non-hidden grid in depth-first order, the one on top.
            get { return app.Shown<VFSBrowserView>(); }
        }

        private string[] Tiles
        {
            get { return Grid.Subviews.OfType<VFSFileView>().Select(vTile => vTile.File.Name).ToArray(); }
        }

        /// <summary>Taps the button titled aTitle on the bottom toolbar of the browser.</summary>
        private void Press(string aTitle)
        {
            // The first item with the title on the topmost toolbar; AppFixture.Tap then taps the
            // middle of that item's equal share of the toolbar width.
            app.Tap(app.Shown<MTToolbar>().Items.First(vItem => vItem.Title == aTitle));
        }

        /// <summary>Types aText into the alert shown (when given) and taps its button aButton.</summary>
        private void Answer(int aButton, string aText = null)
        {
            UIAlertView vAlert = app.Shown<UIAlertView>();
            app.OnMain(() =>
            {
                // The alert's first subview is taken as its text field, and only prompts that ask
                // for a name are given text.
                if (aText != null)
                    ((UITextField)vAlert.Subviews[0]).Text = aText;
                // Dismissing inside OnMain runs the work the button starts until the queue is
                // idle, before Answer returns.
                vAlert.DismissWithClickedButtonIndex(aButton, false);
            });
        }

        private void TapRow(UITableView aTable, string aText)
        {
            UITableViewCell vCell = aTable.Subviews.OfType<UITableViewCell>().First(vRow => vRow.TextLabel.Text == aText);
            // x 10 lies inside the row, and y is the row's vertical middle in the table's
            // coordinates.
            app.Tap(aTable, 10, vCell.Frame.Y + vCell.Frame.Height / 2);
        }

        /// <summary>Makes the folder in the folder shown and opens it from the folder list.</summary>
        private void NewFolder(string aName)
        {
            Press("Folder");
            // Button index 1 with the typed name, as these tests answer each name prompt.
            Answer(1, aName);
            TapRow(app.Shown<FoldersView>().TableView, aName);
            // The folder list and the grid must both have moved into the new folder before the
            // test goes on.
            app.WaitFor(() => app.Browser.MasterViewController.CurrentDirectory.Name == aName && Grid.Directory.Name == aName);
        }

        /// <summary>Starts a drawing in the folder shown; its name when it is in the grid.</summary>
        private string NewDrawing()
        {
            string[] vBefore = Tiles;
            Press("New");
            app.WaitFor(() => Tiles.Length == vBefore.Length + 1);
            // Only the new name differs from the snapshot, and Single fails if more than one name
            // changed.
            return Tiles.Except(vBefore).Single();
        }

        /// <summary>Taps the tile of the entry once and waits until it is the selected one.</summary>
        private void Select(string aName)
        {
            VFSBrowserView vGrid = Grid;
            VFSFileView vTile = vGrid.Subviews.OfType<VFSFileView>().First(vView => vView.File.Name == aName);
            // Tile frames are in the grid's content coordinates, so the scroll offset is
            // subtracted: a tile at X 1030 with width 200 under an offset of 1024 is tapped at x
            // 106.
            app.Tap(vGrid, vTile.Frame.X + vTile.Frame.Width / 2 - vGrid.ContentOffset.X, vTile.Frame.Y + vTile.Frame.Height / 2 - vGrid.ContentOffset.Y);
            app.WaitFor(() => app.Browser.SelectedFile != null && app.Browser.SelectedFile.Name == aName);
        }

        /// <summary>Taps the tile twice within the grid's double-tap time.</summary>
        private void TapTwice(VFSFileView aTile)
        {
            var vTouch = new UITouch(Grid, new System.Drawing.PointF(aTile.Frame.X + 10, aTile.Frame.Y + 10));
            app.OnMain(() =>
            {
                // Both touches are delivered in one OnMain call, before the queue runs, so no time
                // passes between them.
                for (int i = 0; i < 2; i++)
                    Grid.TouchesEnded(new MonoTouch.Foundation.NSSet(vTouch), new UIEvent());
            });
        }

        [Fact]
        public void TheGridShowsTheDrawingsWithTheirPreviewsAndAFolderTappedTwiceOpens()
        {
            NewFolder("B1");
            string vFirst = NewDrawing();
            string vSecond = NewDrawing();
            // In a fresh folder the first new drawing is TD.tdd and the next one TD 2.tdd.
            Assert.Equal(new[] { "TD.tdd", "TD 2.tdd" }, new[] { vFirst, vSecond });
            // A preview is a PNG in the preview directory, named after the drawing's path with
            // each directory separator turned into an underscore.
            app.WaitFor(() => Grid.Subviews.OfType<VFSFileView>().Count(vTile => File.Exists(Path.Combine(TDConstants.PreviewDirectoryPath, vTile.File.Path.Replace(Path.DirectorySeparatorChar, '_') + ".png"))) == 2);

            Press("This iPad");
            Assert.Contains("B1", Tiles);
            // Back in the top folder, the new folder is a tile of its own, and a double tap on it
            // opens it in both the grid and the folder list.
            TapTwice(Grid.Subviews.OfType<VFSFileView>().First(vTile => vTile.File.Name == "B1"));
            app.WaitFor(() => Grid.Directory.Name == "B1" && app.Browser.MasterViewController.CurrentDirectory.Name == "B1");
            Assert.Equal(new[] { vFirst, vSecond }.OrderBy(vName => vName), Tiles.OrderBy(vName => vName));
        }

        [Fact]
        public void ATileTappedTwiceOpensItsDrawingOnceTheGridHasScrolled()
        {
            NewFolder("B1 Scrolled");
            // A page of other entries before it: the new drawing is scrolled to, on the second page.
            app.OnMain(() =>
            {
                // Files are added until the folder holds Rows times Columns entries, one full
                // page, so the drawing made next lands on the second page.
                for (int i = Tiles.Length; i < Grid.Rows * Grid.Columns; i++)
                    Grid.Directory.CreateFileAsync("Empty " + i.ToString("00") + ".tdd");
            });
            app.WaitFor(() => Tiles.Length == Grid.Rows * Grid.Columns);
            NewDrawing();
            // The grid scrolls by one page, its own width, to show the new drawing.
            Assert.Equal(Grid.Frame.Width, Grid.ContentOffset.X);

            VFSFileView vTile = Grid.Subviews.OfType<VFSFileView>().Last();
            int vSelections = 0;
            // Counts selection callbacks from here on, so only the double tap below is counted.
            Grid.FileSelectedListeners += (aFile, aIndex) => vSelections++;
            TapTwice(vTile);
            app.WaitFor(() => app.Editor != null);
            app.OnMain(() => app.Editor.HandleBack(null, EventArgs.Empty));
            app.WaitFor(() => app.Editor == null);
            Assert.Equal(vTile.File, app.Browser.MasterViewController.CurrentFile);
            Assert.Equal(0, vSelections);    // the double tap opens, and does not also select
        }

        [Fact]
        public void TheDocumentInstalledAtTheFirstStartOpensAndHasAPreview()
        {
            // Welcome.json is installed at the app's first start, so the test waits until its tile
            // is in the top folder.
            app.WaitFor(() => Grid != null && Tiles.Contains("Welcome.json"));
            TapTwice(Grid.Subviews.OfType<VFSFileView>().First(vTile => vTile.File.Name == "Welcome.json"));
            app.WaitFor(() => app.Editor != null);
            var vDrawing = (Drawing)app.Editor.DrawingEditor.TouchDrawView.DrawingView.Drawing;
            app.OnMain(() => app.Editor.HandleBack(null, EventArgs.Empty));
            app.WaitFor(() => app.Editor == null);
            Assert.Equal("Welcome", vDrawing.PageTitle);

            Press("This iPad");
            // The preview of the installed drawing is awaited after the top folder is shown again.
            app.WaitFor(() => File.Exists(Path.Combine(TDConstants.PreviewDirectoryPath, Drawings("Welcome.json").Replace(Path.DirectorySeparatorChar, '_') + ".png")));
        }

        [Fact]
        public void ANewDrawingAppearsAsADrawingFileOnA4()
        {
            NewFolder("B2");
            Assert.Equal("TD.tdd", NewDrawing());

            // The file is opened with a DocumentService of its own and awaited at once, so the
            // test reads what was written to disk.
            var vDocument = (DrawingDocument)new DocumentService().Open(new LocalFile(new FileInfo(Drawings("B2", "TD.tdd")), null)).GetAwaiter().GetResult();
            Assert.Equal(StandardPageSizes.A4.SizeInPixels.Height, ((StandardDrawing)vDocument.Figure).PageSize.Height);
        }

        [Fact]
        public void AFolderIsMadeAndAnEmptyNameRefused()
        {
            NewFolder("B3");
            Assert.True(Directory.Exists(Drawings("B3")));

            Press("Folder");
            // An empty name answered with the same button as a real name must make no folder
            // inside B3 and add no tile.
            Answer(1, "");
            Assert.Empty(Directory.GetDirectories(Drawings("B3")));
            Assert.Empty(Tiles);
        }

        [Fact]
        public void DuplicateCopiesTheDrawingAndDeleteKeepsTheSelectionInPlace()
        {
            NewFolder("B45");
            NewDrawing();
            // The middle one of three new drawings is the one duplicated.
            string vDrawing = NewDrawing();
            NewDrawing();

            // The drawing and its copy's name sort first: the copy goes where the selection was.
            Select(vDrawing);
            Press("Duplicate");
            Answer(1, "Copy");
            app.WaitFor(() => Tiles.Contains("Copy.tdd"));
            // The copy holds the same text as the drawing it was made from.
            Assert.Equal(File.ReadAllText(Drawings("B45", vDrawing)), File.ReadAllText(Drawings("B45", "Copy.tdd")));

            // The entry after the one deleted is selected; after the last, the one before it.
            foreach (int vIndex in new[] { 1, 2 })
            {
                // The index is into the folder's children; after the duplicate there are four, so
                // the first pass deletes a middle entry and the second, with three left, the last
                // one.
                VFSFile vDeleted = Grid.Directory.Children[vIndex];
                Select(vDeleted.Name);
                Press("Delete");
                // Index 0 is the button these tests press to confirm a deletion.
                Answer(0);
                app.WaitFor(() => !File.Exists(vDeleted.Path) && !Tiles.Contains(vDeleted.Name));
                Assert.Equal(1, app.Browser.SelectedIndex);
            }
            // Four entries minus the two deleted leave two files.
            Assert.Equal(2, Directory.GetFiles(Drawings("B45")).Length);

            // The last one deleted leaves the emptied folder's grid with the browser's toolbar.
            foreach (VFSFile vLeft in Grid.Directory.Children)
            {
                Select(vLeft.Name);
                Press("Delete");
                Answer(0);
            }
            app.WaitFor(() => Directory.GetFiles(Drawings("B45")).Length == 0);
            // In the emptied folder the next new drawing is named TD.tdd again, and the folder is
            // still listed at the top.
            Assert.Equal("TD.tdd", NewDrawing());
            Press("This iPad");
            Assert.Contains("B45", Tiles);
        }

        /// <summary>Copies or moves the selected drawing into folder B6/Target through the Move menu.</summary>
        private void MoveOrCopy(bool aMove)
        {
            Press("Move");
            // The Move menu's row leads to a folder list, where B6 and then Target are opened.
            TapRow(app.Shown<UITableView>(), "Move or Copy");
            foreach (string vFolder in new[] { "B6", "Target" })
                TapRow(app.Shown<UITableView>(), vFolder);
            UINavigationBar vBar = app.Shown<UINavigationBar>();
            // The bar is 44 high, so y 22 is its middle. x 10 lies in the left third and hits the
            // top item's left bar button item, which moves; width minus 10 lies in the right third
            // and hits the right item, which copies.
            app.Tap(vBar, aMove ? 10 : vBar.Bounds.Width - 10, 22);
        }

        [Fact]
        public void MoveAndCopyLandInTheTarget()
        {
            NewFolder("B6");
            Press("Folder");
            // Target is made inside B6 but not opened, so the grid stays on B6.
            Answer(1, "Target");
            string vDrawing = NewDrawing();

            Select(vDrawing);
            MoveOrCopy(false);
            app.WaitFor(() => File.Exists(Drawings("B6", "Target", vDrawing)));
            // A copy leaves the drawing in B6 as well.
            Assert.True(File.Exists(Drawings("B6", vDrawing)));

            MoveOrCopy(true);
            app.WaitFor(() => !File.Exists(Drawings("B6", vDrawing)));
            // The moved drawing arrives as TD 2.tdd because the earlier copy already holds the
            // drawing's own name in Target.
            Assert.True(File.Exists(Drawings("B6", "Target", "TD 2.tdd")));
            Assert.DoesNotContain(vDrawing, Tiles);
        }

        [Fact]
        public void AStarredDrawingShowsInTheStarredFolderAndSurvivesARestart()
        {
            NewFolder("B7");
            string vDrawing = NewDrawing();
            Select(vDrawing);
            Press("Star");
            Press("Starred");
            Press("New");
            // The starred folder lists only the starred drawing, even after New is pressed in it.
            Assert.Equal(new[] { vDrawing }, Tiles);

            // The program starts and shuts down in a process of its own, with this home's starred
            // list and drawing in a home of its own, and keeps the list; a new start here lists it.
            string vHome = Environment.GetEnvironmentVariable("HOME");
            string vList = Path.Combine(VFSManager.Instance.Service.ApplicationSupportPath, "StarredDrawings.txt");
            using (var vRestartHome = new TempFolder())
            {
                foreach (string vPath in new[] { vList, Drawings("B7", vDrawing) })
                {
                    // Each file keeps its path relative to HOME inside the temporary home, so the
                    // second process finds it where it looks under its own HOME.
                    string vCopy = vRestartHome.Combine(Path.GetRelativePath(vHome, vPath));
                    Directory.CreateDirectory(Path.GetDirectoryName(vCopy));
                    File.Copy(vPath, vCopy);
                }
                var vStart = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
                // dotnet exec runs the program's assembly with this test assembly's runtime
                // config.
                foreach (string vArgument in new[] { "exec", "--runtimeconfig", Path.ChangeExtension(typeof(BrowserTests).Assembly.Location, "runtimeconfig.json"), typeof(Application).Assembly.Location })
                    vStart.ArgumentList.Add(vArgument);
                vStart.Environment["HOME"] = vRestartHome.Path;
                using (Process vProcess = Process.Start(vStart))
                {
                    // Reading all of standard output before WaitForExit keeps the child from
                    // blocking on a full output pipe.
                    vProcess.StandardOutput.ReadToEnd();
                    vProcess.WaitForExit();
                    Assert.Equal(0, vProcess.ExitCode);
                }
                // The list the restarted program leaves holds one line, the drawing's path
                // relative to the documents directory.
                Assert.Equal(new[] { Path.Combine("B7", vDrawing) }, File.ReadAllLines(vRestartHome.Combine(Path.GetRelativePath(vHome, vList))));
            }
            // A new file system service in this process reads this home's list and gives the
            // drawing's full path as the only starred entry.
            Assert.Equal(new[] { Drawings("B7", vDrawing) }, new TD1MTVirtualFileSystemService().FavoriteDocumentsDirectory.Children.Select(vFile => vFile.Path));

            Select(vDrawing);
            Press("Star");
            Press("Starred");
            // Starring a second time takes the star off, so the starred folder is empty.
            Assert.Empty(Tiles);
        }

        /// <summary>Opens the drawing of the file at aPath from its tile and goes back to the browser.</summary>
        private void OpenAndBack(string aPath)
        {
            TapTwice(Grid.Subviews.OfType<VFSFileView>().First(vTile => vTile.File.Path == aPath));
            app.WaitFor(() => app.Editor != null);
            app.OnMain(() => app.Editor.HandleBack(null, EventArgs.Empty));
            app.WaitFor(() => app.Editor == null);
        }

        [Fact]
        public void ADrawingOpenedFromRecentComesFirstThere()
        {
            NewFolder("B7 Recent");
            string vFirst = Drawings("B7 Recent", NewDrawing());
            string vSecond = Drawings("B7 Recent", NewDrawing());
            // The first drawing, then the second, then the first again from Recent: the first must
            // then come first in the Recent grid, with the second after it.
            OpenAndBack(vFirst);
            OpenAndBack(vSecond);
            Press("Recent");
            OpenAndBack(vFirst);
            Assert.Equal(vFirst, Grid.Subviews.OfType<VFSFileView>().First().File.Path);
            Press("Recent");
            Assert.Equal(new[] { vFirst, vSecond }, Grid.Subviews.OfType<VFSFileView>().Take(2).Select(vTile => vTile.File.Path));
        }

        [Fact]
        public void AnSvgHandedOverIsImportedAsADrawingThatReopens()
        {
            NewFolder("B6 Import");
            string vInbox = Path.Combine(Meltetix.Common.FileUtil.LibraryStandardDirectories["Inbox"], "house.svg");
            Directory.CreateDirectory(Path.GetDirectoryName(vInbox));
            // A 100 by 100 SVG holding one rectangle, written to the Inbox folder as a file handed
            // over to the app.
            File.WriteAllText(vInbox, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"100\" height=\"100\"><rect x=\"1\" y=\"2\" width=\"30\" height=\"40\"/></svg>");

            // Setting LaunchUrl to an open URL that names the Inbox file makes the app import it
            // as house.tdd into the folder shown.
            app.OnMain(() => app.Delegate.LaunchUrl = "app://open;file=" + vInbox);
            app.WaitFor(() => Tiles.Contains("house.tdd"));
            var vDocument = (DrawingDocument)new DocumentService().Open(new LocalFile(new FileInfo(Drawings("B6 Import", "house.tdd")), null)).GetAwaiter().GetResult();
            // Reopening the imported file with a separate DocumentService must find the one
            // rectangle.
            Assert.Single(vDocument.DrawingRoot.AllFigures.OfType<RectangleFigure>());
        }

        [Fact]
        public void AUrlOpensItsDrawing()
        {
            NewFolder("B12");
            string vDrawing = NewDrawing();

            // The same open URL, pointed at a drawing in the documents folder, opens it in the
            // editor and selects its file in the browser.
            app.OnMain(() => app.Delegate.LaunchUrl = "app://open;file=" + Drawings("B12", vDrawing));
            app.WaitFor(() => app.Editor != null);
            Assert.Equal(vDrawing, app.Browser.SelectedFile.Name);

            app.OnMain(() => app.Editor.HandleBack(null, EventArgs.Empty));
            app.WaitFor(() => app.Editor == null);
        }
    }
}
