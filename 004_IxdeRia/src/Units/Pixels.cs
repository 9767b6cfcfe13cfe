/*
 * Pixel unit: 72 per inch, so 72 / 2.54, about 28.35, per centimetre; labelled px.
 */
namespace IxdeRia.Units {
    public static class Pixels {
        public const float PX_PER_INCH = 72;
        public const float PX_PER_CM = PX_PER_INCH / Centimeters.CM_PER_INCH;

        public static readonly StandardUnit INSTANCE = new StandardUnit(PX_PER_INCH, PX_PER_CM, "px", "px");
    }
}
