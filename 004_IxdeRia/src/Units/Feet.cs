/*
 * Foot unit: 1/12 per inch and about 0.0328 (1/30.48) per centimetre, labelled ft.
 */
namespace IxdeRia.Units {
    public static class Feet {
        public const float FT_PER_INCH = 1 / 12.0f;
        public const float FT_PER_CM = 0.0328084f;

        public static readonly StandardUnit INSTANCE = new StandardUnit(FT_PER_INCH, FT_PER_CM, "ft", "ft");
    }
}
