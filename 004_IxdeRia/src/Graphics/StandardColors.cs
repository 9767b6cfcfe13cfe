/*
 * Named colour constants, each an EWColor built from a 0xRRGGBB integer, with the fields listed in
 * ascending order of that value from Black to White. A private array holds lowercase colour names.
 * The array and the fields are in different orders, so a position in one does not pick the
 * matching entry of the other.
 */
using System;

namespace IxdeRia.Graphics
{
    public static partial class StandardColors
    {
        /// <summary>
        /// Names are lowercase with no separators, as in "darkgoldenrod", and spell grey as "gray".
        /// A lookup against field names has to ignore case and map the two spellings, since the
        /// fields use forms such as DarkGoldenRod and DarkSlateGrey.
        /// </summary>
        private static String[] names = new String[] { "aliceblue", "antiquewhite", "aqua", "aquamarine", "azure", "beige", "bisque", "black", "blanchedalmond", "blue", "blueviolet", "brown", "burlywood", "cadetblue", "chartreuse", "chocolate", "coral", "cornflowerblue", "cornsilk", "crimson", "cyan", "darkblue", "darkcyan", "darkgoldenrod", "darkgray", "darkgreen", "darkkhaki", "darkmagenta", "darkolivegreen", "darkorange", "darkorchid", "darkred", "darksalmon", "darkseagreen", "darkslateblue", "darkslategray",
        	"darkturquoise", "darkviolet", "deeppink", "deepskyblue", "dimgray", "dodgerblue", "firebrick", "floralwhite", "forestgreen", "fuchsia", "gainsboro", "ghostwhite", "gold", "goldenrod", "gray", "green", "greenyellow", "honeydew", "hotpink", "indianred", "indigo", "ivory", "khaki", "lavender", "lavenderblush", "lawngreen", "lemonchiffon", "lightblue", "lightcoral", "lightcyan",
		    "lightgoldenrodyellow", "lightgreen", "lightgray", "lightpink", "lightsalmon", "lightseagreen", "lightskyblue", "lightslategray", "lightsteelblue", "lightyellow", "lime", "limegreen", "linen", "magenta", "maroon", "mediumaquamarine", "mediumblue", "mediumorchid", "mediumpurple", "mediumseagreen", "mediumslateblue", "mediumspringgreen", "mediumturquoise",
		    "mediumvioletred", "midnightblue", "mintcream", "mistyrose", "moccasin", "navajowhite", "navy", "oldlace", "olive", "olivedrab", "orange", "orangered", "orchid", "palegoldenrod", "palegreen", "paleturquoise", "palevioletred", "papayawhip", "peachpuff", "peru", "pink", "plum", "powderblue", "purple", "red", "rosybrown", "royalblue", "saddlebrown",
		    "salmon", "sandybrown", "seagreen", "seashell", "sienna", "silver", "skyblue", "slateblue", "slategray", "snow", "springgreen", "steelblue", "tan", "teal", "thistle", "tomato", "turquoise", "violet", "wheat", "white", "whitesmoke", "yellow", "yellowgreen" };

