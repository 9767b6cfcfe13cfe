/*
 * Base for export actions. It turns a drawing into native XML, SVG, Visio, PDF, PNG or JPEG data
 * and hands it to a mail composer, an open-in menu or the photo album. Options such as image size,
 * margin, grid and image inclusion are read from ExportContext. For the native, SVG, Visio and PDF
 * formats, data is written into a MemoryStream by a task. A continuation then switches to the main
 * thread to present the mail or menu, so those methods return before anything appears. PNG and
 * JPEG are encoded and handed on at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Persistence;
using IxdeRia.IO.SVG;
using IxdeRia.IO.Visio;
using IxdeRia.PDF;
using Meltetix.MonoTouch;
using GalviZo;
using MonoTouch.Foundation;
using MonoTouch.MessageUI;
using MonoTouch.UIKit;


namespace Meltetix.TouchDraw.Export.Actions
{
    public abstract class AbstractExportAction : AsyncContextualAction
    {
        /// <summary>
        /// The composer last presented. HandleMailFinished dismisses it, and each email send
        /// replaces it.
        /// </summary>
        private MFMailComposeViewController mailComposer;
        /// <summary>
        /// The current open-in controller. Both SendToApp overloads dispose the previous one before
        /// making a new one.
        /// </summary>
        private UIDocumentInteractionController dic;

        protected AbstractExportAction()
        {
        }

        public abstract Task InvokeAsync(object aContext);

        /// <summary>
        /// Reads and writes drawings as XML, the native format, with the app's figure types.
        /// </summary>
        protected PersistenceManager<Figure> PersistenceManager()
        {
            return new StreamingXmlPersistenceManager(TDApp.Singleton.AppContext.TypeMappings);
        }


        /// <summary>
        /// InkscapeTranslator always runs over the drawing before it is stored. When
        /// AlwaysIncludeImages is set, ImageFigure.DeferredLoading, a static setting, is turned off
        /// and stays off after the export.
        /// </summary>
        protected void SendNativeViaEmail(Figure aDrawing)
        {
            var stream = new MemoryStream();
            var pm = PersistenceManager();

            new InkscapeTranslator().Initialize(aDrawing);

            // Images are written into the drawing rather than referenced from a cache.
            if (ExportContext.AlwaysIncludeImages)
                ImageFigure.DeferredLoading = false;

            var t = pm.StoreAsync(aDrawing, stream, null);

            // If storing yields false, nothing is shown. On true, the stream is wrapped in NSData
            // and the mail is presented on the main thread, where UIKit work has to happen.
            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendViaEmail(aDrawing.Name, Drawing.XML, NSData.FromStream(stream), Drawing.ExtensionString));
                }
            });
        }

        /// <summary>
        /// Stores the drawing the same way as SendNativeViaEmail, but opens the result in the
        /// open-in menu anchored on aButton. ExportAction's Native to App path uses the VFSFile
        /// overload instead.
        /// </summary>
        protected void SendNativeToApp(Figure aDrawing, UIBarButtonItem aButton)
        {
            var stream = new MemoryStream();
            var pm = PersistenceManager();

            new InkscapeTranslator().Initialize(aDrawing);

            if (ExportContext.AlwaysIncludeImages)
                ImageFigure.DeferredLoading = false;

            var t = pm.StoreAsync (aDrawing, stream, null);

            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendToApp(aDrawing.Name, NSData.FromStream(stream), Drawing.ExtensionString, aButton));
                }
            });
        }

        /// <summary>
        /// Renders the drawing into an SVGCanvas and stores the canvas's document with the XML
        /// persistence manager. InkscapeTranslator runs only when IncludeInkscapeAttributes is set,
        /// and Inkscape annotations follow IncludeGrid. IncludeGridAction sets both flags together.
        /// </summary>
        protected void SendSvgViaEmail(Figure aDrawing)
        {
            var stream = new MemoryStream();
            var pm = PersistenceManager();

            var svgRenderer = new SVGCanvas();

            if (ExportContext.IncludeInkscapeAttributes)
                new InkscapeTranslator().Initialize(aDrawing);

            svgRenderer.IncludeInkscapeAnnotations = ExportContext.IncludeGrid;
            aDrawing.Accept(svgRenderer);

            var t = pm.StoreAsync (svgRenderer.Document, stream, null);

            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendViaEmail(aDrawing.Name, Drawing.SVG, NSData.FromStream(stream), Drawing.SVGExtensionString));
                }
            });
        }

        /// <summary>
        /// Image exports run synchronously on the calling thread. The drawing is rendered at
        /// ExportContext's size and margin and encoded straight away.
        /// </summary>
        protected void SendPNGImageViaEmail(Figure aDrawing)
        {
            var data = aDrawing.ToPNGImage(ExportContext.ImageSize, ExportContext.Margin).AsPNG();

            SendViaEmail(aDrawing.Name, Drawing.PNG, data, Drawing.PNGExtensionString);
        }

        protected void SendJPEGImageViaEmail(Figure aDrawing)
        {
            var data = aDrawing.ToJPEGImage(ExportContext.ImageSize, ExportContext.Margin).AsJPEG();

            SendViaEmail(aDrawing.Name, Drawing.JPEG, data, Drawing.JPEGExtensionString);
        }

        protected void SendPNGImageToApp(Figure aDrawing, UIBarButtonItem aController)
        {
            var data = aDrawing.ToPNGImage(ExportContext.ImageSize, ExportContext.Margin).AsPNG();

            SendToApp(aDrawing.Name, data, Drawing.PNGExtensionString, aController);
        }

        protected void SendJPEGImageToApp(Figure aDrawing, UIBarButtonItem aController)
        {
            var data = aDrawing.ToJPEGImage(ExportContext.ImageSize, ExportContext.Margin).AsJPEG();

            SendToApp(aDrawing.Name, data, Drawing.JPEGExtensionString, aController);
        }

        /// <summary>
        /// Without a mail account able to send, an alert is shown and nothing else happens.
        /// Otherwise the subject is aName, and the attachment is named aName followed by aSuffix.
        /// The Finished handler is attached right after presenting.
        /// </summary>
        protected void SendViaEmail(string aName, string aMimeType, NSData aData, string aSuffix)
        {
            // This sample can only send an email if the device has at least one
            // email account than can send email.
            if (MFMailComposeViewController.CanSendMail)
            {
                this.mailComposer = new MFMailComposeViewController();
                this.mailComposer.SetSubject(aName);
                this.mailComposer.AddAttachmentData(aData, aMimeType, aName + aSuffix);
                ScreenSize.TopMostController().PresentViewController(this.mailComposer, true, null);
                this.mailComposer.Finished += this.HandleMailFinished;
            }
            else
            {
                new UIAlertView("Mail", "Cannot send: Account not configured.", null, "OK", null).Show();
            }
        }

        /// <summary>
        /// Saves the bytes atomically to a file named aName plus aSuffix in the user's temporary
        /// directory, replacing any earlier file of that name. It then presents the open-in menu
        /// for that file from aButton.
        /// </summary>
        protected void SendToApp(string aName, NSData aData, string aSuffix, UIBarButtonItem aButton)
        {
            if (this.dic != null)
                this.dic.Dispose();

            NSError error;
            var tmpDir = NSFileManager.DefaultManager.GetTemporaryDirectory(NSSearchPathDomain.User, true, out error);

            var url = tmpDir.Append(aName + aSuffix, false);
            aData.Save(url, true, out error);
            this.dic = UIDocumentInteractionController.FromUrl(url);
            this.dic.PresentOpenInMenu(aButton, true);
        }

        /// <summary>
        /// Copies the stored file byte for byte into the temporary directory under its own name and
        /// presents that copy. The input stream is obtained by blocking on the task's Result, and
        /// it is disposed after the copy.
        /// </summary>
        protected void SendToApp(VFSFile aSourceFile, UIBarButtonItem aController)
        {
            if (this.dic != null)
                this.dic.Dispose();

            NSError error;
            var tmpDir = NSFileManager.DefaultManager.GetTemporaryDirectory(NSSearchPathDomain.User, true, out error);

            var destination = new FileInfo(Path.Combine(tmpDir.Path, aSourceFile.Name));

            using (var stream = aSourceFile.GetInputStreamAsync().Result)
            {
                using (var fileStream = new FileStream(destination.FullName, FileMode.Create, FileAccess.Write))
                {
                    stream.CopyTo(fileStream);
                }
            }

            this.dic = UIDocumentInteractionController.FromUrl(NSUrl.FromFilename(destination.FullName));
            this.dic.PresentOpenInMenu(aController, true);
        }

        /// <summary>
        /// Dismisses the composer whatever the mail result was.
        /// </summary>
        protected void HandleMailFinished(object sender, MFComposeResultEventArgs e)
        {
            this.mailComposer.DismissViewController (true, null);
        }

        /// <summary>
        /// Presents the file at its own path, with no temporary copy.
        /// </summary>
        protected void SendNativeToApp(VFSFile aFile, UIBarButtonItem aController)
        {

            this.dic = UIDocumentInteractionController.FromUrl(NSUrl.FromFilename(aFile.Path));
            this.dic.PresentOpenInMenu(aController, true);
        }

        /// <summary>
        /// Visio export uses neither InkscapeTranslator nor the image flag. The drawing is rendered
        /// into a VisioCanvas, and its document is stored with the XML manager.
        /// </summary>
        protected void SendVisioViaEmail(Figure aDrawing)
        {
            var stream = new MemoryStream();
            var pm = PersistenceManager();

            var vioRenderer = new VisioCanvas();

            aDrawing.Accept(vioRenderer);

            var t = pm.StoreAsync (vioRenderer.Document, stream, null);

            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendViaEmail(aDrawing.Name, Drawing.VDX, NSData.FromStream(stream), Drawing.VDXExtensionString));
                }
            });
        }

        protected void SendSvgToApp(Figure aDrawing, UIBarButtonItem aController)
        {
            var stream = new MemoryStream();
            var pm = PersistenceManager();

            var svgRenderer = new SVGCanvas();

            if (ExportContext.IncludeInkscapeAttributes)
                new InkscapeTranslator().Initialize(aDrawing);

            svgRenderer.IncludeInkscapeAnnotations = ExportContext.IncludeGrid;
            aDrawing.Accept(svgRenderer);

            var t = pm.StoreAsync (svgRenderer.Document, stream, null);

            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendToApp(aDrawing.Name, NSData.FromStream(stream), Drawing.SVGExtensionString, aController));
                }
            });
        }

        protected void SendVisioToApp(Figure aDrawing, UIBarButtonItem aController)
        {
            var stream = new MemoryStream();
            var pm = PersistenceManager();

            var vioRenderer = new VisioCanvas();

            aDrawing.Accept(vioRenderer);

            var t = pm.StoreAsync (vioRenderer.Document, stream, null);

            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendToApp(aDrawing.Name, NSData.FromStream(stream), Drawing.VDXExtensionString, aController));
                }
            });
        }

        /// <summary>
        /// PDF skips the persistence manager. The renderer's document is copied into the stream on
        /// a pool thread, and the task yields true. If the copy throws, reading Result in the
        /// continuation throws too, and no mail is shown.
        /// </summary>
        protected void SendPdfViaEmail(Figure aDrawing)
        {
            var stream = new MemoryStream();
            var pdfRenderer = new PdfRenderer();

            aDrawing.Accept(pdfRenderer);
            // The destination stream is assigned after Accept, and the document is written into it.
            pdfRenderer.DestinationStream = stream;

            var t = Task.Run(() => { pdfRenderer.Document.AsStream().CopyTo(pdfRenderer.DestinationStream); return true; });

            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendViaEmail(aDrawing.Name, Drawing.PDF, NSData.FromStream(stream), Drawing.PDFExtensionString));
                }
            });
        }

        /// <summary>
        /// Builds the PDF the same way as SendPdfViaEmail, but hands the bytes to the open-in menu
        /// anchored on aController.
        /// </summary>
        protected void SendPdfToApp(Figure aDrawing, UIBarButtonItem aController)
        {
            var stream = new MemoryStream();
            var pdfRenderer = new PdfRenderer();

            aDrawing.Accept(pdfRenderer);
            pdfRenderer.DestinationStream = stream;

            var t = Task.Run(() => { pdfRenderer.Document.AsStream().CopyTo(pdfRenderer.DestinationStream); return true; });

            t.ContinueWith(aTask => {
                if (aTask.Result)
                {
                    UIApplication.SharedApplication.InvokeOnMainThread(() => SendToApp(aDrawing.Name, NSData.FromStream(stream), Drawing.PDFExtensionString, aController));
                }
            });
        }

        /// <summary>
        /// The callback for SaveToPhotosAlbum. A null error means the save worked, and the outcome
        /// is only written to the console.
        /// </summary>
        static void image_SavedToPhotoAlbum (UIImage sender, NSError args)
        {
            Console.WriteLine (args == null ? "Succeeded" : "Failed");
        }

        /// <summary>
        /// Only PNG and JPEG are accepted; any other format throws an IOException before anything
        /// is rendered. The save completes later, and its result reaches only the console.
        /// </summary>
        protected void SendToPhotos(Figure aDrawing)
        {
            UIImage image;

            switch (ExportContext.Format)
            {
                case ExportFormat.PNG:
                    image = aDrawing.ToPNGImage(ExportContext.ImageSize, ExportContext.Margin);
                    break;

                case ExportFormat.JPEG:
                    image = aDrawing.ToJPEGImage(ExportContext.ImageSize, ExportContext.Margin);
                    break;

                default:
                    throw new IOException("Invalid ExportFormat");
            }

            image.SaveToPhotosAlbum(image_SavedToPhotoAlbum);
        }
    }
}
