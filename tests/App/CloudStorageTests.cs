/*
 * Exercises the program's cloud storage against a local ServiceServer that serves a temporary
 * folder; each test gets a fresh one with a Drawings subfolder. The WebDAV tests fill in the
 * connection form, connect, and then browse, send a drawing to the server or open one from it. The
 * Dropbox and Google Drive tests point the services' base URIs at the same server. Helpers search
 * all shown views by placeholder, row text or toolbar title and take the last match. Tests reset
 * the shared state they change, such as the saved password and the form's state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using GalviZo;
using GalviZo.Cloud;
using GalviZo.Local;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Persistence;
using Meltetix.Collections;
using Meltetix.Cloud.Dropbox;
using Meltetix.Cloud.GoogleDrive;
using Meltetix.Common.Cloud;
using Meltetix.MonoTouch.VFS;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.TouchDraw.CloudStorage;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Stubs.Servers;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>WebDAV connections, Dropbox and Google Drive from the started program, on the stand-in server.</summary>
    [Collection("App")]
    public class CloudStorageTests : IDisposable
    {
        private readonly AppFixture app;
        private readonly TempFolder folder = new TempFolder();
        private readonly ServiceServer server;

        public CloudStorageTests(AppFixture aApp)
        {
            app = aApp;
            // Files written into this folder are what the cloud listings show.
            server = new ServiceServer(folder.Path);
            Directory.CreateDirectory(folder.Combine("Drawings"));
        }

        public void Dispose()
        {
            // The server is disposed before its folder is removed.
            server.Dispose();
            folder.Dispose();
        }

        /// <summary>Taps the button titled aTitle on the browser's toolbar.</summary>
        private void Press(string aTitle)
        {
            app.Tap(app.Views().OfType<UIToolbar>().SelectMany(_ => _.Items).First(_ => _.Title == aTitle));
        }

        private void Type(string aPlaceholder, string aText)
        {
            UITextField vField = app.Views().OfType<UITextField>().Last(_ => _.Placeholder == aPlaceholder);
            // The field is cleared and the text inserted on the main thread, so any earlier value
            // is replaced.
            app.OnMain(() => { vField.Text = ""; vField.InsertText(aText); });
        }

        private void TapRow(string aText)
        {
            UITableViewCell vCell = app.Views().OfType<UITableViewCell>().Last(_ => _.TextLabel.Text == aText);
            // Tapped in its table's coordinates, 10 points in at the cell's vertical middle.
            app.Tap((UITableView)vCell.Superview, 10, vCell.Frame.Y + vCell.Frame.Height / 2);
        }

        /// <summary>Writes a drawing of one 20 x 20 square at (10, 10) to the server's folder.</summary>
        private void WriteDrawing(params string[] aPath)
        {
            var vDrawing = new StandardDrawing();
            vDrawing.AddFigure(new RectangleFigure(10, 10, 20, 20));
            using (FileStream vStream = File.Create(folder.Combine(aPath)))
                new StreamingXmlPersistenceManager(new BiDirectionalOneToOneDictionary<string, Type>()).Write(vDrawing, vStream);
        }

        /// <summary>Taps the tile of aName in the grid twice, which opens it; the editor shows its square and goes.</summary>
        private void OpenAndClose(VFSBrowserView aGrid, string aName)
        {
            VFSFileView vTile = aGrid.Subviews.OfType<VFSFileView>().Single(_ => _.File.Name == aName);
            app.OnMain(() =>
            {
                for (int i = 0; i < 2; i++)
                    aGrid.TouchesEnded(new NSSet(new UITouch(aGrid, new PointF(vTile.Frame.X + 10, vTile.Frame.Y + 10))), new UIEvent());
            });
            app.WaitFor(() => app.Editor != null);
            // The square written by WriteDrawing must come back with the same bounds.
            Assert.Equal("EWRectangle(10, 10, 20, 20)", app.Editor.DrawingEditor.TouchDrawView.DrawingView.Drawing.AllFigures.Single().Bounds.ToString());
            app.OnMain(() => app.Editor.HandleDiscardChanges(null, EventArgs.Empty));
        }

        private static async Task<string> Read(VFSFile aFile)
        {
            // Reads the whole file as text through the VFS input stream and disposes the reader
            // afterwards.
            using (var vReader = new StreamReader(await aFile.GetInputStreamAsync()))
                return vReader.ReadToEnd();
        }

        [Fact]
        public async Task AConnectionIsRefusedWhileAFieldIsEmptyAndADrawingSentToItIsListedBack()
        {
            // The cloud root is read first, so its children can be checked after each Connect.
            VFSDirectory vStore = VFSAgent.Instance.CloudStorage.ReadRootDirectory();
            Press("Cloud");
            Type("Title", "Office");
            Type("URL", server.Url + "dav/");
            Type("User Name", "ann");
            TapRow("Connect");
            // With the password still empty, Connect shows a message asking for it and adds no
            // Office connection.
            Assert.Contains(app.Views(app.Browser.View).OfType<UILabel>(), _ => _.Text == "Please enter valid Password");
            Assert.DoesNotContain(vStore.Children, _ => _.Name == "Office");

            Type("Password", "secret");
            TapRow("Connect");
            // With all four fields filled, Connect adds Office, which lists the server folder's
            // one subfolder, Drawings.
            VFSDirectory vOffice = (VFSDirectory)vStore.Children.Single(_ => _.Name == "Office");
            Assert.Equal(new[] { "Drawings" }, vOffice.Children.Select(_ => _.Name));

            // The drawing selected in the browser goes to the folder chosen in the share menu's cloud folders.
            string vDrawings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents", "Drawings");
            // Sent.tdd is written straight into the program's local Drawings folder and then
            // selected in the browser.
            File.WriteAllText(Path.Combine(vDrawings, "Sent.tdd"), "<drawing/>");
            VFSFile vSent = new LocalDirectory(new DirectoryInfo(vDrawings)).Children.Single(_ => _.Name == "Sent.tdd");
            app.OnMain(() => app.Browser.MasterViewController.SelectDirectory(vSent.Parent, vSent));
            Press("Move");
            TapRow("Send to Cloud");
            TapRow("Office");
            UINavigationBar vBar = app.Views().OfType<UINavigationBar>().Last();
            Assert.False(app.Browser.FileViewController.NavigationItem.RightBarButtonItem.Enabled);    // not to the connection's own folder
            TapRow("Drawings");
            // On the send view, the left end of the bar makes a New Folder inside Drawings on the
            // server, and the right end sends the file.
            app.Tap(vBar, 5, 22);
            app.WaitFor(() => Directory.Exists(folder.Combine("Drawings", "New Folder")));
            app.Tap(vBar, vBar.Bounds.Width - 5, 22);
            app.WaitFor(() => File.Exists(folder.Combine("Drawings", "Sent.tdd")));
            // The popover is dismissed so that later tests find the browser as usual.
            app.OnMain(() => app.Browser.MasterViewController.DismissPopover());

            var vBack = (CloudDirectory)vOffice.Children.Single(_ => _.Name == "Drawings");
            // ReloadAsync must report true, and the folder read again from the server must hold
            // the sent text.
            Assert.True(await vBack.ReloadAsync());
            Assert.Equal("<drawing/>", await Read(vBack.Children.Single(_ => _.Name == "Sent.tdd")));
        }

        [Fact]
        public void AConnectionIsBrowsedAndADrawingOnItOpensInTheEditor()
        {
            WriteDrawing("Drawings", "Plan.tdd");
            Press("Cloud");
            Type("Title", "Studio");
            Type("URL", server.Url + "dav/");
            Type("User Name", "ann");
            Type("Password", "secret");
            TapRow("Connect");

            // The folders list and the grid show the connection, then its folder read from the server.
            TapRow("Studio");
            // Waits until the folder list has read Drawings from the server before tapping it.
            app.WaitFor(() => app.Shown<FoldersView>().Directories.Any(_ => _.Name == "Drawings"));
            TapRow("Drawings");
            OpenAndClose(app.Shown<VFSBrowserView>(), "Plan.tdd");
            Press("This iPad");
            CloudContext.Password = null;    // the form starts without one for the next test
        }

        [Fact]
        public void TheDropboxViewListsItsRootOpensADrawingAndCloses()
        {
            WriteDrawing("Plan.tdd");
            // Points the Dropbox client at the local server's dropbox path, so both login and
            // listing go there.
            DropboxApi.BaseUri = server.Url + "dropbox/1";
            app.OnMain(() => DropboxStorage.Instance.Login(null, null, null, null));    // as the folders list's "Log in" row does
            // The form is read from the browser's private csvc field by reflection and set to
            // Unknown, so that Cloud opens the Dropbox view.
            var vForm = (CloudStorageViewController)typeof(DrawingsViewController).GetField("csvc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.Browser);
            vForm.State = CloudStorageState.Unknown;
            Press("Cloud");

            VFSBrowserView vGrid = DropboxWebViewController.Instance.BrowserView;
            // The grid must list the server folder's root, the Drawings folder and Plan.tdd, in
            // that order.
            app.WaitFor(() => vGrid.Subviews.OfType<VFSFileView>().Select(_ => _.File.Name).SequenceEqual(new[] { "Drawings", "Plan.tdd" }));
            OpenAndClose(vGrid, "Plan.tdd");
            Press("Close");
            // After Close the grid is in no window, and the Dropbox view no longer handles a file
            // open.
            Assert.Null(vGrid.Window);
            Assert.False(DropboxWebViewController.Instance.HandleFileOpen());
            vForm.State = CloudStorageState.CloudConnected;    // the other tests' Cloud button shows the form
        }

        [Fact]
        public async Task DropboxAndGoogleDriveFoldersAreListedAndTheirFilesDownloaded()
        {
            File.WriteAllText(folder.Combine("Drawings", "Plan.tdd"), "a plan");
            DropboxApi.BaseUri = server.Url + "dropbox/1";
            DriveApi.BaseUri = server.Url + "drive/v2";

            // Signed in as the browser's sign-in row does, on a storage of its own so that the browser's stays signed out.
            var vStorage = new DropboxStorage();
            await vStorage.Login(null, null, null, null);
            // The Drawings folder holds only Plan.tdd, whose text "a plan" both services must
            // download.
            VFSDirectory vDropbox = (VFSDirectory)vStorage.Root.Children.Single(_ => _.Name == "Drawings");
            Assert.Equal("a plan", await Read(vDropbox.Children.Single()));

            // Google Drive is reached through the main window controller's cloud drives, keyed by
            // its display name.
            VFSDirectory vDrive = app.Delegate.App.MainWindowController.CloudDrives["Google Drive"];
            VFSDirectory vDriveDrawings = (VFSDirectory)vDrive.Children.Single(_ => _.Name == "Drawings");
            Assert.Equal("a plan", await Read(vDriveDrawings.Children.Single()));
        }
    }
}