        /// <summary>
        /// Every value here fits in 24 bits, up to 0xFFFFFF = 16777215, so each is a plain positive
        /// int literal with no sign issues. Black is zero in all three bytes.
        /// </summary>
        public static readonly EWColor Black = new EWColor(0x000000);
        public static readonly EWColor Navy = new EWColor(0x000080);
        public static readonly EWColor DarkBlue = new EWColor(0x00008B);
        public static readonly EWColor MediumBlue = new EWColor(0x0000CD);
        /// <summary>
        /// Reading the value as 0xRRGGBB, Blue has only its last byte set, and Navy above it has
        /// the same byte at 0x80 instead of 0xFF.
        /// </summary>
        public static readonly EWColor Blue = new EWColor(0x0000FF);
        public static readonly EWColor DarkGreen = new EWColor(0x006400);
        public static readonly EWColor Green = new EWColor(0x008000);
        public static readonly EWColor Teal = new EWColor(0x008080);
        public static readonly EWColor DarkCyan = new EWColor(0x008B8B);
        public static readonly EWColor DeepSkyBlue = new EWColor(0x00BFFF);
        public static readonly EWColor DarkTurquoise = new EWColor(0x00CED1);
        public static readonly EWColor MediumSpringGreen = new EWColor(0x00FA9A);
        public static readonly EWColor Lime = new EWColor(0x00FF00);
        public static readonly EWColor SpringGreen = new EWColor(0x00FF7F);
        /// <summary>
        /// Aqua and Cyan are given the same value but are separate objects. A comparison by
        /// reference between them fails even though their colours are equal.
        /// </summary>
        public static readonly EWColor Aqua = new EWColor(0x00FFFF);
        public static readonly EWColor Cyan = new EWColor(0x00FFFF);
        public static readonly EWColor MidnightBlue = new EWColor(0x191970);
        public static readonly EWColor DodgerBlue = new EWColor(0x1E90FF);
        public static readonly EWColor LightSeaGreen = new EWColor(0x20B2AA);
        public static readonly EWColor ForestGreen = new EWColor(0x228B22);
        public static readonly EWColor SeaGreen = new EWColor(0x2E8B57);
        /// <summary>
        /// The field names use "Grey" here and in DimGrey, SlateGrey, LightSlateGrey, Grey,
        /// DarkGrey and LightGrey, where the names array has "gray".
        /// </summary>
        public static readonly EWColor DarkSlateGrey = new EWColor(0x2F4F4F);
        public static readonly EWColor LimeGreen = new EWColor(0x32CD32);
        public static readonly EWColor MediumSeaGreen = new EWColor(0x3CB371);
        public static readonly EWColor Turquoise = new EWColor(0x40E0D0);
        public static readonly EWColor RoyalBlue = new EWColor(0x4169E1);
        public static readonly EWColor SteelBlue = new EWColor(0x4682B4);
        public static readonly EWColor DarkSlateBlue = new EWColor(0x483D8B);
        public static readonly EWColor MediumTurquoise = new EWColor(0x48D1CC);
        public static readonly EWColor Indigo = new EWColor(0x4B0082);
        public static readonly EWColor DarkOliveGreen = new EWColor(0x556B2F);
        public static readonly EWColor CadetBlue = new EWColor(0x5F9EA0);
        public static readonly EWColor CornflowerBlue = new EWColor(0x6495ED);
        public static readonly EWColor MediumAquaMarine = new EWColor(0x66CDAA);
        public static readonly EWColor DimGrey = new EWColor(0x696969);
        public static readonly EWColor SlateBlue = new EWColor(0x6A5ACD);
        public static readonly EWColor OliveDrab = new EWColor(0x6B8E23);
        public static readonly EWColor SlateGrey = new EWColor(0x708090);
        public static readonly EWColor LightSlateGrey = new EWColor(0x778899);
        public static readonly EWColor MediumSlateBlue = new EWColor(0x7B68EE);
        public static readonly EWColor LawnGreen = new EWColor(0x7CFC00);
        public static readonly EWColor Chartreuse = new EWColor(0x7FFF00);
        public static readonly EWColor Aquamarine = new EWColor(0x7FFFD4);
        public static readonly EWColor Maroon = new EWColor(0x800000);
        public static readonly EWColor Purple = new EWColor(0x800080);
        public static readonly EWColor Olive = new EWColor(0x808000);
        /// <summary>
        /// All three bytes are equal, as in every grey of the table; DarkGrey and LightGrey follow
        /// the same pattern.
        /// </summary>
        public static readonly EWColor Grey = new EWColor(0x808080);
        public static readonly EWColor SkyBlue = new EWColor(0x87CEEB);
        public static readonly EWColor LightSkyBlue = new EWColor(0x87CEFA);
        public static readonly EWColor BlueViolet = new EWColor(0x8A2BE2);
        public static readonly EWColor DarkRed = new EWColor(0x8B0000);
        public static readonly EWColor DarkMagenta = new EWColor(0x8B008B);
        public static readonly EWColor SaddleBrown = new EWColor(0x8B4513);
        public static readonly EWColor DarkSeaGreen = new EWColor(0x8FBC8F);
        public static readonly EWColor LightGreen = new EWColor(0x90EE90);
        public static readonly EWColor MediumPurple = new EWColor(0x9370D8);
        public static readonly EWColor DarkViolet = new EWColor(0x9400D3);
        public static readonly EWColor PaleGreen = new EWColor(0x98FB98);
        public static readonly EWColor DarkOrchid = new EWColor(0x9932CC);
        public static readonly EWColor YellowGreen = new EWColor(0x9ACD32);
        public static readonly EWColor Sienna = new EWColor(0xA0522D);
        public static readonly EWColor Brown = new EWColor(0xA52A2A);
        public static readonly EWColor DarkGrey = new EWColor(0xA9A9A9);
        public static readonly EWColor LightBlue = new EWColor(0xADD8E6);
        public static readonly EWColor GreenYellow = new EWColor(0xADFF2F);
        public static readonly EWColor PaleTurquoise = new EWColor(0xAFEEEE);
        public static readonly EWColor LightSteelBlue = new EWColor(0xB0C4DE);
        public static readonly EWColor PowderBlue = new EWColor(0xB0E0E6);
        public static readonly EWColor FireBrick = new EWColor(0xB22222);
        public static readonly EWColor DarkGoldenRod = new EWColor(0xB8860B);
        public static readonly EWColor MediumOrchid = new EWColor(0xBA55D3);
        public static readonly EWColor RosyBrown = new EWColor(0xBC8F8F);
        public static readonly EWColor DarkKhaki = new EWColor(0xBDB76B);
        public static readonly EWColor Silver = new EWColor(0xC0C0C0);
        public static readonly EWColor MediumVioletRed = new EWColor(0xC71585);
        public static readonly EWColor IndianRed = new EWColor(0xCD5C5C);
        public static readonly EWColor Peru = new EWColor(0xCD853F);
        public static readonly EWColor Chocolate = new EWColor(0xD2691E);
        public static readonly EWColor Tan = new EWColor(0xD2B48C);
        public static readonly EWColor LightGrey = new EWColor(0xD3D3D3);
        public static readonly EWColor PaleVioletRed = new EWColor(0xD87093);
        public static readonly EWColor Thistle = new EWColor(0xD8BFD8);
        public static readonly EWColor Orchid = new EWColor(0xDA70D6);
        public static readonly EWColor GoldenRod = new EWColor(0xDAA520);
        public static readonly EWColor Crimson = new EWColor(0xDC143C);
        public static readonly EWColor Gainsboro = new EWColor(0xDCDCDC);
        public static readonly EWColor Plum = new EWColor(0xDDA0DD);
        public static readonly EWColor BurlyWood = new EWColor(0xDEB887);
        public static readonly EWColor LightCyan = new EWColor(0xE0FFFF);
        public static readonly EWColor Lavender = new EWColor(0xE6E6FA);
        public static readonly EWColor DarkSalmon = new EWColor(0xE9967A);
        public static readonly EWColor Violet = new EWColor(0xEE82EE);
        public static readonly EWColor PaleGoldenRod = new EWColor(0xEEE8AA);
        public static readonly EWColor LightCoral = new EWColor(0xF08080);
        public static readonly EWColor Khaki = new EWColor(0xF0E68C);
        public static readonly EWColor AliceBlue = new EWColor(0xF0F8FF);
        public static readonly EWColor HoneyDew = new EWColor(0xF0FFF0);
        public static readonly EWColor Azure = new EWColor(0xF0FFFF);
        /// <summary>
        /// From this field on, the colours go through FromActual. It builds the same EWColor the
        /// constructor would, so both groups behave alike.
        /// </summary>
        public static readonly EWColor SandyBrown = FromActual(0xF4A460);
        public static readonly EWColor Wheat = FromActual(0xF5DEB3);
        public static readonly EWColor Beige = FromActual(0xF5F5DC);
        public static readonly EWColor WhiteSmoke = FromActual(0xF5F5F5);
        public static readonly EWColor MintCream = FromActual(0xF5FFFA);
        public static readonly EWColor GhostWhite = FromActual(0xF8F8FF);
        public static readonly EWColor Salmon = FromActual(0xFA8072);
        public static readonly EWColor AntiqueWhite = FromActual(0xFAEBD7);
        public static readonly EWColor Linen = FromActual(0xFAF0E6);
        public static readonly EWColor LightGoldenRodYellow = FromActual(0xFAFAD2);
        public static readonly EWColor OldLace = FromActual(0xFDF5E6);
        public static readonly EWColor Red = FromActual(0xFF0000);
        /// <summary>
        /// Fuchsia and Magenta, like Aqua and Cyan, share one value in two distinct objects.
        /// </summary>
        public static readonly EWColor Fuchsia = FromActual(0xFF00FF);
        public static readonly EWColor Magenta = FromActual(0xFF00FF);
        public static readonly EWColor DeepPink = FromActual(0xFF1493);
        public static readonly EWColor OrangeRed = FromActual(0xFF4500);
        public static readonly EWColor Tomato = FromActual(0xFF6347);
        public static readonly EWColor HotPink = FromActual(0xFF69B4);
        public static readonly EWColor Coral = FromActual(0xFF7F50);
        public static readonly EWColor DarkOrange = FromActual(0xFF8C00);
        public static readonly EWColor LightSalmon = FromActual(0xFFA07A);
        public static readonly EWColor Orange = FromActual(0xFFA500);
        public static readonly EWColor LightPink = FromActual(0xFFB6C1);
        public static readonly EWColor Pink = FromActual(0xFFC0CB);
        public static readonly EWColor Gold = FromActual(0xFFD700);
        public static readonly EWColor PeachPuff = FromActual(0xFFDAB9);
        public static readonly EWColor NavajoWhite = FromActual(0xFFDEAD);
        public static readonly EWColor Moccasin = FromActual(0xFFE4B5);
        public static readonly EWColor Bisque = FromActual(0xFFE4C4);
        public static readonly EWColor MistyRose = FromActual(0xFFE4E1);
        public static readonly EWColor BlanchedAlmond = FromActual(0xFFEBCD);
        public static readonly EWColor PapayaWhip = FromActual(0xFFEFD5);
        public static readonly EWColor LavenderBlush = FromActual(0xFFF0F5);
        public static readonly EWColor SeaShell = FromActual(0xFFF5EE);
        public static readonly EWColor Cornsilk = FromActual(0xFFF8DC);
        public static readonly EWColor LemonChiffon = FromActual(0xFFFACD);
        public static readonly EWColor FloralWhite = FromActual(0xFFFAF0);
        public static readonly EWColor Snow = FromActual(0xFFFAFA);
        public static readonly EWColor Yellow = FromActual(0xFFFF00);
        public static readonly EWColor LightYellow = FromActual(0xFFFFE0);
        public static readonly EWColor Ivory = FromActual(0xFFFFF0);
        /// <summary>
        /// White is the largest value of the table, with all three bytes at 0xFF, and closes the
        /// ascending order.
        /// </summary>
        public static readonly EWColor White = FromActual(0xFFFFFF);

        /// <summary>
        /// Builds a colour from its 0xRRGGBB value.
        /// </summary>
        private static EWColor FromActual(int aRgb)
        {
            // A new instance is made on every call, so each field that uses this method owns its
            // own EWColor.
            return new EWColor(aRgb);
        }

    }
}
