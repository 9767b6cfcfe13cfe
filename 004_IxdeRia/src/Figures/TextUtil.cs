using System;
using IxdeRia.Core;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Splits text into the lines it is drawn as.
    /// </summary>
    public static class TextUtil
    {
        public static string[] ToStringArray(string aText)
        {
            return (aText ?? string.Empty).Replace("\r\n", "\n").Split('\n');
        }
    }

    /// <summary>
    /// Replaces the variables a text may hold with their values: $name (the drawing's name),
    /// $date and $time (now).
    /// </summary>
    public static class ExpandTextVariables
    {
        public static string Expand(string aText, DrawingFigure aDrawing)
        {
            if (aText == null)
            {
                return null;
            }
            DateTime vNow = DateTime.Now;
            string vName = aDrawing is Figure ? ((Figure)aDrawing).Name : null;
            return aText.Replace("$name", vName ?? string.Empty).Replace("$date", vNow.ToShortDateString()).Replace("$time", vNow.ToShortTimeString());
        }
    }

    /// <summary>
    /// Settings read from the environment.
    /// </summary>
    public static class Miscellaneous
    {
        /// <summary>
        /// The environment variable aName, or aDefault when it is not set.
        /// </summary>
        public static string getSystemProperty(string aName, string aDefault)
        {
            return Environment.GetEnvironmentVariable(aName) ?? aDefault;
        }
    }
}
