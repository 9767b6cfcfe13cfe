/*
 * Dash pattern tables for stroking lines. A private list of style names sits beside a list of
 * float arrays holding the same number of entries. Public arrays named after the same styles
 * follow them.
 */
using System;

namespace IxdeRia.Graphics
{
    public static class StandardLines
    {
        private static String[] names = new String[] { "solid", "dotted", "dashed", "long_dashes", "extra_long_dashes", "dashed_dot",
            "dashed_dot_dot", "long_dashes_dot", "extra_long_dashes_dot"
    };

        /// <summary>
        /// Each row sits at the same position as its name in names; for example, names[5],
        /// "dashed_dot", lines up with {30, 20, 9.5, 12}. Adding a style means adding to both lists
        /// at the same index.
        /// </summary>
        private static float[][] styles = new float[][] {
        new float[] { 10F, 0F },
        new float[] { 9.5F, 4.75F, 0.5F, 4.75F },
        new float[] { 9F, 9.5F },
        new float[] { 15.5F, 8.5F },
        new float[] { 50F, 20F },
        new float[] { 30F, 20F, 9.5F, 12F },
        new float[] { 30F, 20F, 9.5F, 8.5F, 9.5F, 12F },
        new float[] { 30F, 20F, 15F, 8.5F, 9.5F, 8.5F }, new float[] { 50F, 20F, 12F, 20F, 9.5F, 20F } };

        /// <summary>
        /// Each public field is its own array and not a row of styles. readonly fixes only which
        /// array the field holds, so writing one of its elements changes it for every user.
        /// </summary>
        public static readonly float[] SOLID = new float[] { 10F, 0F };
        public static readonly float[] DOTTED = new float[] { 4.75F, 4.75F };
        public static readonly float[] DASHED = new float[] { 9.5F, 9.5F };
        public static readonly float[] LONG_DASHES = new float[] { 15.5F, 8.5F };
        public static readonly float[] EXTRA_LONG_DASHES = new float[] { 50F, 20F };
        public static readonly float[] DASHED_DOT = new float[] { 30F, 20F, 9.5F, 12F };
        public static readonly float[] DASHED_DOT_DOT = new float[] { 30F, 20F, 9.5F, 8.5F, 9.5F, 12F };
        public static readonly float[] LONG_DASHES_DOT = new float[] { 30F, 20F, 15F, 8.5F, 9.5F, 8.5F };
        public static readonly float[] EXTRA_LONG_DASHES_DOT = new float[] { 50F, 20F, 12F, 20F, 9.5F, 20F };

    }
}
