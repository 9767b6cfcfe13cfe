/*
 * Metre unit: 0.0254 per inch and 0.01 per centimetre, labelled m.
 */
namespace IxdeRia.Units {
    public static class Meters {
        public const float M_PER_INCH = 0.0254f;
        public const float M_PER_CM = 0.01f;

        public static readonly StandardUnit INSTANCE = new StandardUnit(M_PER_INCH, M_PER_CM, "m", "m");
    }
}
