/*
 * Row of swatch buttons that mirrors the shared favourite colour list. The constructor builds one
 * button per colour and then follows the list's add and remove events, so button i always stands
 * for colour i. A tap raises ColorSelected with that button's colour. A confirmed delete removes
 * the colour from the shared list, and the list's event then removes the button. Layout sets the
 * buttons side by side and sizes the view, and the optional scroll view's content, to fit; Dispose
 * drops the static subscriptions.
 */
namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Converters;
    using global::MonoTouch.UIKit;

    public class MTFavoriteColorView : UIView
    {
        private const float SIZE = 30;
        private const float GAP = 6;

        /// <summary>
        /// Kept in the same order as the favourite list, so its indices match
        /// FavoriteColorEvent.Index.
        /// </summary>
        private List<MTColorViewButton> colorViews;

        private EWColorSelected colorSelectedListeners;
        private UIScrollView scrollView;

        public event EWColorSelected ColorSelected {
            add {
                colorSelectedListeners += value;
            }
            remove {
                colorSelectedListeners -= value;
            }
        }

        public UIScrollView ScrollView
        {
            set
            {
                scrollView = value;
            }
        }

        public MTFavoriteColorView(RectangleF aRect)
            : base(aRect)
        {
            this.colorViews = new List<MTColorViewButton>();
            foreach (EWColor vColor in FavoriteColors.Colors)
            {
                AddButton(vColor);
            }
            FavoriteColors.ColorAdded += HandleFavoriteColorsColorAdded;
            FavoriteColors.ColorRemoved += HandleFavoriteColorsColorRemoved;
        }

        /// <summary>
        /// The favourites' buttons, in the order of the list.
        /// </summary>
        public MTColorViewButton[] Buttons
        {
            get
            {
                return colorViews.ToArray();
            }
        }

        private void AddButton(EWColor aColor)
        {
            // Each new button goes at the end, matching AddColor, which appends.
            MTColorViewButton vButton = new MTColorViewButton(new RectangleF(0, 0, SIZE, SIZE));
            vButton.Components = EWColorConverter.ToComponents(aColor);
            vButton.PressedEvent += HandleColorSelected;
            vButton.DeleteEvent += HandleColorDeleted;
            colorViews.Add(vButton);
            AddSubview(vButton);
            SetNeedsLayout();
        }

        private void HandleColorDeleted(object sender, EventArgs e)
        {
            // The button's position is the list index. The button itself is removed only when the
            // list's removal event comes back.
            FavoriteColors.RemoveColor(colorViews.IndexOf((MTColorViewButton) sender));
        }

        private void HandleColorSelected(object sender, EventArgs e)
        {
            if (colorSelectedListeners != null)
            {
                float[] vComponents = ((MTColorViewButton) sender).Components;
                // The colour is rebuilt from the button's components rather than from the list, so
                // it is exactly what the swatch shows.
                colorSelectedListeners(new EWColor(vComponents[0], vComponents[1], vComponents[2], vComponents[3]));
            }
        }

        private void HandleFavoriteColorsColorRemoved(object sender, EventArgs e)
        {
            int vIndex = ((FavoriteColorEvent) e).Index;
            // The event's index is the colour's position before removal, which is also the
            // button's position.
            colorViews[vIndex].RemoveFromSuperview();
            colorViews.RemoveAt(vIndex);
            SetNeedsLayout();
        }

        private void HandleFavoriteColorsColorAdded(object sender, EventArgs e)
        {
            AddButton(((FavoriteColorEvent) e).Color);
        }
        
        /// <summary>
        /// The buttons stand in one row; the scroll view, when given, scrolls over all of them.
        /// </summary>
        public override void LayoutSubviews()
        {
            for (int i = 0; i < colorViews.Count; i++)
            {
                // Each button takes SIZE + GAP, 36 points; for example, button 2 starts at x = 72.
                colorViews[i].Frame = new RectangleF(i * (SIZE + GAP), 0, SIZE, SIZE);
            }
            SizeF vSize = new SizeF(colorViews.Count * (SIZE + GAP), SIZE);
            // The view resizes itself to the row while keeping its origin; for example, five
            // buttons give 180 by 30.
            Frame = new RectangleF(Frame.Location, vSize);
            if (scrollView != null)
            {
                scrollView.ContentSize = vSize;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The list and its events are static, so without this a disposed view would still be
            // called whenever the favourites change.
            FavoriteColors.ColorAdded -= HandleFavoriteColorsColorAdded;
            FavoriteColors.ColorRemoved -= HandleFavoriteColorsColorRemoved;
            base.Dispose(disposing);
        }
    }
}
