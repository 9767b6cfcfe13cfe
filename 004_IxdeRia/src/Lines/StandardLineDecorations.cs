using System;

namespace IxdeRia.Lines
{
	/// <summary>
	/// A collection of standard line decorations.
	/// </summary>
	public static class StandardLineDecorations
	{
		/// <summary>
		/// Human-readable labels for the standard decorations, beginning with "None".
		/// </summary>
		private static String[] names = {"None", "Arrow", "Hollow Arrow", "Circle", "Hollow Circle", "Diamond",
				"Hollow Diamond", "Square", "Hollow Square", "Slim Arrow", "Line Arrow", "Measurement Arrow",
				"Measurement Line", "Crow's Feet", "Crow's Feet with Line", "Crow's Feet with Circle", "Line with Circle",
				"Line with Single Line", "Line with Line", "Line with Triple Line", "Circle Intersecting Line",};

		/// <summary>
		/// The standard decoration instances collected into one array, beginning with NONE.
		/// </summary>
		private static LineDecoration[] decorations => new LineDecoration[]
				{
				NONE,
				ARROW,
				HOLLOW_ARROW,
				CIRCLE,
				HOLLOW_CIRCLE,
				DIAMOND,
				HOLLOW_DIAMOND,
				SQUARE,
				HOLLOW_SQUARE,
				SLIM_ARROW,
				LINE_ARROW,
				MEASUREMENT_ARROW,
				MEASUREMENT_LINE,
				CROWS_FEET,
				CROWS_FEET_WITH_LINE,
				CROWS_FEET_WITH_CIRCLE,
				LINE_WITH_CIRCLE,
				LINE_WITH_SINGLE_LINE,
				LINE_WITH_LINE,
				LINE_WITH_TRIPLE_LINE,
				INSERSECTING_CIRCLE,
		};
		
		/// <summary>
		/// Every field below holds one shared instance, so any state set on it is seen by every
		/// line that uses that decoration.
		/// </summary>
		public static readonly LineDecoration NONE = new AbstractLineDecoration();

		/**
		 * An arrow
		 */
		public static readonly LineDecoration ARROW = new ArrowDecoration();

		public static readonly LineDecoration HOLLOW_ARROW = new HollowArrowDecoration();

		/**
		 * A circle
		 */
		public static readonly LineDecoration CIRCLE = new CircleDecoration();

		public static readonly LineDecoration HOLLOW_CIRCLE = new HollowCircleDecoration();

		/**
		 * A diamond
		 */
		public static readonly LineDecoration DIAMOND = new DiamondDecoration();

		public static readonly LineDecoration HOLLOW_DIAMOND = new HollowDiamondDecoration();

		/**
		 * A square
		 */
		public static readonly LineDecoration SQUARE = new SquareDecoration();

		public static readonly LineDecoration HOLLOW_SQUARE = new HollowSquareDecoration();

		/**
		 * A slim arrow (UML notation for inheritance is a hollow triangle).
		 */
		public static readonly LineDecoration SLIM_ARROW = new SlimArrowDecoration();

		/**
		 * A UML arrow.
		 */
		public static readonly LineDecoration LINE_ARROW = new LineArrowDecoration();

		/// <summary>
		/// Both measurement decorations are separate types, not options on one type.
		/// </summary>
		public static readonly LineDecoration MEASUREMENT_ARROW = new MeasurementArrowDecoration();

		public static readonly LineDecoration MEASUREMENT_LINE = new MeasurementLineDecoration();

		/**
		 * For representing one-to-many in crows-foo notation for ER diagrams.
		 */
		public static readonly LineDecoration CROWS_FEET = new CrowsFeetDecoration();

		/// <summary>
		/// The crow's-feet variants are distinct classes that share no instance with CROWS_FEET.
		/// </summary>
		public static readonly LineDecoration CROWS_FEET_WITH_LINE = new CrowsFeetLineDecoration();

		public static readonly LineDecoration CROWS_FEET_WITH_CIRCLE = new CrowsFeetWithCircle();

		/**
		 * For representing zero-to-one in crows-foo notation for ER diagrams.
		 */
		public static readonly LineDecoration LINE_WITH_CIRCLE = new LineWithCircle();

		/**
		 * For representing exactly-one in crows-foo notation for ER diagrams.
		 */
		public static readonly LineDecoration LINE_WITH_SINGLE_LINE = new LineWithSingleLine();

		public static readonly LineDecoration LINE_WITH_LINE = new LineWithLine();

		public static readonly LineDecoration LINE_WITH_TRIPLE_LINE = new LineWithTripleLine();

		public static readonly LineDecoration INSERSECTING_CIRCLE = new IntersectingCircle();

		/// <summary>
		/// The id a decoration is stored by: its place in the list, 0 being NONE.
		/// </summary>
		public static int IdOf(LineDecoration aDecoration)
		{
			return Array.IndexOf(decorations, aDecoration);
		}

		/// <summary>
		/// The decoration stored by aId; null for NONE or an unknown id.
		/// </summary>
		public static LineDecoration WithId(int aId)
		{
			return aId > 0 && aId < decorations.Length ? decorations[aId] : null;
		}
	}
}
