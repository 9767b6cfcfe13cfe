using IxdeRia.Undo.Manager;

namespace IxdeRia.Core
{
    /// <summary>
    /// Factories shared by all drawing views: the figure factory the creation tools use and the
    /// undo managers of the views.
    /// </summary>
    public static class DrawingFactories
    {
        private static readonly UndoManagerFactory undoManagerFactory = new UndoManagerFactory();

        public static FigureFactory Figures { get; set; }

        public static UndoManagerFactory UndoManagerFactory
        {
            get { return undoManagerFactory; }
        }
    }
}
