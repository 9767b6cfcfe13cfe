/*
 * Attaches at most one InfoProvider to each DrawingView through a static map and forwards message
 * calls to it. RegisterInfoProvider unregisters the view's earlier provider, then stores and
 * registers the new one. The set, show and hide methods look the provider up on every call, so
 * they act on whichever provider is current. ShowInfoMessage with a message sets the text first
 * and then shows it.
 */
using System.Collections.Generic;

using IxdeRia.Core;

namespace IxdeRia.Extensions.Info
{
    public static class InfoExtension
    {
        /// <summary>
        /// Entries are only added or replaced, never removed, so a view keeps its last provider.
        /// </summary>
        private static readonly Dictionary<DrawingView, InfoProvider> registeredProviders = new Dictionary<DrawingView, InfoProvider>();

        /// <summary>
        /// Replaces the view's provider, if it has one.
        /// </summary>
        public static void RegisterInfoProvider(this DrawingView drawingView, InfoProvider provider)
        {
            InfoProvider old;
            if (registeredProviders.TryGetValue(drawingView, out old))
            {
                // The old provider undoes its registration first, so it can take down what it put
                // on the view before the new one arrives.
                old.Unregister(drawingView);
            }
            registeredProviders[drawingView] = provider;
            provider.Register(drawingView);
        }

        /// <summary>
        /// The message methods do nothing for a view with no provider.
        /// </summary>
        public static void SetInfoMessage(this DrawingView drawingView, string message)
        {
            InfoProvider provider;
            if (registeredProviders.TryGetValue(drawingView, out provider))
            {
                provider.Message = message;
            }
        }

        public static void ShowInfoMessage(this DrawingView drawingView)
        {
            InfoProvider provider;
            if (registeredProviders.TryGetValue(drawingView, out provider))
            {
                provider.Show();
            }
        }

        public static void ShowInfoMessage(this DrawingView drawingView, string message)
        {
            // The text is set before Show, so the provider shows the new message and not the one
            // it held before.
            drawingView.SetInfoMessage(message);
            drawingView.ShowInfoMessage();
        }

        public static void HideInfoMessage(this DrawingView drawingView)
        {
            InfoProvider provider;
            if (registeredProviders.TryGetValue(drawingView, out provider))
            {
                provider.Hide();
            }
        }
    }
}
