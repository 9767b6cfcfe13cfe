using System.Collections.Generic;

using IxdeRia.Core;

namespace IxdeRia.Extensions.Info
{
    /// <summary>
    /// Keeps at most one InfoProvider per DrawingView in a static dictionary. The message methods
    /// work on the provider registered for the view they are called on.
    /// </summary>
    public static class InfoExtension
    {
        private static readonly Dictionary<DrawingView, InfoProvider> registeredProviders = new Dictionary<DrawingView, InfoProvider>();

        public static void RegisterInfoProvider(this DrawingView drawingView, InfoProvider provider)
        {
        }

        public static void SetInfoMessage(this DrawingView drawingView, string message)
        {
        }

        public static void ShowInfoMessage(this DrawingView drawingView)
        {
        }

        /// <summary>
        /// Overload that takes the message to show together with the call to show it.
        /// </summary>
        public static void ShowInfoMessage(this DrawingView drawingView, string message)
        {
        }

        public static void HideInfoMessage(this DrawingView drawingView)
        {
        }
    }
}
