/*
 * Static catalogue of the CSS properties the style code knows: keyword lists, shared default
 * values and one public PropertyDefinition field per supported property. Building each field
 * registers it twice, once in PropertyDefinition's name table and once in the value-factory table
 * here. All of this happens while this class's static initializers run, in the order the fields
 * appear. That order matters: an initializer may read any array or default declared above it, but
 * one that read a field declared below would get null.
 */
using System.Collections.Generic;

using TelraVo.ModelCssInterfaces.Inherited;

namespace TelraVo.ModelCssProperties
{
    public static class PropertyDefinitions
    {
        /// <summary>
        /// Given the declared text of a value, returns its relative form. Factories passed as
        /// lambdas build a fresh value from that text; those made by PropertyDefinition's keyword
        /// constructors disregard it.
        /// </summary>
        internal delegate ICssRelativeValue PropertyValueFactory(string propertyValue);

        // registration of default values for CSS properties
        static Dictionary<string, PropertyValueFactory> valueFactories = new Dictionary<string, PropertyValueFactory>();

        /// <summary>
        /// Called from PropertyDefinition's constructors while this class is still initializing.
        /// valueFactories is declared above every definition, so it already exists when the first
        /// one registers. A second registration under the same name throws, just as
        /// PropertyDefinition's own table does. If any initializer throws, the type initializer
        /// fails, and every later access to this class throws TypeInitializationException.
        /// </summary>
        internal static void RegisterProperty(string name, PropertyValueFactory createValue)
        {
            valueFactories.Add(name, createValue);
        }

        /// <summary>
        /// Private name-to-keyword table; only AddValue writes to it, and both are private to this
        /// nested class.
        /// </summary>
        private static class AbsoluteValueTable
        {
            private static Dictionary<string, ICssAbsoluteValue> values = new Dictionary<string, ICssAbsoluteValue>();

            /// <summary>
            /// Wraps the text as a keyword value whose keyword list holds only that text; adding a
            /// name already present throws.
            /// </summary>
            private static void AddValue(string name, string value) { values.Add(name, new CssAbsoluteKeyword(value, new string[] { value })); }
        }

        #region property name string constants

