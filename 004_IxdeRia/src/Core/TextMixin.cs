using Meltetix.Extension.Persistence;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Text setters and persistence for text figures. Each setter repaints only the background.
    /// </summary>
    public static class TextMixin
    {
        public static void SetText(this Textual aTarget, string aText)
        {
            aTarget.Text = aText;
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
            aTarget.FontColor = aColor;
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
        /// The font colour is written without a key of its own, between FontSize and
        /// HorizontalAlignment.
        /// </summary>
        public static void WriteTextualAttributes(this Textual aTarget, PersistenceOutput aOutput)
        {
            aOutput.WriteString("Text", aTarget.Text);
            aOutput.WriteFloat("Margin", aTarget.Margin);
            aOutput.WriteString("FontName", aTarget.FontName);
            aOutput.WriteFloat("FontSize", aTarget.FontSize);
            aTarget.FontColor.Write(aOutput);
            aOutput.WriteInt("HorizontalAlignment", (int)aTarget.HorizontalAlignment);
            aOutput.WriteInt("VerticalAlignment", (int)aTarget.VerticalAlignment);
            aOutput.WriteBool("ExpandVariables", aTarget.ExpandVariables);
        }

        /// <summary>
        /// Reads the keyed values by name. The unkeyed colour is read at the same position as it
        /// was written.
        /// </summary>
        public static void ReadTextualAttributes(this Textual aTarget, PersistenceInput aInput)
        {
            aTarget.Text = aInput.ReadString("Text");
            aTarget.Margin = aInput.ReadFloat("Margin");
            aTarget.FontName = aInput.ReadString("FontName");
            aTarget.FontSize = aInput.ReadFloat("FontSize");
            // Reads into a new colour so it shares no state with the old value.
            EWColor tempFontColor = new EWColor();
            tempFontColor.Read(aInput);
            aTarget.FontColor = tempFontColor;
            aTarget.HorizontalAlignment = (EWHorizontalAlignment)aInput.ReadInt("HorizontalAlignment");
            aTarget.VerticalAlignment = (EWVerticalAlignment)aInput.ReadInt("VerticalAlignment");
            aTarget.ExpandVariables = aInput.ReadBool("ExpandVariables");
        }
 
        /// <summary>
        /// The colour is copied into the target's existing object. All other fields are assigned
        /// directly.
        /// </summary>
        public static void CopyTextualAttributesFrom(this Textual aTarget, Textual aSource)
        {
            aTarget.Text = aSource.Text;
            aTarget.Margin = aSource.Margin;
            aTarget.FontName = aSource.FontName;
            aTarget.FontSize = aSource.FontSize;
            aTarget.FontColor.Copy(aSource.FontColor);
            aTarget.HorizontalAlignment = aSource.HorizontalAlignment;
            aTarget.VerticalAlignment = aSource.VerticalAlignment;
            aTarget.ExpandVariables = aSource.ExpandVariables;
        }
    }
}
