/*
 * Editor strip for a gradient's stops: a preview of the paint with one handle per stop below it.
 * It never changes the paint itself. Instead it reports what the user did: IndexChanged when a
 * stop is selected, IndexAdded when a tap lands between handles (with the colour interpolated
 * there), and IndexesChanged when a drag or a swipe removal produces a new stop array. The owner
 * then sets Paint and Index back. StopsOf and WithStops convert between a paint and a flat stop
 * array ordered by offset, whose first and last entries are the start and end colours. Only inner
 * stops can be moved or removed.
 */
namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.ObjCRuntime;
    using global::MonoTouch.UIKit;

    public class MTGradientStopEditor : UIView
    {
        private MTPaintView paintView;
        private EWPaint paint;
        private List<MTGradientStopHandle> handles;
        private int index;

        private Action<int> indexChangedListeners;
        private Action<float, EWColor> indexAddedListeners;
        private Action<EWPaintStop[]> indexesChangedListeners;

        private UISwipeGestureRecognizer recognizer;

        private PointF startPoint;
        private PointF lastPoint;

        /// <summary>
        /// True only while the handle of an inner stop is being dragged.
        /// </summary>
        private bool inMove = false;

        public event Action<int> IndexChanged
        {
            add
            {
                indexChangedListeners += value;
            }
            remove
            {
                indexChangedListeners -= value;
            }
        }

        public event Action<float, EWColor> IndexAdded
        {
            add
            {
                indexAddedListeners += value;
            }
            remove
            {
                indexAddedListeners -= value;
            }
        }

        public event Action<EWPaintStop[]> IndexesChanged
        {
            add
            {
                indexesChangedListeners += value;
            }
            remove
            {
                indexesChangedListeners -= value;
            }
        }

        public MTGradientStopEditor(RectangleF aRect)
            : base(aRect)
        {
            handles = new List<MTGradientStopHandle>();
        }

        /// <summary>
        /// The stops of a paint, by offset: a gradient's start colour at 0, its inner stops, its end
        /// colour at 1; any other paint runs from its colour to its end colour.
        /// </summary>
        public static EWPaintStop[] StopsOf(EWPaint aPaint)
        {
            // A paint that is not a gradient gives two stops; a gradient with n inner stops gives
            // n + 2.
            List<EWPaintStop> vStops = new List<EWPaintStop> { new EWPaintStop(0, aPaint.Color) };
            EWGradientPaint vGradient = aPaint as EWGradientPaint;
            if (vGradient != null)
            {
                for (int i = 0; i < vGradient.NumberOfStops; i++)
                {
                    vStops.Add(new EWPaintStop(vGradient.Offsets[i], vGradient.Colors[i]));
                }
            }
            // A null end colour falls back to the start colour.
            vStops.Add(new EWPaintStop(1, aPaint.ColorGradientEndColor ?? aPaint.Color));
            return vStops.ToArray();
        }

        /// <summary>
        /// A gradient like aPaint through the stops, put in order of offset: the first is its
        /// start colour, the last its end colour.
        /// </summary>
        public static EWPaint WithStops(EWPaint aPaint, EWPaintStop[] aStops)
        {
            // Sorting first lets callers pass stops in any order, for example after a drag moved
            // one stop past another.
            EWPaintStop[] vStops = aStops.OrderBy(_ => _.Offset).ToArray();
            // A paint that is not a gradient is converted first, so its angle and its start and
            // end settings can be copied.
            EWGradientPaint vGradient = aPaint as EWGradientPaint ?? (EWGradientPaint) aPaint.changePaintType(EWPaintType.PAINT_TYPE_GRADIENT);
            // Everything between the first and last sorted stops becomes an inner stop; with
            // exactly two stops, the inner arrays are empty.
            EWPaintStop[] vInner = vStops.Skip(1).Take(vStops.Length - 2).ToArray();
            return new EWGradientPaint(vGradient.Angle, vStops[0].Color, vGradient.StartType, vGradient.StartRadius, vGradient.StartPoint,
                                       vStops[vStops.Length - 1].Color, vGradient.EndType, vGradient.EndRadius,
                                       vInner.Select(_ => _.Offset).ToArray(), vInner.Select(_ => _.Color).ToArray());
        }

        public EWPaint Paint
        {
            set
            {
                paint = value;
                UpdateHandles();
            }
        }

        public int Index
        {
            set
            {
                index = value;
                UpdateHandles();
            }
        }

        /// <summary>
        /// The paint's preview across the top, the stops' handles below it; a swipe removes the
        /// selected stop.
        /// </summary>
        public void Initialize()
        {
            // The preview leaves 10 points on each side and 27 at the bottom for the handles. It
            // is sized from Bounds, so Initialize must run once the frame is set.
            paintView = new MTPaintView(new RectangleF(10, 0, Bounds.Width - 20, Bounds.Height - 27)) { BorderVisible = true };
            AddSubview(paintView);
            recognizer = new UISwipeGestureRecognizer(this, new Selector("HandleGesture"));
            AddGestureRecognizer(recognizer);
            UpdateHandles();
        }

        [Export("HandleGesture")]
        public void HandleGesture()
        {
            EWPaintStop[] vStops = StopsOf(paint);
            int vRemoved = index;
            // The first and last stops are the gradient's ends and cannot be removed. After a
            // removal, the selection moves to the stop before the removed one.
            if (vRemoved > 0 && vRemoved < vStops.Length - 1 && indexesChangedListeners != null)
            {
                // The array passed on leaves out the removed stop; the owner applies it and sets
                // Paint again.
                indexesChangedListeners(vStops.Where((_, i) => i != vRemoved).ToArray());
                if (indexChangedListeners != null)
                {
                    indexChangedListeners(vRemoved - 1);
                }
            }
        }

        public override void LayoutSubviews()
        {
            UpdateHandles();
        }

        /// <summary>
        /// One handle per stop, under its offset.
        /// </summary>
        public void UpdateHandles()
        {
            if (paint == null || paintView == null)
            {
                return;
            }
            paintView.Paint = paint;
            EWPaintStop[] vStops = StopsOf(paint);
            // Handles are added or removed only at the end to match the stop count. Each handle
            // keeps the index it was created with, which stays right because only the tail
            // changes.
            while (handles.Count > vStops.Length)
            {
                handles[handles.Count - 1].RemoveFromSuperview();
                handles.RemoveAt(handles.Count - 1);
            }
            while (handles.Count < vStops.Length)
            {
                handles.Add(new MTGradientStopHandle(handles.Count));
                AddSubview(handles[handles.Count - 1]);
            }
            for (int i = 0; i < vStops.Length; i++)
            {
                // A handle is 20 points wide and centred on its offset; for example, offset 0.5 on
                // a 300-wide preview at x 10 puts the handle at x 150.
                handles[i].Frame = new RectangleF(paintView.Frame.X + vStops[i].Offset * paintView.Frame.Width - 10, Bounds.Height - 27, 20, 27);
                handles[i].Paint = paint;
                handles[i].Selected = i == index;
            }
        }

        private int HandleAt(PointF aPoint)
        {
            // Returns -1 when no handle contains the point; where handles overlap, the lower index
            // wins.
            return handles.FindIndex(_ => _.Frame.Contains(aPoint));
        }

        private float OffsetAt(PointF aPoint)
        {
            // Maps x across the preview to 0–1, clamped at both ends.
            return Math.Max(0, Math.Min(1, (aPoint.X - paintView.Frame.X) / paintView.Frame.Width));
        }

        /// <summary>
        /// A touch on a handle selects its stop; one elsewhere adds a stop there with the colour
        /// the paint has at that place.
        /// </summary>
        public override void TouchesBegan(NSSet touches, UIEvent aEvent)
        {
            startPoint = lastPoint = ((UITouch) touches.AnyObject).LocationInView(this);
            int vHandle = HandleAt(startPoint);
            if (vHandle >= 0)
            {
                Index = vHandle;
                // End handles can be selected but not dragged.
                inMove = vHandle > 0 && vHandle < handles.Count - 1;
                if (indexChangedListeners != null)
                {
                    indexChangedListeners(vHandle);
                }
            }
            else if (indexAddedListeners != null)
            {
                float vOffset = OffsetAt(startPoint);
                EWPaintStop[] vStops = StopsOf(paint);
                // vAfter is the first stop at or past the tap, and the new colour is interpolated
                // between the stop before it and that stop; for example, a tap at 0.25 between
                // stops at 0 and 0.5 gets the colour halfway between them.
                int vAfter = Array.FindIndex(vStops, _ => _.Offset >= vOffset);
                // Math.Max guards the left end: a tap at offset 0 gives vAfter 0, so both ends are
                // stop 0 and vT is 0.
                EWPaintStop vFrom = vStops[Math.Max(0, vAfter - 1)], vTo = vStops[Math.Max(0, vAfter)];
                float vT = vTo.Offset == vFrom.Offset ? 0 : (vOffset - vFrom.Offset) / (vTo.Offset - vFrom.Offset);
                // Channels are interpolated in the 0–255 range, then divided by 255 for the float
                // constructor.
                indexAddedListeners(vOffset, new EWColor((vFrom.Color.R + (vTo.Color.R - vFrom.Color.R) * vT) / 255f,
                                                         (vFrom.Color.G + (vTo.Color.G - vFrom.Color.G) * vT) / 255f,
                                                         (vFrom.Color.B + (vTo.Color.B - vFrom.Color.B) * vT) / 255f,
                                                         (vFrom.Color.A + (vTo.Color.A - vFrom.Color.A) * vT) / 255f));
            }
        }

        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
            if (inMove)
            {
                lastPoint = ((UITouch) touches.AnyObject).LocationInView(this);
                RectangleF vFrame = handles[index].Frame;
                // The handle follows the finger horizontally by the change since the last event;
                // the stop's offset is set only when the drag ends.
                handles[index].Frame = new RectangleF(vFrame.X + lastPoint.X - startPoint.X, vFrame.Y, vFrame.Width, vFrame.Height);
                startPoint = lastPoint;
            }
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            // Applies the last move before the offset is read.
            TouchesMoved(touches, evt);
            FinishMove();
        }

        public override void TouchesCancelled(NSSet touches, UIEvent evt)
        {
            // A cancelled drag still commits the offset where the handle stands.
            FinishMove();
        }

        /// <summary>
        /// A moved inner stop takes the offset where its handle was let go.
        /// </summary>
        private void FinishMove()
        {
            if (!inMove)
            {
                return;
            }
            inMove = false;
            EWPaintStop[] vStops = StopsOf(paint);
            // The offset comes from the handle's centre, clamped to the preview, and the stop
            // keeps its colour. The array may now be out of order; WithStops sorts it.
            vStops[index] = new EWPaintStop(OffsetAt(new PointF(handles[index].Center.X, 0)), vStops[index].Color);
            if (indexesChangedListeners != null)
            {
                indexesChangedListeners(vStops);
            }
        }
    }
}
