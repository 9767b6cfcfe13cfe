/*
 * Shows a message on a view as an InfoFigure wrapped in a FigureDecoration. Its state is the view
 * it is registered with and whether the message is visible. Show and Hide flip that flag and add
 * or remove the decoration only when a view is attached. Register and Unregister move the
 * decoration between views according to the flag, so a message shown before any registration
 * appears once a view is registered.
 */
using IxdeRia.Core;
using IxdeRia.Decorations;

namespace IxdeRia.Extensions.Info
{
    public class StandardInfoProvider : InfoProvider
    {
        private readonly FigureDecoration decoration;
        private readonly InfoFigure figure;

        private DrawingView drawingView;
        /// <summary>
        /// True between Show and Hide, whether or not a view is attached.
        /// </summary>
        private bool visible;

        public float FontSize
        {
            set
            {
                figure.FontSize = value;
            }
        }

        public bool Visible
        {
            get { return visible; }
        }

        public string Message
        {
            set
            {
                figure.Message = value;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, which makes a fresh InfoFigure, and then sets
        /// its font.
        /// </summary>
        public StandardInfoProvider(string font, float size) : this()
        {
            figure.FontName = font;
            figure.FontSize = size;
        }

        public StandardInfoProvider() : this(new InfoFigure())
        {
        }

        public StandardInfoProvider(InfoFigure figure)
        {
            this.figure = figure;
            // The decoration wraps the same figure instance, so later Message or FontSize changes
            // show without rebuilding it.
            decoration = new FigureDecoration(figure);
        }

        /// <summary>
        /// A visible message moves to the new view.
        /// </summary>
        public void Register(DrawingView drawingView)
        {
            // The decoration was added to the previous view only while visible, so it is removed
            // only then.
            if (visible && this.drawingView != null)
            {
                this.drawingView.RemoveDecoration(decoration);
            }
            this.drawingView = drawingView;
            if (visible)
            {
                drawingView.AddDecoration(decoration);
            }
        }

        public void Unregister(DrawingView drawingView)
        {
            // Removes from the view passed in. The stored view is then cleared, so a later Show
            // only records visibility.
            if (visible)
            {
                drawingView.RemoveDecoration(decoration);
            }
            this.drawingView = null;
        }

        public void Show()
        {
            // Repeated Show calls return here, so the decoration is never added twice.
            if (visible)
            {
                return;
            }
            visible = true;
            if (drawingView != null)
            {
                drawingView.AddDecoration(decoration);
            }
        }

        public void Hide()
        {
            // Hide on a hidden message does nothing, so the decoration is never removed twice.
            if (!visible)
            {
                return;
            }
            visible = false;
            if (drawingView != null)
            {
                drawingView.RemoveDecoration(decoration);
            }
        }
    }
}
