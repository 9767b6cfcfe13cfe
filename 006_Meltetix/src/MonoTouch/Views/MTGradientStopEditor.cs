namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Bar for editing gradient stops: selecting, adding and moving stops on top of a paint
    /// preview.
    /// </summary>
    public class MTGradientStopEditor : UIView
    {
        private MTPaintView paintView;
        private EWPaint paint;
        private List<MTGradientStopHandle> handles;
        private int index;

        /// <summary>
        /// Reports the index of the newly selected stop.
        /// </summary>
        private Action<int> indexChangedListeners;
        /// <summary>
        /// Reports a new stop as an offset together with its colour.
        /// </summary>
        private Action<float, EWColor> indexAddedListeners;
        /// <summary>
        /// Reports the full stop array after the stops have been moved.
        /// </summary>
        private Action<EWPaintStop[]> indexesChangedListeners;

        private UISwipeGestureRecognizer recognizer;

        /// <summary>
        /// The drag start and the latest point; the offset of a stop is taken from the difference
        /// between them.
        /// </summary>
        private PointF startPoint;
        private PointF lastPoint;

        /// <summary>
        /// True while a drag is in progress, so that touch end and cancel know a move has to be
        /// finished.
        /// </summary>
        private bool inMove = false;

        public event Action<int> IndexChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public event Action<float, EWColor> IndexAdded
        {
            add
            {
            }
            remove
            {
            }
        }

        public event Action<EWPaintStop[]> IndexesChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public MTGradientStopEditor(RectangleF aRect)
            : base(aRect)
        {
        }

        public EWPaint Paint
        {
            set
            {
            }
        }

        public int Index
        {
            set
            {
            }
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Exported so the gesture recogniser can call it through the Objective-C selector.
        /// </summary>
        [Export("HandleGesture")]
        public void HandleGesture()
        {
        }

        public override void LayoutSubviews()
        {
        }

        public void UpdateHandles()
        {
        }

        public override void TouchesBegan(NSSet touches, UIEvent aEvent)
        {
        }

        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
        }

        public override void TouchesCancelled(NSSet touches, UIEvent evt)
        {
        }
    }
}
