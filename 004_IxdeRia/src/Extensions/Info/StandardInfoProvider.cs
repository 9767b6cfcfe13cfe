using IxdeRia.Core;
using IxdeRia.Decorations;

namespace IxdeRia.Extensions.Info
{
    /// <summary>
    /// Shows an InfoFigure on a registered DrawingView through a FigureDecoration. Both the
    /// decoration and the figure are readonly and are fixed for the life of the provider.
    /// </summary>
    public class StandardInfoProvider : InfoProvider
    {
        private readonly FigureDecoration decoration;
        private readonly InfoFigure figure;

        /// <summary>
        /// Refers to the view this provider is attached to through Register.
        /// </summary>
        private DrawingView drawingView;
        private bool visible;

        public float FontSize
        {
            set
            {
            }
        }

        public bool Visible
        {
            get;
        }

        public string Message
        {
            set
            {
            }
        }

        /// <summary>
        /// There are three constructors: one takes a font name and size, one takes no arguments,
        /// and one takes an InfoFigure supplied by the caller.
        /// </summary>
        public StandardInfoProvider(string font, float size)
        {
        }

        public StandardInfoProvider()
        {
        }

        public StandardInfoProvider(InfoFigure figure)
        {
        }

        public void Register(DrawingView drawingView)
        {
        }

        public void Unregister(DrawingView drawingView)
        {
        }

        /// <summary>
        /// Show and Hide switch the visibility reported by Visible.
        /// </summary>
        public void Show()
        {
        }

        public void Hide()
        {
        }
    }
}
