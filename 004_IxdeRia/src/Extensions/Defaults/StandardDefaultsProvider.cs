/*
 * A DefaultsProvider that keeps default values by key in a dictionary, exposed through
 * DefaultsDictionary; registering with a view or unregistering from it changes nothing.
 */
using System.Collections.Generic;

using IxdeRia.Core;

namespace IxdeRia.Extensions.Defaults
{
    public class StandardDefaultsProvider : DefaultsProvider
    {
        private readonly Dictionary<string, object> defaults;

        public Dictionary<string, object> DefaultsDictionary
        {
            get { return defaults; }
        }

        public StandardDefaultsProvider()
        {
            defaults = new Dictionary<string, object>();
        }

        public void Register(DrawingView aDrawingView)
        {
        }

        public void Unregister(DrawingView aDrawingView)
        {
        }

        public void SetValue(string aKey, object aDefaultValue)
        {
            // A later value for the same key replaces the earlier one; a null key makes Dictionary
            // throw ArgumentNullException.
            defaults[aKey] = aDefaultValue;
        }
    }
}