        /// <summary>
        /// Keyword list passed to the values the color factories build: background-color, color and
        /// the four border colors. It is also the list inside the initial values of
        /// background-color and color.
        /// </summary>
        private static string[] colorKeywords = new string[] {
			"-moz-background-clip",
			"-moz-background-inline-policy",
			"-moz-background-origin",
			"-moz-outline-radius-bottomLeft",
			"-moz-outline-radius-bottomRight",
			"-moz-outline-radius-topLeft",
			"-moz-outline-radius-topRight",
			"-moz-outline-radius",
			"-moz-text-blink"
		};
        /// <summary>
        /// A plain array of property names. Listing a name here does not define it or register a
        /// factory; the PropertyDefinition fields below do that.
        /// </summary>
        private static string[] propertyNames = new string[] {
			"azimuth",
			"background-color",
			"background-image",
			"background-repeat",
			"background-attachment",
			"background-position",
			"background",
			"border",
			"border-top",
			"border-collapse",
			"border-color",
			"border-bottom-color",
			"border-right-color",
			"border-left-color",
			"border-spacing",
			"border-style",
			"border-top-style",
			"border-right-style",
			"border-bottom-style",
			"border-left-style",
			"border-width",
			"border-top-width",
			"border-right-width",
			"border-bottom-width",
			"border-left-width",
			"border-top-right-radius",
			"border-top-left-radius",
			"border-bottom-right-radius",
			"border-bottom-left-radius",
			"border-radius",
			"bottom",
			"caption-side",
			"clear",
			"clear",
			"clip",
			"clip-path",
			"clip-rule",
			"color",
			"color-interpolation",
			"content",
			"counter-increment",
			"counter-reset",
			"cue",
			"cue-before",
			"cue-after",
			"cursor",
			"direction",
			"display",
			"dominant-baseline",
			"elevation",
			"empty-cells",
			"float",
			"flood-color",
			"flood-opacity",
			"font-family",
			"font-size",
			"font-size-adjust",
			"font-stretch",
			"font-style",
			"font-variant",
			"font-weight",
			"font",
			"height",
			"letter-spacing",
			"line-height",
			"list-style-image",
			"list-style-position",
			"list-style-type",
			"list-style",
			"lighting-color",
			"margin",
			"margin-top",
			"margin-right",
			"margin-bottom",
			"margin-left",
			"marker-end",
			"marker-mid",
			"marker-offset",
			"marker-start",
			"marker",
			"mask",
			"max-height",
			"max-width",
			"min-height",
			"min-width",
			"opacity",
			"orphans",
			"overflow",
			"padding",
			"padding-top",
			"padding-right",
			"padding-bottom",
			"padding-left",
			"page-break-after",
			"page-break-before",
			"page-break-inside",
			"pause",
			"pause-before",
			"pause-after",
			"pointer-events",
			"position",
			"quotes",
			"right",
			"shape-rendering",
			"size",
			"speak",
			"speak-header",
			"speak-numeral",
			"speak-punctuation",
			"speech-rate",
			"stop-color",
			"stop-opacity",
			"stroke-dasharray",
			"stroke-dashoffset",
			"stroke-linecap",
			"stroke-linejoin",
			"stroke-miterlimit",
			"stroke-opacity",
			"stroke-width",
			"stroke",
			"table-layout",
			"text-align",
			"text-anchor",
			"text-decoration",
			"text-indent",
			"text-rendering",
			"text-shadow",
			"text-transform",
			"top",
			"unicode-bidi",
			"vector-effect",
			"vertical-align",
			"visibility",
			"voice-family",
			"volume",
			"white-space",
			"widows",
			"word-spacing",
			"word-wrap",
			"z-index",
			"zoom"
		};
        /// <summary>
        /// Generic families, weights, styles, small-caps and the size keywords in one list. The
        /// numeric weights are strings, so "100" is held as text, not as a number.
        /// </summary>
        private static string[] fontKeywords = new string[] {
			"absolute",
			"serif",
			"sans-serif",
			"cursive",
			"fantasy",
			"monospace",
			"normal",
			"bold",
			"bolder",
			"lighter",
			"100",
			"200",
			"300",
			"400",
			"500",
			"600",
			"700",
			"800",
			"900",
			"italic",
			"oblique",
			"small-caps",
			"xx-small",
			"x-small",
			"small",
			"medium",
			"large",
			"x-large",
			"xx-large",
			"larger",
			"smaller"
		};
        /// <summary>
        /// Keyword list for display, used by its default value and by every value its factory
        /// builds.
        /// </summary>
        private static string[] displayKeywords = new string[] {
			"ltr",
			"rtl",
			"inline",
			"block",
			"list-item",
			"run-in",
			"inline-block",
			"table",
			"inline-table",
			"table-row-group",
			"table-header-group",
			"table-footer-group",
			"table-row",
			"table-column-group",
			"table-column",
			"table-cell",
			"table-caption",
			"none"
		};
        /// <summary>
        /// Keyword list for border-collapse; its initial keyword "separate" is among the entries.
        /// </summary>
        private static string[] borderCollapseKeywords = new string[] {
			"auto",
			"center",
			"justify",
			"top",
			"separate",
			"collapse",
			"pre"
		};

        /// <summary>
        /// Message template in composite-format form: {0} takes the declaration and {1} the keyword
        /// it rejected.
        /// </summary>
        private static string invalidKeywordFormat = "Declaration '{0}' contains invalid keyword value '{1}'.";
        /// <summary>
        /// Shared by all four border-style properties: the initial "none" of the top side, the
        /// shared default of the other three, and the values their factories build.
        /// </summary>
        private static string[] borderStyleKeywords = new string[] {
			"none",
			"visible",
			"hidden",
			"dotted",
			"dashed",
			"solid",
			"inset",
			"outset"
		};
        /// <summary>
        /// Keywords given to border-top-width; the bottom, right and left widths each pass their
        /// own inline array with the same three entries.
        /// </summary>
        private static string[] borderWidthKeywords = new string[] {
			"thin",
			"medium",
			"thick"
		};
        /// <summary>
        /// Used both by the default line height below and by every line-height value its factory
        /// builds.
        /// </summary>
        private static string[] lineHeightKeywords = new string[] {
			"normal",
			"none"
		};
        /// <summary>
        /// Keyword list for text-decoration; its default "none" is the first entry.
        /// </summary>
        private static string[] textDecorationKeywords = new string[] {
            "none",
            "underline",
            "overline",
            "line-through",
            "blink"
        };
        /// <summary>
        /// Keyword list for cursor; its initial "auto" is the first entry.
        /// </summary>
        private static string[] cursorKeywords = new string[] {
            "auto",
            "move"
        };
        private static string[] overflowKeywords = new string[] {
            "visible",
            "hidden",
            "scroll",
            "auto"
        };
        /// <summary>
        /// Keyword list for list-style-type. The last entry is the whole text symbols("-"), quotes
        /// and parentheses included, held as one keyword string.
        /// </summary>
        private static string[] listStyleTypeKeywords = new string[] {
            "disc",
            "decimal",
            "lower-roman",
            "upper-roman",
            "lower-alpha",
            "upper-alpha",
            "none",
            "circle",
            "square",
            "symbols(\"-\")"
        };
        /// <summary>
        /// Keyword list for vertical-align; its default "baseline" is the first entry.
        /// </summary>
        private static string[] verticalAlignKeywords = new string[] {
            "baseline",
            "sub",
            "super",
            "text-top",
            "text-bottom",
            "middle",
            "top",
            "bottom"
        };
        /// <summary>
        /// Keyword list for white-space; its default "normal" is the first entry.
        /// </summary>
        private static string[] whiteSpaceKeywords = new string[] {
            "normal",
            "nowrap",
            "pre",
            "pre-line",
            "pre-wrap"
        };
        private static string[] strokeLinecapKeywords = new string[] {
            "butt",
            "round",
            "square"
        };
        private static string[] strokeLinejoinKeywords = new string[] {
            "miter",
            "round",
            "bevel"
        };
        private static string[] fillRuleKeywords = new string[] {
            "evenodd",
            "nonzero"
        };
        #endregion

