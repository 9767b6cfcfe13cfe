namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Collections.Generic;

    using IxdeRia.Graphics;

    /// <summary>
    /// Event data for a favourite colour and its position in the list.
    /// </summary>
    public class FavoriteColorEvent : EventArgs
    {
        private EWColor color;
        private int index;

        public FavoriteColorEvent(EWColor aColor, int aIndex)
            : base()
        {
        }

        public EWColor Color
        {
            get
            {
                return color;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
        }
    }

    /// <summary>
    /// Process-wide favourite colour list; listeners are told when a colour is added or removed.
    /// </summary>
    public static class FavoriteColors
    {
        private static string DEFAULT_COLOR_LIST;
        private static List<EWColor> favoriteColors;
        private static EventHandler colorAddedListeners;
        private static EventHandler colorRemovedListeners;

        public static event EventHandler ColorAdded
        {
            add
            {
            }
            remove
            {
            }
        }

        public static event EventHandler ColorRemoved
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers must not hold it across changes.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<EWColor> Colors
        {
            get
            {
                return favoriteColors;
            }
        }

        /// <summary>
        /// Fills the list from a stored string; the default list string is used to seed it.
        /// </summary>
        private static void ParseColors(string aColorList)
        {
        }

        private static void SaveColors()
        {
        }
    }
}
