/*
 * Carries the text of a style element together with its media descriptor.
 */
using System.Diagnostics;

using TelraVo.ModelCssData;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;

namespace TelraVo.ModelCssView
{
    public static class CssFactory
    {
        public class StyleElement
        {
            internal string mediaDescriptorValue;
            internal string cssContentValue;

            /// <summary>
            /// Both arguments must be non-null and non-empty, but only DEBUG builds check this; a
            /// release build stores whatever it is given.
            /// </summary>
            public StyleElement(string mediaDescriptor, string cssContent)
            {
                Debug.Assert(mediaDescriptor != null);
                Debug.Assert(cssContent != null);
                Debug.Assert(mediaDescriptor.Length != 0);
                Debug.Assert(cssContent.Length != 0);

                mediaDescriptorValue = mediaDescriptor;
                cssContentValue = cssContent;
            }

            public string mediaDescriptor { get { return mediaDescriptorValue; } }
            public string cssContent { get { return cssContentValue; } }
        }
    }
}
