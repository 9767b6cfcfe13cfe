/*
 * Kilometre unit: 2.54e-5 per inch and 1e-5 per centimetre, labelled km.
 */
namespace IxdeRia.Units {
    public static class Kilometers {
        public const float KM_PER_INCH = 2.5399999E-05f;
        public const float KM_PER_CM = 1E-05f;

        public static readonly StandardUnit INSTANCE = new StandardUnit(KM_PER_INCH, KM_PER_CM, "km", "km");
    }
}
