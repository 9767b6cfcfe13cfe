/*
 * Shared default values and tables for building CSS values. The fields are public and static, so
 * every user sees the same instances, and any reassignment of them too.
 */
using System.Collections.Generic;

using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssProperties;


namespace TelraVo.ModelCssValues
{
    public static class CssValueFactory
    {
        public delegate ICssRelativeValue OnIdentifier(string propertyName, string propertyValue);

        private static char[] termSeparators = new char[] { ' ', '(' };
        static Dictionary<string, CssPrimitiveValueType> unitTypes = new Dictionary<string, CssPrimitiveValueType>();

        /// <summary>
        /// A line height of 100 percent, wrapped as a relative computed value.
        /// </summary>
        public static ICssRelativeValue defaultLineHeight = new CssRelativeComputedValueWithUnitOrKeyword(
            new CssAbsoluteUnit(100, CssPrimitiveValueType.Percentage));
        public static ICssAbsoluteValue zeroLength = new CssAbsoluteUnit(0, CssPrimitiveValueType.Px);
        /// <summary>
        /// The keyword medium with the nine size keywords, including the relative larger and
        /// smaller; the weight default below has only four keywords and no numeric weights.
        /// </summary>
        public static ICssAbsoluteValue defaultFontSize = new CssAbsoluteKeyword("medium", new string[] { "xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large", "larger", "smaller" });
        public static ICssAbsoluteValue defaultFontWeight = new CssAbsoluteKeyword("normal", new string[] { "normal", "bold", "bolder", "lighter" });
    }
}
