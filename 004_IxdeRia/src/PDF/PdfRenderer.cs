using System.Drawing;
using System.IO;

using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.MonoTouch.Drawing;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace IxdeRia.PDF
{
    /// <summary>
    /// A canvas that renders the figure handed to it, with the figures in it, as a PDF document of
    /// one page: the page of a drawing, or the bounds of its figures when it has none (of the
    /// figure itself when it is no drawing).
    /// </summary>
    public class PdfRenderer : MTCanvas
    {
        /// <summary>
        /// How deep the figure being rendered lies; the document starts with the first figure and
        /// ends with it.
        /// </summary>
        private int depth;
        private NSMutableData document;

        /// <summary>
        /// The PDF document; null until a figure has been accepted.
        /// </summary>
        public NSData Document
        {
            get { return document; }
        }

        /// <summary>
        /// The stream the document is written to.
        /// </summary>
        public Stream DestinationStream { get; set; }

        public override void StartFigure(object aFigure)
        {
            if (depth++ > 0)
            {
                return;
            }
            Figure vFigure = (Figure)aFigure;
            StandardDrawing vDrawing = aFigure as StandardDrawing;
            EWRectangle vPage = vDrawing == null ? vFigure.Bounds
                : vDrawing.PageSize != null ? new EWRectangle(0, 0, vDrawing.PageSize.Width, vDrawing.PageSize.Height)
                : vDrawing.BoundingRectForList(vDrawing.AllFigures);
            document = new NSMutableData();
            UIGraphics.BeginPDFContext(document, new RectangleF(0, 0, vPage.width, vPage.height), null);
            UIGraphics.BeginPDFPage();
            Context = UIGraphics.GetCurrentContext();
            Translate(-vPage.x, -vPage.y);
        }

        public override void EndFigure()
        {
            if (--depth == 0)
            {
                UIGraphics.EndPDFContent();
            }
        }
    }
}
