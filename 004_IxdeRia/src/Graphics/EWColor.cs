using System;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// A mutable colour with red, green, blue and alpha channels from 0 to 255. The float
    /// constructors take channels from 0 to 1; the int constructor takes 0xRRGGBB and is opaque.
    /// </summary>
    public partial class EWColor
    {
        private int r;
        private int g;
        private int b;
        private int a;

        /// <summary>
        /// Opaque black.
        /// </summary>
        public EWColor() : this(0, 0, 0, 255, true)
        {
        }

        /// <summary>
        /// aRgb holds red in bits 16 to 23, green in 8 to 15 and blue in 0 to 7; alpha is 255.
        /// </summary>
        public EWColor(int aRgb) : this((aRgb >> 16) & 0xFF, (aRgb >> 8) & 0xFF, aRgb & 0xFF, 255, true)
        {
        }

        public EWColor(float aRed, float aGreen, float aBlue) : this(aRed, aGreen, aBlue, 1f)
        {
        }

        public EWColor(float aRed, float aGreen, float aBlue, float aAlpha)
            : this(ToByte(aRed), ToByte(aGreen), ToByte(aBlue), ToByte(aAlpha), true)
        {
        }

        private EWColor(int aRed, int aGreen, int aBlue, int aAlpha, bool aBytes)
        {
            r = aRed;
            g = aGreen;
            b = aBlue;
            a = aAlpha;
        }

        /// <summary>
        /// aArgb holds alpha in its top byte, then red, green and blue.
        /// </summary>
        public static EWColor FromArgb(int aArgb)
        {
            return new EWColor((aArgb >> 16) & 0xFF, (aArgb >> 8) & 0xFF, aArgb & 0xFF, (aArgb >> 24) & 0xFF, true);
        }

        /// <summary>
        /// Channels from 0 to 255, opaque.
        /// </summary>
        public static EWColor FromArgb(int aRed, int aGreen, int aBlue)
        {
            return FromArgb(255, aRed, aGreen, aBlue);
        }

        /// <summary>
        /// Channels from 0 to 255, alpha first.
        /// </summary>
        public static EWColor FromArgb(int aAlpha, int aRed, int aGreen, int aBlue)
        {
            return new EWColor(aRed, aGreen, aBlue, aAlpha, true);
        }

        public int R { get { return r; } }

        public int G { get { return g; } }

        public int B { get { return b; } }

        public int A { get { return a; } }

        /// <summary>
        /// Takes over the four channels of aSource, so every holder of this instance sees them.
        /// </summary>
        public void Copy(EWColor aSource)
        {
            r = aSource.r;
            g = aSource.g;
            b = aSource.b;
            a = aSource.a;
        }

        private static int ToByte(float aValue)
        {
            return (int)Math.Round(Math.Min(1f, Math.Max(0f, aValue)) * 255f);
        }

        public override string ToString()
        {
            return "EWColor(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }
}
