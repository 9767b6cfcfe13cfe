/*
 * Collects stylesheet texts with their media and origin, and answers style queries for elements.
 * Sheets are kept as raw text. The first style request parses only those meant for the screen and
 * keeps the result until resetCache, so a sheet added after that request is ignored until the
 * cache is reset. Each query runs a pseudo-element visitor over the parsed sheets for the element
 * and wraps the resulting inherited style as a computed style.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TelraVo.ModelCssData;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.View;
using TelraVo.ModelCssParser.Terms.CssSelector.CssSelectorPseudo;

namespace TelraVo.ModelCssView
{
    public enum Origin
    {
        UserAgent,
        User,
        Author
    }

    /// <summary>
    /// The sheets of a document and the styles they give its elements on screen.
    /// </summary>
    public class Stylesheets : ICssViewCss
    {
        bool useDefaultCss;

        /// <summary>
        /// Every sheet added, in order, whatever its media; filtering by media happens only when
        /// the cache is built.
        /// </summary>
        List<StylesheetEntry> entries;

        /// <summary>
        /// The sheets for the screen, parsed on first use and again after resetCache.
        /// </summary>
        List<global::StylesheetEntry> parsed;
        
        public Stylesheets()
        {
            Debug.Assert(!useDefaultCss);

            entries = new List<StylesheetEntry>();
        }

        public bool alsoUseDefaultCss { set { useDefaultCss = value; } }

        public void add(string cssFileContents, string mediaType, Origin origin)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);
            Debug.Assert(mediaType != null);
            Debug.Assert(mediaType.Length != 0);

            entries.Add(new StylesheetEntry(cssFileContents, mediaType, origin));
        }

        /// <summary>
        /// An empty media type counts as screen in isForScreen, so a sheet added here is always
        /// parsed.
        /// </summary>
        public void add(string cssFileContents, Origin origin)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);

            entries.Add(new StylesheetEntry(cssFileContents, "", origin));
        }

        /// <summary>
        /// Sheets added without an origin are given Origin.User.
        /// </summary>
        public void add(string cssFileContents, string mediaType)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);
            Debug.Assert(mediaType != null);
            Debug.Assert(mediaType.Length != 0);

            entries.Add(new StylesheetEntry(cssFileContents, mediaType, Origin.User));
        }

        public void add(string cssFileContents)
        {
            Debug.Assert(cssFileContents != null);
            Debug.Assert(cssFileContents.Length != 0);

            entries.Add(new StylesheetEntry(cssFileContents, "", Origin.User));
        }

        public ICssStyleDeclaration getComputedStyle(IDomElement domElement, string pseudoElement)
        {
            // A null pseudoElement uses the shared empty set; any other name becomes a one-entry
            // set.
            return new ComputedStyle(style(domElement, pseudoElement == null
                ? CssDataFactory.emptyPseudoElements : new PseudoElementData(new string[] { pseudoElement })));
        }

        public ICssStyleDeclaration getSpecifiedStyle(IDomElement domElement, PseudoElements pseudos)
        {
            return new ComputedStyle(style(domElement, new PseudoElementData(CSS.PSEUDO_ELEMENTS).select(pseudos)));
        }

        /// <summary>
        /// No rule matches an anonymous box, so it inherits from the parent and takes initial
        /// values.
        /// </summary>
        public ICssStyleDeclaration getSpecifiedAnonymousChildStyle(IDomElement parentDomElement, PseudoElements pseudos)
        {
            return new ComputedStyle(new InheritedStyle(style(parentDomElement, new PseudoElementData(CSS.PSEUDO_ELEMENTS).select(pseudos)), new CascadeIndex()));
        }

        public void resetCache()
        {
            parsed = null;
        }

        InheritedStyle style(IDomElement domElement, ICssPseudoElementData pseudoElements)
        {
            // Rebuilt only when null, that is on the first request and again after resetCache.
            if (parsed == null)
            {
                parsed = new List<global::StylesheetEntry>();
                foreach (StylesheetEntry vEntry in entries)
                    if (vEntry.isForScreen)
                        parsed.Add(vEntry.parse());
            }
            // The second argument is true exactly when the element has no parent.
            return new PseudoElementVisitor<ElementClassList>(pseudoElements, parsed).visit(new ElementMatch(domElement, domElement.parent == null));
        }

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

            /// <summary>
            /// True for no media type, or a list of them that holds all or screen.
            /// </summary>
            internal bool isForScreen
            {
                get
                {
                    // Names are split on commas, trimmed and compared case-sensitively. "print,
                    // screen" passes on its second name, while "" and "  " pass through the final
                    // length check. "print" and "Screen" fail.
                    foreach (string vMedium in mediaType.Split(','))
                        if (vMedium.Trim() == "all" || vMedium.Trim() == "screen")
                            return true;
                    return mediaType.Trim().Length == 0;
                }
            }

            internal global::StylesheetEntry parse()
            {
                // Each call parses the text afresh; style calls this only while rebuilding its
                // cache.
                return new global::StylesheetEntry(new StylesheetData(new CssLoader().load(cssFileContents).stylesheet), origin);
            }
        }
    }
}
