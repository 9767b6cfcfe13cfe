using System;
using System.Drawing;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.MonoTouch.Drawing;
using MonoTouch.UIKit;

namespace IxdeRia.MonoTouch
{
    /// <summary>
    /// Images of figures on the device's screen.
    /// </summary>
    public static class ImageUtilities
    {
        /// <summary>
        /// The figure drawn into an image: a drawing's page (else the figure's bounds), fitted into
        /// aMaximumSize points when that is above 0, with aMargin points around it, at aScale pixels
        /// a point.
        /// </summary>
        public static UIImage LoadImage(Figure aFigure, float aMaximumSize, float aMargin, float aScale)
        {
            StandardDrawing vDrawing = aFigure as StandardDrawing;
            EWRectangle vArea = vDrawing != null && vDrawing.PageSize != null ? new EWRectangle(0, 0, vDrawing.PageSize.Width, vDrawing.PageSize.Height) : aFigure.Bounds;
            float vFit = aMaximumSize > 0 ? Math.Min(1, aMaximumSize / Math.Max(1, Math.Max(vArea.width, vArea.height))) : 1;
            UIGraphics.BeginImageContext(new SizeF((vArea.width * vFit + 2 * aMargin) * aScale, (vArea.height * vFit + 2 * aMargin) * aScale));
            try
            {
                MTCanvas vCanvas = new MTCanvas { Context = UIGraphics.GetCurrentContext() };
                vCanvas.Scale(aScale, aScale);
                vCanvas.Translate(aMargin, aMargin);
                vCanvas.Scale(vFit, vFit);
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
