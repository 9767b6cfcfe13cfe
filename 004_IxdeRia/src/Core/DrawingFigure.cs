using System.Collections.Generic;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Receives the state changes of a drawing.
    /// </summary>
    public delegate void DrawingFigureEventHandler(DrawingFigure aDrawing, DrawingFigureEvent aEvent);

    /// <summary>
    /// The root figure of a document: it holds the figures, the units measurements are shown in
    /// and the background. DrawingFigureMixin holds the setters that repaint.
    /// </summary>
    public interface DrawingFigure
    {
        event DrawingFigureEventHandler DrawingFigureEventHandlers;

        UnitOfMeasure Units { get; set; }

        EWPaint BackgroundColor { get; set; }

        /// <summary>
        /// The size of the page the drawing is laid out on, in drawing units.
        /// </summary>
        EWSize PageSize { get; set; }

        /// <summary>
        /// Whether strokes keep their width when the view zooms; the view hands it to the canvas.
        /// </summary>
        bool LimitStrokeScaling { get; set; }

        DrawingView DrawingView { get; set; }

        /// <summary>
        /// The figures of the drawing, back to front.
        /// </summary>
        IEnumerable<Figure> AllFigures { get; }

        void AddFigure(Figure aFigure);

        void Remove(Figure aFigure);

        void RemoveAll(List<Figure> aFigures);

        void Invalidate();

        /// <summary>
        /// The union of the bounds of the given figures.
        /// </summary>
        EWRectangle BoundingRectForList(IEnumerable<Figure> aFigures);

        /// <summary>
        /// Draws the figures that meet aRectangle onto aCanvas.
        /// </summary>
        void Draw(DrawingView aView, EWCanvas aCanvas, EWRectangle aRectangle);

        /// <summary>
        /// Finds what a touch at aPoint lands on: the handle of a selected figure, else the
        /// front-most figure there. aZoom widens the touch area as the view zooms out.
        /// </summary>
        void FindSelectableItems(EWImmutablePoint aPoint, float aZoom, out Figure aFigure, out Handle aHandle);
    }
}
