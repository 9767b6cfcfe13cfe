/*
 * An immutable unit of measure: pixels per unit, major spacing, subdivisions, names, units per
 * inch and per centimetre, and whether it is metric, all fixed at construction. Changing any field
 * means building a new unit, as the unit actions do by copying the fields they keep. The second
 * constructor derives pixels per unit, major spacing, a subdivision count of 10 and the metric
 * flag from the unit's size alone.
 */
using System;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Units {
	public class StandardUnit : UnitOfMeasure {
		public static readonly float MIN_TICK_SPACING = 10;
		public static readonly float[] SINGLE_TICK = new float[] {1};

		readonly string abreviation;
		readonly float[] defaultTicks;
		readonly bool isMetric;
		readonly float major;
		readonly string name;
		readonly float ppu;
		readonly int subdivisions;
		readonly float upc;
		readonly float upi;

		/// <summary>
		/// Takes every field as given and checks none of them.
		/// </summary>
		public StandardUnit(float aPPU, float aMajor, int aSubdivisions, string aAbreviation, string aName, float aUnitsPerInch, float aUnitsPerCentimeter, bool aIsMetric) {
			this.major = aMajor;
			this.subdivisions = aSubdivisions;
			this.abreviation = aAbreviation;
			this.name = aName;
			this.ppu = aPPU;
			this.upi = aUnitsPerInch;
			this.upc = aUnitsPerCentimeter;
			this.isMetric = aIsMetric;
		}
		
		/// <summary>
		/// A unit given by its size: at 72 pixels per inch a unit is 72 / aUnitsPerInch pixels. The
		/// unit is metric when a centimetre is a power of ten of it, and its major spacing is the
		/// power of ten of units nearest to an inch, split in ten.
		/// </summary>
		public StandardUnit(float aUnitsPerInch, float aUnitsPerCentimeter, string aAbreviation, string aName) : this(
			Pixels.PX_PER_INCH / aUnitsPerInch, (float)Math.Pow(10, Math.Round(Math.Log10(aUnitsPerInch))), 10, aAbreviation, aName,
			aUnitsPerInch, aUnitsPerCentimeter, IsPowerOfTen(aUnitsPerCentimeter)
		) {
		}

		/// <summary>
		/// Tests whether the base-10 exponent is within 1e-4 of a whole number, which absorbs float
		/// error. For example, 10 per centimetre gives exponent 1 (metric), while 2.54 gives about
		/// 0.405 (not metric). Zero or a negative value gives an infinite or NaN exponent, and the
		/// test is false. With 25.4 units per inch and 10 per centimetre, the derived unit spans 72
		/// / 25.4 ≈ 2.83 pixels, with major 10^round(1.405) = 10, and it is metric.
		/// </summary>
		private static bool IsPowerOfTen(float aValue) {
			double vExponent = Math.Log10(aValue);
			return Math.Abs(vExponent - Math.Round(vExponent)) < 1e-4;
		}

        /// <summary>
        /// Copies every field of any UnitOfMeasure into a new StandardUnit.
        /// </summary>
        public StandardUnit(UnitOfMeasure aUnit) : this(
			aUnit.PixelsPerUnit, aUnit.Major, aUnit.Subdivisions, aUnit.Abreviation, aUnit.Name, aUnit.UnitsPerInch, aUnit.UnitsPerCentimeter, aUnit.IsMetric
		) {
		}

		public float Major {
			get {
				return this.major;
			}
		}
		
		public int Subdivisions {
			get {
				return this.subdivisions;
			}
		}
		
		public string Abreviation {
			get {
				return this.abreviation;
			}
		}
		
		public string Name {
			get {
				return this.name;
			}
		}
		
		public float PixelsPerUnit {
			get {
				return this.ppu;
			}
		}
		
		public float UnitsPerInch {
			get {
				return this.upi;
			}
		}
		
		public float InchesPerUnit {
			get {
				// Reciprocal of units per inch; a value of 0 gives infinity under float division.
				return 1 / this.upi;
			}
		}
		
		public float UnitsPerCentimeter {
			get {
				return this.upc;
			}
		}
		
		public float CentimetersPerUnit {
			get {
				// Reciprocal of units per centimetre; zero units per centimetre gives infinity.
				return 1 / this.upc;
			}
		}
		
		public bool IsMetric {
			get {
				return this.isMetric;
			}
		}

		public float ValueForPixels(float aPixels) {
			// Converts pixels to units. For example, 144 pixels at 72 pixels per unit give 2
			// units.
			return aPixels / this.ppu;
		}
	}
}
