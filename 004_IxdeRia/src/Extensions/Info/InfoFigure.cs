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
                horizontalPadding = value;
                FitWidth();
            }
        }

        public string Message
        {
            set
            {
                message = value;
                TextContent = value;
                FitWidth();
            }
        }

        /// <summary>
        /// Takes the width of the message, about half the font size a character, plus the
        /// padding on both sides.
        /// </summary>
        private void FitWidth()
        {
            SetWidth((message == null ? 0 : message.Length * FontSize / 2) + 2 * horizontalPadding);
        }

        /// <summary>
        /// Nothing is drawn while there is no message.
        /// </summary>
        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            base.Draw(aCanvas, aRectangle);
        }

        /// <summary>
        /// Called after the figure is moved or resized.
        /// </summary>
        public override void MovedOrResized()
        {
            base.MovedOrResized();
        }

        /// <summary>
        /// The outline is the message, centred in the figure.
        /// </summary>
        public override void DrawShape(EWCanvas aCanvas)
        {
            aCanvas.DrawString(message, 0, X, Y, Width, Height, EWHorizontalAlignment.CENTER, EWVerticalAlignment.MIDDLE);
        }
    }
}
