/*
 * Adds auto-scrolling to drawing-view interaction: while a drag stays near the top or left edge,
 * the view scrolls in steps from a callback that subclasses schedule. Drag, end, cancel and the
 * callback all run under one lock, which guards the last points and the two scroll amounts. Each
 * drag records its points and recomputes the scroll amounts from the first point. If a scroll is
 * needed and no callback is pending, it schedules one. The callback moves the magnet, scrolls,
 * recomputes and reschedules, so scrolling repeats until the pointer leaves the edge zone.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public abstract class ScrollAwareDrawingViewDelegate : StandardDrawingViewDelegate
    {
        private readonly object autoScrollLock = new object();

        private float scrollX;

        private float scrollY;

        /// <summary>
        /// Points of the latest start or drag; the callback reuses them, since it gets no points of
        /// its own.
        /// </summary>
        protected EWPoint[] lastMovedViewPoints;

        /// <summary>
        /// Distance in view coordinates from the top or left edge within which a drag scrolls;
        /// defaults to 10.
        /// </summary>
        private int distanceFromEdgeToScroll = 10;

        protected abstract bool CallbackScheduled { get; }

        protected ScrollAwareDrawingViewDelegate(NativeDrawingView aNativeView) : base(aNativeView)
        {
        }

        public override void StartInteraction(EWPoint[] aViewPoints)
        {
            base.StartInteraction(aViewPoints);

            lastMovedViewPoints = aViewPoints;
        }

        public override void DragInteraction(EWPoint[] aViewPoints)
        {
            base.DragInteraction(aViewPoints);

            lock (autoScrollLock)
            {
                lastMovedViewPoints = aViewPoints;

                CheckForScrollingAfterMove(aViewPoints);

                if ((scrollX != 0 || scrollY != 0) && !CallbackScheduled)
                {
                    ScheduleCallback(kScrollCallbackSeconds);
                }
            }
        }

        public override void EndInteraction(EWPoint[] aViewPoints, int aCount, bool aFinal)
        {
            lock (autoScrollLock)
            {
                CheckForScrollingAfterMove(aViewPoints);

                EnsureScrollingDone();

                base.EndInteraction(aViewPoints, aCount, aFinal);
            }
        }

        public override void CancelInteraction()
        {
            lock (autoScrollLock)
            {
                CancelCallback();

                base.CancelInteraction();
            }
        }

        protected abstract void ScheduleCallback(float aSeconds);

        protected abstract void CancelCallback();

        protected abstract void EnsureScrollingDone();

        protected void ScrollCallbackImpl()
        {
            lock (autoScrollLock)
            {
                if (scrollX != 0 || scrollY != 0)
                {
                    MoveMagnet(lastMovedViewPoints);

                    TDView().ScrollBy(scrollX, scrollY);

                    CheckForScrollingAfterMove(lastMovedViewPoints);

                    if ((scrollX != 0 || scrollY != 0) && !CallbackScheduled)
                    {
                        ScheduleCallback(kScrollCallbackSeconds);
                    }
                }
            }
        }

        public int DistanceFromEdgeForScroll
        {
            set => distanceFromEdgeToScroll = value;
        }

        /// <summary>
        /// Only the first point counts. Example with the default distance 10: a point at (4, 50)
        /// gives scrollX 10 and scrollY 0. Only the top and left edges start a scroll.
        /// </summary>
        private void CheckForScrollingAfterMove(EWPoint[] vLastMovedViewPoints)
        {
            var mouseX = vLastMovedViewPoints[0].x;
            var mouseY = vLastMovedViewPoints[0].y;

            if (mouseY <= distanceFromEdgeToScroll)
            {
                scrollY = 10;
            }
            else
            {
                scrollY = 0;
            }

            if (mouseX <= distanceFromEdgeToScroll)
            {
                scrollX = 10;
            }
            else
            {
                scrollX = 0;
            }
        }
    }
}