        /// <summary>
        /// background-color and color wrap their absolute defaults in CssRelativeAbsolute with
        /// colorKeywords. The border colors instead pass their absolute default as it is.
        /// </summary>
        internal static ICssAbsoluteValue defaultBackgroundColor = new CssAbsoluteKeyword("transparent", colorKeywords);
        /// <summary>
        /// Not inherited. The initial value is the transparent keyword, and the factory turns any
        /// declared text into a keyword value checked against colorKeywords.
        /// </summary>
        public static PropertyDefinition backgroundColor = new PropertyDefinition("background-color", false, new CssRelativeAbsolute(defaultBackgroundColor, colorKeywords), (string s) => { return new CssRelativeKeyword(s, colorKeywords); });
        public static PropertyDefinition borderCollapse = new PropertyDefinition("border-collapse", true, "separate", borderCollapseKeywords);
        /// <summary>
        /// This one instance is the initial value of all four border-color properties, so a change
        /// to it shows on every side. Passed together with a lambda, it selects the constructor
        /// that takes a relative value and a factory.
        /// </summary>
        internal static ICssAbsoluteValue defaultBorderTopColor = new CssAbsoluteColor("black");
        public static PropertyDefinition borderTopColor = new PropertyDefinition("border-top-color", false, defaultBorderTopColor, (string s) => { return new CssRelativeKeyword(s, colorKeywords); });
        public static PropertyDefinition borderBottomColor = new PropertyDefinition("border-bottom-color", false, defaultBorderTopColor, (string s) => { return new CssRelativeKeyword(s, colorKeywords); });
        public static PropertyDefinition borderRightColor = new PropertyDefinition("border-right-color", false, defaultBorderTopColor, (string s) => { return new CssRelativeKeyword(s, colorKeywords); });
        public static PropertyDefinition borderLeftColor = new PropertyDefinition("border-left-color", false, defaultBorderTopColor, (string s) => { return new CssRelativeKeyword(s, colorKeywords); });
        /// <summary>
        /// The text "0" with px as its only keyword; border-spacing's factory builds a
        /// length-or-keyword value with the same "0" and px list.
        /// </summary>
        internal static ICssAbsoluteValue defaultBorderSpacing = new CssAbsoluteKeywordNumber("0", new string[] { "px" });
        public static PropertyDefinition borderSpacing = new PropertyDefinition("border-spacing", true, defaultBorderSpacing, (string s) => { return new CssRelativeLengthOrKeyword(s, "0", new string[] { "px" }); });
        internal static ICssAbsoluteValue defaultBorderTopStyle = new CssAbsoluteKeyword("none", borderStyleKeywords);
        /// <summary>
        /// Uses the keyword constructor, so the initial value is "none", and the registered
        /// factory, which ignores its input, also makes "none". The bottom, right and left styles
        /// instead build values from the declared text against borderStyleKeywords.
        /// </summary>
        public static PropertyDefinition borderTopStyle = new PropertyDefinition("border-top-style", false, "none", borderStyleKeywords);
        public static PropertyDefinition borderBottomStyle = new PropertyDefinition("border-bottom-style", false, defaultBorderTopStyle, (string s) => { return new CssRelativeKeyword(s, borderStyleKeywords); });
        public static PropertyDefinition borderRightStyle = new PropertyDefinition("border-right-style", false, defaultBorderTopStyle, (string s) => { return new CssRelativeKeyword(s, borderStyleKeywords); });
        public static PropertyDefinition borderLeftStyle = new PropertyDefinition("border-left-style", false, defaultBorderTopStyle, (string s) => { return new CssRelativeKeyword(s, borderStyleKeywords); });
        /// <summary>
        /// Initial value shared by the bottom, right and left widths, built from "3" and "px".
        /// Their factories build a length-or-keyword value with "medium" and the thin, medium and
        /// thick list.
        /// </summary>
        internal static ICssAbsoluteValue defaultBorderTopWidth = new CssAbsoluteLengthOrKeyword("3", "px");
        /// <summary>
        /// Keyword form: the initial value and every factory value are "medium" with
        /// borderWidthKeywords.
        /// </summary>
        public static PropertyDefinition borderTopWidth = new PropertyDefinition("border-top-width", false, "medium", borderWidthKeywords);
        public static PropertyDefinition borderBottomWidth = new PropertyDefinition("border-bottom-width", false, defaultBorderTopWidth,
            (string s) => { return new CssRelativeLengthOrKeyword(s, "medium", new string[] { "thin", "medium", "thick" }); });
        public static PropertyDefinition borderRightWidth = new PropertyDefinition("border-right-width", false, defaultBorderTopWidth,
            (string s) => { return new CssRelativeLengthOrKeyword(s, "medium", new string[] { "thin", "medium", "thick" }); });
        public static PropertyDefinition borderLeftWidth = new PropertyDefinition("border-left-width", false, defaultBorderTopWidth,
            (string s) => { return new CssRelativeLengthOrKeyword(s, "medium", new string[] { "thin", "medium", "thick" }); });
        /// <summary>
        /// A separate instance from defaultBorderTopColor, though both are built from "black".
        /// </summary>
        internal static ICssAbsoluteValue defaultColor = new CssAbsoluteColor("black");
        /// <summary>
        /// Inherited flag set. The initial value is black wrapped with colorKeywords, and declared
        /// text becomes a keyword value checked against that list.
        /// </summary>
        public static PropertyDefinition color = new PropertyDefinition("color", true, new CssRelativeAbsolute(defaultColor, colorKeywords), (string s) => { return new CssRelativeKeyword(s, colorKeywords); });
        /// <summary>
        /// Keyword form, so the factory yields "auto" whatever text it is given.
        /// </summary>
        public static PropertyDefinition cursor = new PropertyDefinition("cursor", true, "auto", cursorKeywords);
        internal static ICssAbsoluteValue defaultDisplay = new CssAbsoluteKeyword("inline", displayKeywords);
        /// <summary>
        /// Not inherited. The initial value is inline, and any declared text becomes a keyword
        /// value checked against displayKeywords.
        /// </summary>
        public static PropertyDefinition display = new PropertyDefinition("display", false, defaultDisplay, (string s) => { return new CssRelativeKeyword(s, displayKeywords); });
        /// <summary>
        /// Declared here, above the two fields that read it; if it were moved below them, both
        /// would receive null.
        /// </summary>
        private static string[] textAlignKeywords = new string[] { "auto", "left", "right", "center", "justify" };
        internal static ICssAbsoluteValue defaultTextAlign = new CssAbsoluteKeyword("auto", textAlignKeywords);
        public static PropertyDefinition textAlign = new PropertyDefinition("text-align", true, defaultTextAlign, (string s) => { return new CssRelativeKeyword(s, textAlignKeywords); });
        internal static ICssAbsoluteValue defaultVerticalAlign = new CssAbsoluteKeyword("baseline", verticalAlignKeywords);
        /// <summary>
        /// Not inherited. The initial value is baseline, and declared text becomes a keyword value
        /// checked against verticalAlignKeywords.
        /// </summary>
        public static PropertyDefinition verticalAlign = new PropertyDefinition("vertical-align", false, defaultVerticalAlign, (string s) => { return new CssRelativeKeyword(s, verticalAlignKeywords); });
        internal static ICssAbsoluteValue defaultWhiteSpace = new CssAbsoluteKeyword("normal", whiteSpaceKeywords);
        /// <summary>
        /// Inherited. The initial value is normal, and declared text becomes a keyword value
        /// checked against whiteSpaceKeywords.
        /// </summary>
        public static PropertyDefinition whiteSpace = new PropertyDefinition("white-space", true, defaultWhiteSpace, (string s) => { return new CssRelativeKeyword(s, whiteSpaceKeywords); });
        #region font
        /// <summary>
        /// All five font definitions use the keyword form with inline lists. Each initial value is
        /// the given keyword, and each registered factory returns that same keyword whatever it is
        /// passed. So font-family yields "serif" and font-size yields "medium".
        /// </summary>
        public static PropertyDefinition fontFamily = new PropertyDefinition("font-family", true, "serif",
            new string[] { "serif", "sans-serif", "cursive", "fantasy", "monospace" });
        public static PropertyDefinition fontSize = new PropertyDefinition("font-size", true, "medium",
            new string[] { "xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large", "larger", "smaller" });
        public static PropertyDefinition fontStyle = new PropertyDefinition("font-style", true, "normal",
            new string[] { "normal", "italic", "oblique" });
        public static PropertyDefinition fontVariant = new PropertyDefinition("font-variant", true, "normal",
            new string[] { "normal", "small-caps" });
        public static PropertyDefinition fontWeight = new PropertyDefinition("font-weight", true, "normal",
            new string[] { "normal", "bold", "bolder", "lighter", "100", "200", "300", "400", "500", "600", "700",
                "800", "900" });
        #endregion
        /// <summary>
        /// A relative computed value wrapped around the normal keyword. line-height is the one
        /// definition here whose initial value has this type.
        /// </summary>
        internal static ICssRelativeValue defaultLineHeight = new CssRelativeComputedValueWithUnitOrKeyword(new CssAbsoluteKeyword("normal", lineHeightKeywords));
        /// <summary>
        /// The factory builds a length-or-keyword value from the declared text, with "normal" and
        /// lineHeightKeywords.
        /// </summary>
        public static PropertyDefinition lineHeight = new PropertyDefinition("line-height", true, defaultLineHeight,
            (string s) => { return new CssRelativeLengthOrKeyword(s, "normal", lineHeightKeywords); });


