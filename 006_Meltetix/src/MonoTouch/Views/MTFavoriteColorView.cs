namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using IxdeRia.Graphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Scrollable row of favourite colour buttons; a tap selects a colour and the delete event
    /// removes one.
    /// </summary>
    public class MTFavoriteColorView : UIView
    {
        private List<MTColorViewButton> colorViews;

        private EWColorSelected colorSelectedListeners;
        private UIScrollView scrollView;

        public event EWColorSelected ColorSelected {
            add {
            }
            remove {
            }
        }

        public UIScrollView ScrollView
        {
            set
            {
            }
        }

        public MTFavoriteColorView(RectangleF aRect)
            : base(aRect)
        {
            // The list starts empty; buttons are added as favourites are added.
            this.colorViews = new List<MTColorViewButton>();
        }

        private void HandleColorDeleted(object sender, EventArgs e)
        {
        }

        private void HandleColorSelected(object sender, EventArgs e)
        {
        }

        private void HandleFavoriteColorsColorRemoved(object sender, EventArgs e)
        {
        }

        private void HandleFavoriteColorsColorAdded(object sender, EventArgs e)
        {
        }
        
        public override void LayoutSubviews()
        {
        }

        /// <summary>
        /// Overridden, so it can detach from the static favourite-colour events and keep the view
        /// from being held after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
    }
}
