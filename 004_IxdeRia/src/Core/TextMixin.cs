/*
 * Text setters, plus writing, reading and copying of text values, for a Textual figure. Each
 * setter assigns one value and then invalidates only the background. The write, read and copy
 * methods all handle the same eight values.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public static class TextMixin
    {
        public static void SetText(this Textual aTarget, string aText)
        {
            // Text changes go through InvalidateBackground only, unlike the stroke width setter,
            // which calls Invalidate.
            aTarget.TextContent = aText;
            aTarget.InvalidateBackground();
        }

        public static void SetMargin(this Textual aTarget, float aMargin)
        {
            aTarget.Margin = aMargin;
            aTarget.InvalidateBackground();
        }
 
        public static void SetFontName(this Textual aTarget, string aFontName)
        {
            aTarget.FontName = aFontName;
            aTarget.InvalidateBackground();
        }
 
        public static void SetFontSize(this Textual aTarget, float aSize)
        {
            aTarget.FontSize = aSize;
            aTarget.InvalidateBackground();
        }
 
        public static void SetFontColor(this Textual aTarget, EWColor aColor)
        {
            aTarget.TextFontColor = aColor;
            aTarget.InvalidateBackground();
        }
 
        public static void SetHorizontalAlignment(this Textual aTarget, EWHorizontalAlignment aAlignment)
        {
            aTarget.HorizontalAlignment = aAlignment;
            aTarget.InvalidateBackground();
        }

        public static void SetExpandVariables(this Textual aTarget, bool aValue)
        {
            aTarget.ExpandVariables = aValue;
            aTarget.InvalidateBackground();
        }

        public static void SetVerticalAlignment(this Textual aTarget, EWVerticalAlignment aAlignment)
        {
            aTarget.VerticalAlignment = aAlignment;
            aTarget.InvalidateBackground();
        }

        /// <summary>
        /// Each value is written under its own key; alignments are stored as integers.
        /// </summary>
        public static void WriteTextualAttributes(this Textual aTarget, PersistenceOutput aOutput)
        {
            // Keys differ from property names in two places: TextContent goes under Text and
            // TextFontColor under FontColor. ReadTextualAttributes uses the same keys.
            aOutput.Write("Text", aTarget.TextContent);
            aOutput.Write("Margin", aTarget.Margin);
            aOutput.Write("FontName", aTarget.FontName);
            aOutput.Write("FontSize", aTarget.FontSize);
            aOutput.Write("FontColor", aTarget.TextFontColor);
            aOutput.Write("HorizontalAlignment", (int)aTarget.HorizontalAlignment);
            aOutput.Write("VerticalAlignment", (int)aTarget.VerticalAlignment);
            aOutput.Write("ExpandVariables", aTarget.ExpandVariables);
        }

        /// <summary>
        /// Reads the keyed values by name.
        /// </summary>
        public static void ReadTextualAttributes(this Textual aTarget, PersistenceInput aInput)
        {
            // Each key read must match the one written in WriteTextualAttributes; no setter is
            // used, so nothing is invalidated here.
            aTarget.TextContent = aInput.String("Text");
            aTarget.Margin = aInput.Float("Margin");
            aTarget.FontName = aInput.String("FontName");
            aTarget.FontSize = aInput.Float("FontSize");
            // The colour read is a new object, so it shares no state with the old value.
            aTarget.TextFontColor = aInput.Color("FontColor");
            // The stored integers are cast back; an integer with no matching member becomes an
            // unnamed enum value and is not rejected.
            aTarget.HorizontalAlignment = (EWHorizontalAlignment)aInput.Int("HorizontalAlignment");
            aTarget.VerticalAlignment = (EWVerticalAlignment)aInput.Int("VerticalAlignment");
            aTarget.ExpandVariables = aInput.Boolean("ExpandVariables");
        }
 
        public static void CopyTextualAttributesFrom(this Textual aTarget, Textual aSource)
        {
            // Plain assignments that invalidate nothing, except for the colour, which is copied in
            // place below.
            aTarget.TextContent = aSource.TextContent;
            aTarget.Margin = aSource.Margin;
            aTarget.FontName = aSource.FontName;
            aTarget.FontSize = aSource.FontSize;
            // Copies into the target's existing colour object instead of sharing the source's, so
            // the target's colour must not be null.
            aTarget.TextFontColor.Copy(aSource.TextFontColor);
            aTarget.HorizontalAlignment = aSource.HorizontalAlignment;
            aTarget.VerticalAlignment = aSource.VerticalAlignment;
            aTarget.ExpandVariables = aSource.ExpandVariables;
        }
    }
}
