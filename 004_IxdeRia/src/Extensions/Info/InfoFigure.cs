using IxdeRia.Decorations;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Extensions.Info
{
    /// <summary>
    /// A rounded rectangle that shows the info message. The width depends on the message and on
    /// horizontal padding, which starts at 10 on each side.
    /// </summary>
    public class InfoFigure : RoundedRectangleFigure
    {
        private float horizontalPadding = 10;
        private string message;

        public InfoFigure()
        {
        }

        public float HorizontalPadding
        {
            set
            {
            }
        }

        public string Message
        {
            set
            {
            }
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
        }

        /// <summary>
        /// Called after the figure is moved or resized.
        /// </summary>
        public override void MovedOrResized()
        {
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
        }
    }
}
