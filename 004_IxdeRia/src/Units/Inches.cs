/*
 * Inch unit: 1 per inch and 1/2.54 per centimetre, labelled in.
 */
namespace IxdeRia.Units {
    public static class Inches {
        public const float IN_PER_CM = 0.39370078f;

        public static readonly StandardUnit INSTANCE = new StandardUnit(1, IN_PER_CM, "in", "in");
    }
}
