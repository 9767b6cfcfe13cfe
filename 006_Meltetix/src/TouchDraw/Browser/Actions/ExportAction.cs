/*
 * Exports the drawing chosen in the drawings browser. InvokeAsync(object) reads the selected file
 * as a native drawing and passes it on. The three-argument InvokeAsync then picks a send method of
 * the base class by the format and target stored in ExportContext, so both must be set before
 * invoking. The bar button given at construction anchors the open-in menus of the App target.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using Meltetix.MonoTouch;
using Meltetix.TouchDraw.Export;
using Meltetix.TouchDraw.Export.Actions;
using GalviZo;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser.Actions
{
    public class ExportAction : AbstractExportAction
    {
        /// <summary>
        /// The anchor for every open-in menu this action presents.
        /// </summary>
        private UIBarButtonItem button;

        public ExportAction(UIBarButtonItem aButton)
        {
            button = aButton;
        }

        /// <summary>
        /// Does nothing when no node is selected. A selected directory gets an info HUD and no
        /// export.
        /// </summary>
        public override async Task InvokeAsync(object aContext)
        {
            var vController = (DrawingsViewController)aContext;
            var vFile = vController.TreeSelectedNode;

            if (vController.TreeSelectedNode != null)
            {
                if (vController.TreeSelectedNode is VFSDirectory)
                {
                    // cannot save a directory!
                    HUD.InfoHUDForView(vController.View, "Cannot save to a directory", 1.0);
                    return;
                }

                Figure vDrawing;
                // The file's stream is disposed as soon as the drawing has been read. A null
                // drawing ends the export with a failure HUD and a console line naming the file's
                // path.
                using (var vStream = await vFile.GetInputStreamAsync())
                    vDrawing = await this.PersistenceManager().RetrieveAsync(vStream, null);
                if (vDrawing == null)
                {
                    HUD.FailureHUDForView(vController.View, "Error opening drawing", 0.5);
                    Console.WriteLine("Fail to open file " + vFile.Path);
                    return;
                }
                // Named after its file, as the drawings opened from a file are.
                vDrawing.Name = vFile.NameWithoutExtension;
                // The bool this returns is not checked.
                await InvokeAsync(vController, vFile, vDrawing);

            }
        }

        /// <summary>
        /// Native to App passes the file itself, so the stored file is sent as it is. Every other
        /// case passes aDrawing. A combination with no case, such as Native to Photos, does
        /// nothing, except under SVG and PDF, whose default throws an IOException. It always
        /// returns true. Most send methods start background storage and return before it finishes,
        /// so true does not mean the export was delivered.
        /// </summary>
        public async Task<bool> InvokeAsync(DrawingsViewController aContext, VFSFile aFile, Figure aDrawing)
        {
            switch (ExportContext.Format)
            {
                case ExportFormat.Native:
                    switch (ExportContext.Target)
                    {
                        case ExportTarget.App:
                            SendNativeToApp(aFile, button);
                            break;

                        case ExportTarget.Email:
                            SendNativeViaEmail(aDrawing);
                            break;
                    }
                    break;

                case ExportFormat.SVG:
                    switch (ExportContext.Target)
                    {

                        case ExportTarget.App:
                            SendSvgToApp(aDrawing, button);
                            break;

                        case ExportTarget.Email:
                            SendSvgViaEmail(aDrawing);
                            break;

                        default:
                            throw new IOException("Invalid ExportTarget in context");
                    }

                    break;

                case ExportFormat.PDF:
                    switch (ExportContext.Target)
                    {

                        case ExportTarget.App:
                            SendPdfToApp(aDrawing, button);
                            break;

                        case ExportTarget.Email:
                            SendPdfViaEmail(aDrawing);
                            break;

                        default:
                            throw new IOException("Invalid ExportTarget in context");
                    }

                    break;


                case ExportFormat.Visio:
                    switch (ExportContext.Target)
                    {
                        case ExportTarget.App:
                            SendVisioToApp(aDrawing, button);
                            break;

                        case ExportTarget.Email:
                            SendVisioViaEmail(aDrawing);
                            break;
                    }
                    break;


                case ExportFormat.JPEG:
                    switch (ExportContext.Target)
                    {
                        case ExportTarget.App:
                            SendJPEGImageToApp(aDrawing, button);
                            break;

                        case ExportTarget.Email:
                            SendJPEGImageViaEmail(aDrawing);
                            break;

                        // JPEG and PNG are the only formats with a Photos target. SendToPhotos
                        // reads the format from ExportContext again to choose the encoder.
                        case ExportTarget.Photos:
                            SendToPhotos(aDrawing);
                            break;

                    }

                    break;

                case ExportFormat.PNG:
                    switch (ExportContext.Target)
                    {
                        case ExportTarget.App:
                            SendPNGImageToApp(aDrawing, button);
                            break;

                        case ExportTarget.Email:
                            SendPNGImageViaEmail(aDrawing);
                            break;

                        case ExportTarget.Photos:
                            SendToPhotos(aDrawing);
                            break;
                    }

                    break;
            }

            return true;
        }



    }
}
