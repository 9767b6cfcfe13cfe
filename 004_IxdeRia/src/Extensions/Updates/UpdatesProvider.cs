using IxdeRia.Core;

namespace IxdeRia.Extensions.Updates
{
    /// <summary>
    /// Hears of a view's selection changes and of changes to its drawing.
    /// </summary>
    public interface UpdatesProvider
    {
        void SelectionChanged(DrawingView aDrawingView);

        void DrawingUpdated(Figure aFigure, FigureEvent aEventArgs);
    }
}