        /// <summary>
        /// Keyword form: the initial value is "disc", and every factory value is "disc" too.
        /// </summary>
        public static PropertyDefinition listStyleType = new PropertyDefinition("list-style-type", true, "disc", listStyleTypeKeywords);
        /// <summary>
        /// Margins use the keyword constructor with "0" as the keyword and "auto" as the only list
        /// entry. Each initial value and each factory value is therefore a keyword value for the
        /// text "0".
        /// </summary>
        public static PropertyDefinition marginTop = new PropertyDefinition("margin-top", false, "0", new string[] { "auto" });
        public static PropertyDefinition marginBottom = new PropertyDefinition("margin-bottom", false, "0", new string[] { "auto" });
        public static PropertyDefinition marginRight = new PropertyDefinition("margin-right", false, "0", new string[] { "auto" });
        public static PropertyDefinition marginLeft = new PropertyDefinition("margin-left", false, "0", new string[] { "auto" });
        /// <summary>
        /// Padding keyword list comes from Sequences.autoKeywords; the initial value is the text "0".
        /// </summary>
        public static PropertyDefinition paddingTop = new PropertyDefinition("padding-top", false, "0", Sequences.autoKeywords);
        public static PropertyDefinition paddingBottom = new PropertyDefinition("padding-bottom", false, "0", Sequences.autoKeywords);
        public static PropertyDefinition paddingRight = new PropertyDefinition("padding-right", false, "0", Sequences.autoKeywords);
        public static PropertyDefinition paddingLeft = new PropertyDefinition("padding-left", false, "0", Sequences.autoKeywords);
        /// <summary>
        /// Default for text-decoration: the keyword none, checked against textDecorationKeywords;
        /// the property is not inherited.
        /// </summary>
        internal static ICssAbsoluteValue defaultTextDecoration = new CssAbsoluteKeyword("none", textDecorationKeywords);
        public static PropertyDefinition textDecoration = new PropertyDefinition("text-decoration", false, defaultTextDecoration, (string s) => { return new CssRelativeKeyword(s, textDecorationKeywords); });
        internal static ICssAbsoluteValue defaultWidth = new CssAbsoluteLength("0");
        /// <summary>
        /// Keyword form: the initial value is "auto" with Sequences.autoKeywords, and the factory
        /// yields "auto" for any text.
        /// </summary>
        public static PropertyDefinition width = new PropertyDefinition("width", false, "auto", Sequences.autoKeywords);
    }
}
