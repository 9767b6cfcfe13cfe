using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure that shows text. TextMixin holds the setters that repaint.
    /// </summary>
    public interface Textual
    {
        string TextContent { get; set; }

        string FontName { get; set; }

        float FontSize { get; set; }

        EWColor TextFontColor { get; set; }

        float Margin { get; set; }

        EWHorizontalAlignment HorizontalAlignment { get; set; }

        EWVerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// When true, variables in the text are replaced when it is drawn.
        /// </summary>
        bool ExpandVariables { get; set; }

        void InvalidateBackground();
    }
}
