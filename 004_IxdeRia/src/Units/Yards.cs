/*
 * Yard unit: 1/36 per inch and 1/91.44 per centimetre, labelled yd.
 */
namespace IxdeRia.Units {
    public class Yards {
        public const float YD_PER_INCH = 1 / 36.0f;
        public const float YD_PER_CM = 1 / 91.440f;

        public static readonly StandardUnit INSTANCE = new StandardUnit(YD_PER_INCH, YD_PER_CM, "yd", "yd");
    }
}
