using System.Collections.Generic;

using IxdeRia.Core;

namespace IxdeRia.Extensions.Defaults
{
    /// <summary>
    /// Keeps at most one DefaultsProvider per DrawingView, stored in a static dictionary. Entries
    /// stay alive as long as the application, unless they are removed.
    /// </summary>
    public static class DefaultsExtension
    {
        private static readonly Dictionary<DrawingView, DefaultsProvider> _providers = new Dictionary<DrawingView, DefaultsProvider>();
        /// <summary>
        /// A shared empty dictionary; callers must not add to it, since every user sees the same
        /// instance.
        /// </summary>
        private static readonly Dictionary<string, object> EMPTY_DICTIONARY = new Dictionary<string, object>();

        public static void RegisterDefaultsProvider(this DrawingView aDrawingView, DefaultsProvider aProvider)
        {
        }

        public static void SetDefaultValue(this DrawingView aDrawingView, string aKey, object aValue)
        {
        }
    }
}
