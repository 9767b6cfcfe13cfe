/*
 * Holds the string keys under which figure attributes are stored and looked up, and the shadow
 * blur amounts used when drawing. Each key is a const, so its text is compiled into every place
 * that uses it. An attribute is found again only when the same constant is used both to store it
 * and to look it up.
 */
namespace IxdeRia.Core
{
    /// <summary>
    /// Keys the figures store their attributes under, and fixed drawing amounts.
    /// </summary>
    public static class Constants
    {
        public const string BlendMode = "BLENDMODE";
        public const string Opaque = "OPACITY";
        public const string ShadowVisible = "SHADOWVISIBLE";
        public const string ShadowOffset = "SHADOWOFFSET";
        public const string ShadowBlur = "SHADOWBLUR";
        public const string ShadowColor = "SHADOWCOLOR";
        public const string StrokeDashPattern = "DASHPATTERN";
        public const string StrokeSize = "STROKESIZE";
        public const string MiterLimit = "MITERLIMIT";
        public const string StrokeVisible = "STROKEVISIBLE";
        public const string StrokeLineCap = "LINECAP";
        public const string StrokeLineJoin = "LINEJOIN";
        public const string StrokeColor = "STROKECOLOR";
        public const string FillPaint = "FILLPAINT";
        public const string FillVisible = "FILLVISIBLE";
        public const string Text = "TEXT";
        public const string FontColor = "TEXTCOLOR";
        public const string FontName = "TEXTFONT";
        public const string FontSize = "TEXTFONTSIZE";
        public const string HorizontalAlignment = "HALIGN";
        public const string VerticalAlignment = "VALIGN";
        public const string Margin = "MARGIN";
        public const string ExpandVariables = "EXPAND";
        public const string Direction = "DIRECTION";

        /// <summary>
        /// Blur of a shadow cast outside the shape, and of one inside it, in points.
        /// </summary>
        public const float SHADOW_AMOUNT_OUTSIDE_EFFECT = 6f;
        /// <summary>
        /// The inner shadow blurs half as much as the outer one: 3 points against 6.
        /// </summary>
        public const float SHADOW_AMOUNT_INSIDE_EFFECT = 3f;
    }
}
