/*
 * Holds the built-in patterns, 8-unit tiles made in the static constructor, with two parallel
 * arrays pairing each name with its pattern.
 */
using IxdeRia.Graphics.Patterns;

namespace IxdeRia.Graphics
{
    public static class StandardPatterns
    {
        private static string[] names;
        private static EWPattern[] patterns;

        public static readonly EWPattern DarkUpwardDiagonal;
        public static readonly EWPattern LargeGrid;

        private static void BuildIndex()
        {
            names = new string[] { "dark_upward_diagonal", "large_grid" };
            patterns = new EWPattern[] { DarkUpwardDiagonal, LargeGrid };
        }

        static StandardPatterns()
        {
            DarkUpwardDiagonal = new DarkUpwardDiagonal(8);
            LargeGrid = new LargeGrid(8);
            // It must run after the patterns are created, or the index array would hold nulls.
            BuildIndex();
        }
    }
}
