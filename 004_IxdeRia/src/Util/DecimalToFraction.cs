/*
 * A Fraction struct of two Int64 parts, built directly or by dividing an integer by a fraction or
 * a fraction by an integer; the results are not reduced.
 */
using System;

namespace IxdeRia.Util {
    public class DecimalToFraction {
        public struct Fraction {
            public static Fraction Zero = new Fraction(0,1);
            public Fraction(Int64 numerator, Int64 denominator) {
                                Numerator = numerator;
                Denominator = denominator;
            }
            public Fraction(Int64 numerator, Fraction denominator)
            {
                // n / (a / b) becomes (n * b) / a; for example, 3 / (2/5) gives 15/2.
                Numerator = numerator * denominator.Denominator;
                Denominator = denominator.Numerator;
            }
            public Fraction(Fraction numerator, Int64 denominator) {
                Numerator = numerator.Numerator;
                // (a / b) / n becomes a / (b * n); for example, (3/4) / 2 gives 3/8.
                Denominator = numerator.Denominator * denominator;
            }
            public Fraction(Fraction fraction) {
                Numerator = fraction.Numerator;
                Denominator = fraction.Denominator;
            }

            public Int64 Denominator;
            public Int64 Numerator;
        }
    }
}
