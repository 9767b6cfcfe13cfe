/*
 * Declares canvas extensions that set a pattern as the fill, optionally with a foreground colour.
 */
namespace IxdeRia.Graphics
{
    public static class EWPatternExtensions
    {
        public static void SetFillPattern(this EWCanvas target, EWPattern pattern)
        {
        }

        public static void SetFillPattern(this EWCanvas target, EWPattern pattern, EWColor foregroundColor)
        {
        }
    }
}
