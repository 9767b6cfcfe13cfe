/*
 * Keeps one DefaultsProvider for each DrawingView in a static map shared by all views, and passes
 * default values on to it. Registering replaces any earlier provider of that view: the old one is
 * unregistered before the new one is stored and registered. SetDefaultValue needs that
 * registration first, or the value is dropped.
 */
using System.Collections.Generic;

using IxdeRia.Core;

namespace IxdeRia.Extensions.Defaults
{
    public static class DefaultsExtension
    {
        /// <summary>
        /// Keys are views, compared by their own equality. Entries are only ever added or replaced
        /// here, never removed.
        /// </summary>
        private static readonly Dictionary<DrawingView, DefaultsProvider> _providers = new Dictionary<DrawingView, DefaultsProvider>();
        private static readonly Dictionary<string, object> EMPTY_DICTIONARY = new Dictionary<string, object>();

        /// <summary>
        /// Replaces the view's provider, if it has one.
        /// </summary>
        public static void RegisterDefaultsProvider(this DrawingView aDrawingView, DefaultsProvider aProvider)
        {
            DefaultsProvider vOld;
            if (_providers.TryGetValue(aDrawingView, out vOld))
            {
                // The old provider is told first, so it can undo its registration before the new
                // provider takes the view.
                vOld.Unregister(aDrawingView);
            }
            // The indexer overwrites an existing key instead of throwing, as Add would.
            _providers[aDrawingView] = aProvider;
            aProvider.Register(aDrawingView);
        }

        /// <summary>
        /// Does nothing for a view with no provider.
        /// </summary>
        public static void SetDefaultValue(this DrawingView aDrawingView, string aKey, object aValue)
        {
            DefaultsProvider vProvider;
            if (_providers.TryGetValue(aDrawingView, out vProvider))
            {
                vProvider.SetValue(aKey, aValue);
            }
        }
    }
}
