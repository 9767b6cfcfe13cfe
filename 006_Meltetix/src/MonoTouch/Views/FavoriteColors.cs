/*
 * Keeps one process-wide list of favourite colours. The static constructor loads it once from the
 * user defaults, or from a built-in list when nothing is stored. AddColor and RemoveColor change
 * the list, write the whole list back, and then raise ColorAdded or ColorRemoved with a
 * FavoriteColorEvent carrying the colour and its index. Views that hold one entry per colour use
 * that index to stay aligned with the list. Listeners always receive null as the sender.
 */
namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Collections.Generic;

    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Converters;
    using global::MonoTouch.Foundation;

    /// <summary>
    /// Event data shared by both list events: the colour involved and its index at the moment of
    /// the change. For a removal, the index is the position the colour had before it was removed.
    /// </summary>
    public class FavoriteColorEvent : EventArgs
    {
        private EWColor color;
        private int index;

        public FavoriteColorEvent(EWColor aColor, int aIndex)
            : base()
        {
            color = aColor;
            index = aIndex;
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

    public static class FavoriteColors
    {
        private static string DEFAULT_COLOR_LIST;
        private static List<EWColor> favoriteColors;
        private static EventHandler colorAddedListeners;
        private static EventHandler colorRemovedListeners;

        /// <summary>
        /// The key the list is stored under in the user defaults.
        /// </summary>
        private const string KEY = "FavoriteColors";

        static FavoriteColors()
        {
            DEFAULT_COLOR_LIST = "000000,FFFFFF,FF0000,00FF00,0000FF";
            // A stored string takes precedence over the built-in list of five hex entries.
            // ParseColors drops every entry for which the converter returns null, so a partly bad
            // stored value still yields its valid colours.
            ParseColors(NSUserDefaults.StandardUserDefaults.StringForKey(KEY) ?? DEFAULT_COLOR_LIST);
        }

        public static event EventHandler ColorAdded
        {
            add
            {
                colorAddedListeners += value;
            }
            remove
            {
                colorAddedListeners -= value;
            }
        }

        public static event EventHandler ColorRemoved
        {
            add
            {
                colorRemovedListeners += value;
            }
            remove
            {
                colorRemovedListeners -= value;
            }
        }

        /// <summary>
        /// Adds the colour at the end of the list and stores the list.
        /// </summary>
        public static void AddColor(EWColor aColor)
        {
            favoriteColors.Add(aColor);
            // The list is stored before listeners run, so a listener already sees the saved state.
            SaveColors();
            if (colorAddedListeners != null)
            {
                // The index is Count - 1 after the append; for example, adding to a five-colour
                // list reports index 4.
                colorAddedListeners(null, new FavoriteColorEvent(aColor, favoriteColors.Count - 1));
            }
        }

        public static void RemoveColor(int aIndex)
        {
            // The colour is read before removal so the event can carry it. An index out of range
            // throws here, before anything is changed or saved.
            EWColor vColor = favoriteColors[aIndex];
            favoriteColors.RemoveAt(aIndex);
            SaveColors();
            if (colorRemovedListeners != null)
            {
                colorRemovedListeners(null, new FavoriteColorEvent(vColor, aIndex));
            }
        }

        public static System.Collections.Generic.IEnumerable<EWColor> Colors
        {
            get
            {
                return favoriteColors;
            }
        }

        private static void ParseColors(string aColorList)
        {
            favoriteColors = new List<EWColor>();
            // Empty entries are skipped, so an empty string gives an empty list and stray commas
            // are ignored rather than failing.
            foreach (string vHex in aColorList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                EWColor vColor = EWColorConverter.FromHex(vHex);
                if (vColor != null)
                {
                    favoriteColors.Add(vColor);
                }
            }
        }

        private static void SaveColors()
        {
            // The list is written as comma-joined hex, the format ParseColors reads back.
            // Synchronize flushes it to storage at once.
            NSUserDefaults.StandardUserDefaults.SetString(string.Join(",", favoriteColors.ConvertAll(EWColorConverter.ToHex)), KEY);
            NSUserDefaults.StandardUserDefaults.Synchronize();
        }
    }
}
