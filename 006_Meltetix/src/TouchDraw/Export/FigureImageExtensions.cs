using System;
using System.Drawing;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.MonoTouch.Drawing;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Export
{
    /// <summary>
    /// Renders a figure into a raster image as the export options say: the area is the page of a
    /// drawing (Window) or the bounds of its figures (Content); a size other than Actual fits the
    /// area into a square of that many pixels, scaling up only with ZoomUpToFit; the margin, in
    /// pixels, is added around it.
    /// </summary>
    public static class FigureImageExtensions
    {
        public static UIImage ToPNGImage(this Figure aFigure, ExportImageSize aSize, float aMargin)
        {
            return ToImage(aFigure, aSize, aMargin, null);
        }

        /// <summary>
        /// JPEG has no transparency: the image is white under the figure.
        /// </summary>
        public static UIImage ToJPEGImage(this Figure aFigure, ExportImageSize aSize, float aMargin)
        {
            return ToImage(aFigure, aSize, aMargin, StandardColors.White);
        }

        private static UIImage ToImage(Figure aFigure, ExportImageSize aSize, float aMargin, EWColor aBackground)
        {
            StandardDrawing vDrawing = aFigure as StandardDrawing;
            EWRectangle vArea = vDrawing == null ? aFigure.Bounds
                : ExportContext.Content == ExportContent.Window && vDrawing.PageSize != null ? new EWRectangle(0, 0, vDrawing.PageSize.Width, vDrawing.PageSize.Height)
                : vDrawing.BoundingRectForList(vDrawing.AllFigures);
            float vScale = 1;
            if (aSize != ExportImageSize.Actual)
            {
                vScale = (float)aSize / Math.Max(1, Math.Max(vArea.width, vArea.height));
                if (!ExportContext.ZoomUpToFit)
                    vScale = Math.Min(vScale, 1);
            }
            var vSize = new SizeF(vArea.width * vScale + 2 * aMargin, vArea.height * vScale + 2 * aMargin);
            UIGraphics.BeginImageContext(vSize);
            try
            {
                var vCanvas = new MTCanvas { Context = UIGraphics.GetCurrentContext() };
                if (aBackground != null)
                {
                    vCanvas.FillColor = aBackground;
                    vCanvas.FillRectangle(0, 0, vSize.Width, vSize.Height);
                }
                // Shifted by half a pixel, lines one pixel wide on whole coordinates fill whole pixels.
                if (ExportContext.ShiftPixels)
                    vCanvas.Translate(0.5f, 0.5f);
                vCanvas.Translate(aMargin, aMargin);
                vCanvas.Scale(vScale, vScale);
                vCanvas.Translate(-vArea.x, -vArea.y);
                aFigure.Draw(vCanvas, vArea);
                return UIGraphics.GetImageFromCurrentImageContext();
            }
            finally
            {
                UIGraphics.EndImageContext();
            }
        }
    }
}
