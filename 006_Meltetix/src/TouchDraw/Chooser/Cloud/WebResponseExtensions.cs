/*
 * Static class holding two one-character separator arrays, one for '&' and one for '=', set up in
 * its static constructor.
 */
namespace Meltetix.TouchDraw.Chooser.Cloud
{
    public static class WebResponseExtensions
    {
        private static char[] AmpersandChars;
        private static char[] EqualsChars;

        static WebResponseExtensions()
        {
            AmpersandChars = new[] { '&' };
            EqualsChars = new[] { '=' };
        }
    }
}
