/*
 * Keeps, in static fields shared by every caller, the settings the move-by and scale-by commands
 * read when they run: two offsets, two scale percentages and three flags.
 * SetAdjustmentContextValueAction writes the four numbers, and MoveByAction and ScaleByAction read
 * them when invoked.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public static class AdjustmentContext {
        private static float _moveByX;
        private static float _moveByY;
        /// <summary>
        /// Starts at 10, so scaling before any value is set grows figures by 1 + 10 / 100 = 1.1.
        /// </summary>
        private static float _scaleByX = 10;
        private static float _scaleByY = 10;
        private static bool _scaleSize;
        private static bool _scaleAttributes;
        private static bool _constrainProportions = true;

        public static float MoveByX {
            get { return _moveByX; }
            // A NaN is dropped and the previous offset kept; any other float, negative or
            // infinite, is stored.
            set { if (!float.IsNaN(value)) { _moveByX = value; } }
        }

        public static float MoveByY {
            get { return _moveByY; }
            set { if (!float.IsNaN(value)) { _moveByY = value; } }
        }

        public static float ScaleByX {
            get { return _scaleByX; }
            set { if (!float.IsNaN(value)) { _scaleByX = value; } }
        }

        public static float ScaleByY {
            get { return _scaleByY; }
            set { if (!float.IsNaN(value)) { _scaleByY = value; } }
        }

        public static bool ScaleSize {
            get { return _scaleSize; }
            set { _scaleSize = value; }
        }

        public static bool ScaleAttributes {
            get { return _scaleAttributes; }
            set { _scaleAttributes = value; }
        }

        public static bool ConstrainProportions {
            get { return _constrainProportions; }
            set { _constrainProportions = value; }
        }
    }
}
