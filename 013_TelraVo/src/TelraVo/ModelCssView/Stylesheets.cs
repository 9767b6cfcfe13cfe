using System.Collections.Generic;
using System.Diagnostics;

namespace TelraVo.ModelCssView
{
    /// <summary>
    /// Stylesheet source; cascade order runs from user agent to user to author.
    /// </summary>
    public enum Origin
    {
        UserAgent,
        User,
        Author
    }

    public class Stylesheets
    {
        bool useDefaultCss;

        List<StylesheetEntry> entries;
        
        public Stylesheets()
        {
            // Field starts false; the setter below is the only way to change it.
            Debug.Assert(!useDefaultCss);

            entries = new List<StylesheetEntry>();
        }

        /// <summary>
        /// Write-only switch to include the built-in default sheet as well.
        /// </summary>
        public bool alsoUseDefaultCss { set { useDefaultCss = value; } }

        public void add(string cssFileContents, string mediaType, Origin origin)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);
            Debug.Assert(mediaType != null);
            Debug.Assert(mediaType.Length != 0);

            StylesheetEntry css = new StylesheetEntry(cssFileContents, mediaType, origin);
            entries.Add(css);
        }

        public void add(string cssFileContents, Origin origin)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);

            // Empty media type, for an entry with no media restriction.
            StylesheetEntry css = new StylesheetEntry(cssFileContents, "", origin);
            entries.Add(css);
        }

        public void add(string cssFileContents, string mediaType)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);
            Debug.Assert(mediaType != null);
            Debug.Assert(mediaType.Length != 0);

            // Overloads without an origin use User.
            StylesheetEntry css = new StylesheetEntry(cssFileContents, mediaType, Origin.User);
            entries.Add(css);
        }

        public void add(string cssFileContents)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);

            StylesheetEntry css = new StylesheetEntry(cssFileContents, "", Origin.User);
            entries.Add(css);
        }

        /// <summary>
        /// One added sheet: raw text, media type and origin, kept unparsed until needed.
        /// </summary>
        internal sealed class StylesheetEntry
        {
            private string cssFileContents;
            private string mediaType;
            private Origin origin;

            internal StylesheetEntry(string contents, string media, Origin source)
            {
                cssFileContents = contents;
                mediaType = media;
                origin = source;
            }
        }
    }
}
