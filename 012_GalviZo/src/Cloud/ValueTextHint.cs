using System;

namespace GalviZo.Cloud
{
    /// <summary>
    /// Measures how far a text is from the form a hint asks for.
    /// </summary>
    public static class ValueTextHint
    {
        /// <summary>
        /// The edits (insertions, deletions, replacements) that turn aText into aReference, as a
        /// share of the longer text's length, rounded to aPrecision: 0 for equal texts, 1 for
        /// texts with nothing in common.
        /// </summary>
        public static float CalculateError(float aPrecision, string aText, string aReference)
        {
            int vLength = Math.Max(aText.Length, aReference.Length);
            if (vLength == 0)
                return 0;
            int[] vPrevious = new int[aReference.Length + 1];
            int[] vCurrent = new int[aReference.Length + 1];
            for (int j = 0; j <= aReference.Length; j++)
                vPrevious[j] = j;
            for (int i = 1; i <= aText.Length; i++)
            {
                vCurrent[0] = i;
                for (int j = 1; j <= aReference.Length; j++)
                    vCurrent[j] = Math.Min(Math.Min(vPrevious[j] + 1, vCurrent[j - 1] + 1), vPrevious[j - 1] + (aText[i - 1] == aReference[j - 1] ? 0 : 1));
                int[] vSwap = vPrevious;
                vPrevious = vCurrent;
                vCurrent = vSwap;
            }
            return (float)Math.Round(vPrevious[aReference.Length] / (double)vLength / aPrecision) * aPrecision;
        }
    }
}
