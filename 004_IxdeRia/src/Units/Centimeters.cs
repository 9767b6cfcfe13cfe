/*
 * Centimetre unit: 2.54 per inch and 1 per centimetre, labelled cm.
 */
namespace IxdeRia.Units {
    public static class Centimeters {
        public const float CM_PER_INCH = 2.54f;

        public static readonly StandardUnit INSTANCE = new StandardUnit(CM_PER_INCH, 1, "cm", "cm");
    }
}
