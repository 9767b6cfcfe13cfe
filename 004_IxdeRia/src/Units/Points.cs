/*
 * Point unit: 72 per inch, so 72 / 2.54, about 28.35, per centimetre; labelled pt.
 */
namespace IxdeRia.Units {
    public static class Points {
        public const float PT_PER_INCH = 72;
        public const float PT_PER_CM = PT_PER_INCH / Centimeters.CM_PER_INCH;

        public static readonly StandardUnit INSTANCE = new StandardUnit(PT_PER_INCH, PT_PER_CM, "pt", "pt");
    }
}
