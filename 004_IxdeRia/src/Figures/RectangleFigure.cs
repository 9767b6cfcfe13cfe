/*
 * Draws a rectangle with text, using the position and size it inherits. It draws and fills through
 * the canvas's rectangle calls, and as a path it gives a closed four-corner outline in drawing
 * coordinates.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /**
    * A rectangle figure with text in it. Subclass the method drawShape,
    * to draw a different shape.
    */
    public class RectangleFigure : AbstractRectangularTextualFigure, ConvertableToPath, AreaAware, SnappableShape
    {
        public RectangleFigure()
        {
        }
        public RectangleFigure(float x, float y, float width, float height)
        {
            // The position and size go through SetBounds, like any later resize.
            this.SetBounds(new EWRectangle(x, y, width, height));
        }

        /// <summary>
        /// Unlike PathFigure.ShapeAsPath, this path is not shifted to the origin; it lies where the
        /// rectangle is.
        /// </summary>
        public virtual EWPath ShapeAsPath
        {
            get
            {
                EWPath path = new EWPath();
                path.MoveTo(X, Y);
                path.LineTo(X + Width, Y);
                path.LineTo(X + Width, Y + Height);
                path.LineTo(X, Y + Height);
                path.Close();
                return path;
            }
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
            aCanvas.DrawRectangle(
                X, Y,
                Width, Height);
        }


        public override void FillShape(EWCanvas aCanvas)
        {
            aCanvas.FillRectangle(
                X, Y,
                Width, Height);
        }
    }
}
