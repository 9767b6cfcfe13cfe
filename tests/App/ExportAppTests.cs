/*
 * Exercises export, printing, feedback mail and global settings from the running program's
 * browser. SelectDrawing writes Plan.tdd, a 200 x 100 page with one rectangle, and selects it.
 * Mail taps rows on the export menu, then Email, and returns the single attachment's bytes, type
 * and name. Switch shows the export menu on a button that sits on no toolbar and flips an option
 * switch. Options chosen through one call stay in effect for later ones: the Inkscape switch and
 * margin carry from one mail to the next. ExportContext holds the format, target and image options
 * that ExportAction reads, and the second test sets it directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.IO.SVG;
using IxdeRia.IO.Visio;
using IxdeRia.Persistence;
using Meltetix.Collections;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Menus;
using Meltetix.Menus;
using Meltetix.TouchDraw;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.TouchDraw.Browser.Popovers;
using Meltetix.TouchDraw.Export;
using Meltetix.TouchDraw.IO.Visio;
using MonoTouch.Foundation;
using MonoTouch.MessageUI;
using MonoTouch.UIKit;
using Xunit;

namespace Program.Tests.App
{
    /// <summary>Export with its options, print, feedback mail, from the started program's browser.</summary>
    [Collection("App")]
    public class ExportAppTests
    {
        private static readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        private static readonly string drawings = Path.Combine(home, "Documents", "Drawings");
        private readonly AppFixture app;
        /// <summary>
        /// This button sits on no toolbar and only anchors ExportMenu.Show and ExportAction.
        /// </summary>
        private readonly UIBarButtonItem exportButton = new UIBarButtonItem("Export", UIBarButtonItemStyle.Plain, null);

        public ExportAppTests(AppFixture aApp)
        {
            app = aApp;
        }

        /// <summary>A 200 x 100 page with a rectangle at (10, 20), 30 x 40, on a layer without a name, kept as Plan.tdd among the user's drawings and selected in the browser.</summary>
        private VFSFile SelectDrawing()
        {
            // The page size is checked later against the PDF MediaBox and the image sizes.
            var vDrawing = new StandardDrawing { PageSize = new EWSize(200, 100) };
            vDrawing.AddFigure(new RectangleFigure(10, 20, 30, 40));
            // The layer's name is cleared, so the exports must supply one; the tests expect "Layer
            // 1".
            vDrawing.Layers[0].Name = "";
            Directory.CreateDirectory(drawings);
            using (FileStream vStream = File.Create(Path.Combine(drawings, "Plan.tdd")))
                new StreamingXmlPersistenceManager(new BiDirectionalOneToOneDictionary<string, Type>()).Write(vDrawing, vStream);
            VFSFile vFile = new LocalDirectory(new DirectoryInfo(drawings)).Children.Single(_ => _.Name == "Plan.tdd");
            Select(vFile);
            return vFile;
        }

        /// <summary>The browser shows the file's folder with the file selected.</summary>
        private void Select(VFSFile aFile)
        {
            // Runs on the main thread; the browser shows the file's parent folder with the file
            // selected.
            app.OnMain(() => app.Browser.MasterViewController.SelectDirectory(aFile.Parent, aFile));
        }

        private UITableView Menu()
        {
            // The menu just opened is taken to be the last visible table view.
            return app.Views().OfType<UITableView>().Last(_ => !_.Hidden);
        }

        private void TapRow(UITableView aTable, string aText)
        {
            UITableViewCell vCell = aTable.Subviews.OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == aText);
            // Taps 10 points in and 22 below the matching cell's top edge, in the table's
            // coordinates.
            app.Tap(aTable, 10, vCell.Frame.Y + 22);
        }

        /// <summary>The button titled aTitle on the browser's bottom toolbar.</summary>
        private UIBarButtonItem Button(string aTitle)
        {
            // Single throws if no button, or more than one, has this title.
            return app.Browser.DetailViewController.DetailView.BottomToolbar.Items.Single(_ => _.Title == aTitle);
        }

        /// <summary>Chooses the options on the browser's export menu, then Email; gives the attachment's data, type and name.</summary>
        private Tuple<byte[], string, string> Mail(params string[] aRows)
        {
            app.Tap(Button("Export"));
            foreach (string vRow in aRows)
                TapRow(Menu(), vRow);
            TapRow(Menu(), "Email");
            MFMailComposeViewController vMail = null;
            // The assignment inside the condition keeps the controller once it is top-most.
            app.WaitFor(() => (vMail = ScreenSize.TopMostController() as MFMailComposeViewController) != null);
            // The controller is dismissed first; its Subject and Attachments are still read
            // afterwards.
            app.OnMain(() => vMail.DismissViewController(false, null));
            Assert.Equal("Plan", vMail.Subject);
            // Exactly one attachment is expected. Item1 is the data, Item2 the MIME type and Item3
            // the file name.
            var vAttachment = vMail.Attachments.Single();
            return Tuple.Create(Bytes(vAttachment.Item1), vAttachment.Item2, vAttachment.Item3);
        }

        private static byte[] Bytes(NSData aData)
        {
            // Copies the NSData through a stream into a byte array.
            using (Stream vStream = aData.AsStream())
            using (var vCopy = new MemoryStream())
            {
                vStream.CopyTo(vCopy);
                return vCopy.ToArray();
            }
        }

        private void Switch(string aRow)
        {
            // The callback does nothing. The switch state chosen here is used by later calls to
            // Mail.
            app.OnMain(() => ExportMenu.Show(exportButton, () => Task.CompletedTask));
            UITableViewCell vCell = Menu().Subviews.OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == aRow);
            app.Tap(vCell.ContentView.Subviews.OfType<UISwitch>().Single(), 1, 1);
        }

        [Fact]
        public void EachFormatIsMailedWithTheOptionsChosen()
        {
            SelectDrawing();

            var vNative = Mail("Native");
            Assert.Equal(new[] { "application/xml", "Plan.tdd" }, new[] { vNative.Item2, vNative.Item3 });
            var vMappings = new BiDirectionalOneToOneDictionary<string, Type>();
            foreach (Type vType in new[] { typeof(StandardDrawing), typeof(Layer), typeof(RectangleFigure) })
                vMappings.Add(vType.Name, vType);
            // Reading needs the names of the three types that the file holds.
            var vLoaded = (StandardDrawing)new StreamingXmlPersistenceManager(vMappings).Read(new MemoryStream(vNative.Item1));
            EWRectangle vBounds = vLoaded.AllFigures.OfType<RectangleFigure>().Single().Bounds;
            Assert.Equal(new[] { 10f, 20f, 30f, 40f }, new[] { vBounds.x, vBounds.y, vBounds.width, vBounds.height });
            // The Inkscape translator names the layer.
            Assert.Equal("Layer 1", vLoaded.Layers[0].Name);

            Switch("Grid and Inkscape Attributes");
            var vSvg = Mail("SVG");
            Assert.Equal(new[] { "image/svg+xml", "Plan.svg" }, new[] { vSvg.Item2, vSvg.Item3 });
            XElement vLayer = XDocument.Load(new MemoryStream(vSvg.Item1)).Root.Element(SVGCanvas.Namespace + "g");
            // The layer group carries Inkscape's groupmode and label attributes, because of the
            // switch turned on above.
            Assert.Equal(new[] { "layer", "Layer 1" }, new[] { (string)vLayer.Attribute(SVGCanvas.InkscapeNamespace + "groupmode"), (string)vLayer.Attribute(SVGCanvas.InkscapeNamespace + "label") });
            Assert.Equal("rect", vLayer.Elements().Single().Name.LocalName);

            var vVisio = Mail("Visio");
            Assert.Equal(new[] { "application/vnd.visio", "Plan.vdx" }, new[] { vVisio.Item2, vVisio.Item3 });
            // The single rectangle becomes exactly one Visio Shape.
            Assert.Single(XDocument.Load(new MemoryStream(vVisio.Item1)).Descendants(VisioCanvas.NAMESPACE + "Shape"));

            var vPdf = Mail("PDF");
            // Latin1 maps each byte to one character, so the binary PDF can be searched as text.
            string vPdfText = Encoding.Latin1.GetString(vPdf.Item1);
            Assert.StartsWith("%PDF-", vPdfText);
            Assert.Contains("/MediaBox [0 0 200 100]", vPdfText);
            Assert.Contains("AddRect({X=10,Y=20,Width=30,Height=40})", vPdfText);

            // The page at its own size with a margin of 10 on each side.
            var vPng = Mail("PNG", "Actual Size", "Margin 10", "Page");
            Assert.Equal("image/png", vPng.Item2);
            UIImage vImage = UIImage.LoadFromData(NSData.FromArray(vPng.Item1));
            // 200 + 2 * 10 by 100 + 2 * 10.
            Assert.Equal(new System.Drawing.SizeF(220, 120), vImage.Size);
            Assert.Contains("TranslateCTM(10, 10)", Encoding.Latin1.GetString(vPng.Item1));

            // The figures' bounds (30 x 40) are not scaled up into the small square unless zoom up to fit is on.
            Assert.Equal(new System.Drawing.SizeF(50, 60), UIImage.LoadFromData(NSData.FromArray(Mail("JPEG", "Small Size", "Figures").Item1)).Size);
            Switch("Zoom Up to Fit");
            var vJpeg = Mail("JPEG");
            Assert.Equal(new[] { 0xFF, 0xD8 }, vJpeg.Item1.Take(2).Select(_ => (int)_));
            // 0xFF 0xD8 is the JPEG start marker. The zoomed figures fill 384 x 512, plus 10 of
            // margin on each side.
            Assert.Equal(new System.Drawing.SizeF(384 + 20, 512 + 20), UIImage.LoadFromData(NSData.FromArray(vJpeg.Item1)).Size);

            // The BMP encoder writes a 24-bit image bottom up, rows padded to four bytes.
            var vBmp = new MemoryStream();
            BMPEncoder.Encode(vImage, vBmp);
            byte[] vBytes = vBmp.ToArray();
            Assert.Equal("BM", Encoding.ASCII.GetString(vBytes, 0, 2));
            // The file size is stored at offset 2, the pixel data offset (54) at 10, the width at
            // 18 and the height at 22.
            Assert.Equal(new[] { vBytes.Length, 54, 220, 120 }, new[] { BitConverter.ToInt32(vBytes, 2), BitConverter.ToInt32(vBytes, 10), BitConverter.ToInt32(vBytes, 18), BitConverter.ToInt32(vBytes, 22) });
            // Each row is 220 * 3 = 660 bytes, already a multiple of four, so no padding is added:
            // 54 + 660 * 120.
            Assert.Equal(54 + 220 * 3 * 120, vBytes.Length);
        }

        [Fact]
        public async Task TargetsTakeTheFormatsTheCodeSends()
        {
            VFSFile vFile = SelectDrawing();
            // Images saved to Photos appear as files here, so counting them shows what reached
            // Photos.
            string vPhotos = Path.Combine(home, "Media", "DCIM");
            Func<int> vPhotoCount = () => Directory.Exists(vPhotos) ? Directory.GetFiles(vPhotos).Length : 0;
            int vBefore = vPhotoCount();
            var vAction = new ExportAction(exportButton);
            StandardDrawing vDrawing = new StandardDrawing { PageSize = new EWSize(200, 100), Name = "Plan" };
            ExportContext.Target = ExportTarget.Photos;

            foreach (ExportFormat vFormat in new[] { ExportFormat.SVG, ExportFormat.PDF })
            {
                ExportContext.Format = vFormat;
                // SVG and PDF to Photos throw IOException.
                await Assert.ThrowsAsync<IOException>(() => vAction.InvokeAsync(app.Browser, vFile, vDrawing));
            }
            foreach (ExportFormat vFormat in new[] { ExportFormat.Native, ExportFormat.Visio })
            {
                ExportContext.Format = vFormat;
                // Native and Visio return true, yet, as the next two asserts show, they add no
                // photo and open no mail.
                Assert.True(await vAction.InvokeAsync(app.Browser, vFile, vDrawing));
            }
            Assert.Equal(vBefore, vPhotoCount());
            Assert.Null(ScreenSize.TopMostController() as MFMailComposeViewController);

            ExportContext.Format = ExportFormat.PNG;
            ExportContext.ImageSize = ExportImageSize.Actual;
            ExportContext.Margin = 0;
            ExportContext.Content = ExportContent.Window;
            // A PNG of the window at actual size with no margin adds exactly one photo.
            await vAction.InvokeAsync(app.Browser, vFile, vDrawing);
            Assert.Equal(vBefore + 1, vPhotoCount());

            // Open in another app: the file is handed over from the temporary folder.
            ExportContext.Target = ExportTarget.App;
            await vAction.InvokeAsync(app.Browser, vFile, vDrawing);
            // With the App target, the image is written to home/tmp under the drawing's name and
            // handed over from there at the page size, 200 x 100.
            Assert.Equal(Path.Combine(home, "tmp", "Plan.png"), UIDocumentInteractionController.Presented.Url.Path);
            Assert.Equal(new System.Drawing.SizeF(200, 100), UIImage.FromFile(UIDocumentInteractionController.Presented.Url.Path).Size);
        }

        [Fact]
        public void PrintingTheSelectedDrawingSendsItsPdfToThePrinter()
        {
            VFSFile vFile = SelectDrawing();
            // Printed output lands under this path, named after the drawing. It is deleted first
            // so that the wait below sees a fresh file.
            string vPrinted = Path.Combine(home, "Printer", "Plan");
            if (File.Exists(vPrinted))
                File.Delete(vPrinted);

            // The alert count before printing is compared afterwards to check that the printing
            // notice was removed.
            int vAlerts = app.Views().OfType<UIAlertView>().Count();

            app.Tap(Button("Move"));
            // The menu's NextResponder is its view controller, which is kept to check the
            // navigation after printing.
            var vController = (UIViewController)Menu().NextResponder;
            TapRow(Menu(), "Print");
            app.WaitFor(() => File.Exists(vPrinted));
            Assert.Contains("/MediaBox [0 0 200 100]", File.ReadAllText(vPrinted, Encoding.Latin1));
            // The printer options closed the print page, and the printing notice is gone.
            app.WaitFor(() => vController.NavigationController.TopViewController == vController);
            Assert.Equal(vAlerts, app.Views().OfType<UIAlertView>().Count());
            app.OnMain(() => app.Browser.MasterViewController.DismissPopover());

            // A folder is not printed: its menu has no Print row.
            Directory.CreateDirectory(Path.Combine(drawings, "Folder"));
            Select(new LocalDirectory(new DirectoryInfo(drawings)).Children.Single(_ => _.Name == "Folder"));
            app.Tap(Button("Move"));
            Assert.DoesNotContain(Menu().Subviews.OfType<UITableViewCell>(), _ => _.TextLabel.Text == "Print");
            app.OnMain(() => app.Browser.MasterViewController.DismissPopover());
        }

        [Fact]
        public void FeedbackComposesAMailAndGlobalSettingsKeepThePreferences()
        {
            SelectDrawing();
            UIViewController vMaster = app.Browser.MasterViewController;
            app.OnMain(() => app.Browser.ShowFeedbackViewController());
            var vFeedback = (FeedbackViewController)((UINavigationController)vMaster.PresentedViewController).TopViewController;
            // The tap at (10, 22) hits the first row of the feedback table, which opens the mail.
            app.Tap(vFeedback.TableView, 10, 22);
            Assert.Equal("TD Feedback", ((MFMailComposeViewController)vFeedback.PresentedViewController).Subject);
            app.OnMain(() => {
                vFeedback.DismissViewController(false, null);
                vMaster.DismissViewController(false, null);
            });

            app.OnMain(() => app.Browser.GlobalSettingsButtonPush());
            Assert.IsType<GlobalSettingsViewController>(((UINavigationController)vMaster.PresentedViewController).TopViewController);
            UITableViewCell vLargeIcons = Menu().Subviews.OfType<UITableViewCell>().Single(_ => _.TextLabel.Text == "Large Icons");
            // Flipping the Large Icons switch twice checks both directions and leaves the
            // preference as it was.
            app.Tap(vLargeIcons.ContentView.Subviews.OfType<UISwitch>().Single(), 1, 1);
            Assert.True(Preferences.Browser.UseLargeIcons);
            app.Tap(vLargeIcons.ContentView.Subviews.OfType<UISwitch>().Single(), 1, 1);
            Assert.False(Preferences.Browser.UseLargeIcons);
            TapRow(Menu(), "Done");
            // Done dismisses the settings, so the master shows no presented controller.
            Assert.Null(vMaster.PresentedViewController);

            // The gear shows the settings again each time.
            app.OnMain(() => app.Browser.GlobalSettingsButtonPush());
            Assert.IsType<GlobalSettingsViewController>(((UINavigationController)vMaster.PresentedViewController).TopViewController);
            TapRow(Menu(), "Done");
        }
    }
}
