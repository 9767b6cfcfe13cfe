/*
 * Millimetre unit: 25.4 per inch and 10 per centimetre, labelled mm.
 */
namespace IxdeRia.Units {

    public static class Millimeters {
        public const float MM_PER_INCH = 25.4f;
        public const float MM_PER_CM = 10.0f;

        public static readonly StandardUnit INSTANCE = new StandardUnit(MM_PER_INCH, MM_PER_CM, "mm", "mm");
    }
}
