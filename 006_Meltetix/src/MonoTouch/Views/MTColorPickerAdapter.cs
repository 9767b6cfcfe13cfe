/*
 * Connects a shared colour picker controller to one value action and the figures selected in a
 * drawing view. ShowPicker stores the target action, view, delegate and kind (stroke, fill or
 * gradient stop), and subscribes once to the controller's appear and disappear events. While the
 * picker is shown, its colour and loupe events go to SetValueImpl, which writes a paint built by
 * PaintOf to the selection. Update copies the first selected figure's colour back into the picker.
 * Loupe picks are sent as non-final and the last one is committed as final when the loupe session
 * ends.
 */
namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Linq;

    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Core;
    using IxdeRia.Figures;
    using IxdeRia.Graphics;
    using Meltetix.Actions;
    using global::MonoTouch.UIKit;

    public class MTColorPickerAdapter
    {
        private readonly MTColorPickerController controller;

        /// <summary>
        /// Holds the same object as statefulAction, taken from the same argument in ShowPicker; the
        /// second field sees it as a StatefulAction so its state can be reset.
        /// </summary>
        private ValueActionWithDefault<EWPaint> action;
        private UIView drawingView;
        private StandardDrawingViewDelegate dvd;
        private EWColor lastMagnifierColor;
        private UIViewController parent;
        private StatefulAction statefulAction;
        private MTColorPickerAdapterType type;
        /// <summary>
        /// True while a loupe session that began with the picker's view outside any window is
        /// running. It stops the disappear handler from ending the edit during that session.
        /// </summary>
        private bool usingMagnifierWithClosedPopover;
        /// <summary>
        /// Guards the one-time subscription to the controller's events, so repeated ShowPicker
        /// calls on the same adapter do not add duplicate handlers.
        /// </summary>
        private bool registeredListeners;
        private int gradientIndex;

        public MTColorPickerAdapter(MTColorPickerController aColorPickerController)
        {
            controller = aColorPickerController;
        }

        public void ShowPicker(UIViewController aParent, ValueActionWithDefault<EWPaint> aAction, UIView aDrawingView, StandardDrawingViewDelegate aDelegate, MTColorPickerAdapterType aType)
        {
            // Passes gradient index 0; the index is only read for the gradient kind.
            ShowPicker(aParent, aAction, aDrawingView, aDelegate, aType, 0);
        }

        public void ShowPicker(UIViewController aParent, ValueActionWithDefault<EWPaint> aAction, UIView aDrawingView, StandardDrawingViewDelegate aDelegate, MTColorPickerAdapterType aType, int aGradientIndex)
        {
            parent = aParent;
            action = aAction;
            statefulAction = aAction;
            drawingView = aDrawingView;
            dvd = aDelegate;
            type = aType;
            gradientIndex = aGradientIndex;
            if (!registeredListeners)
            {
                controller.PickerWillAppearListeners += HandlePickerWillAppear;
                controller.PickerWillDisappearListeners += HandlePickerWillDisappear;
                registeredListeners = true;
            }
            // Refreshes the picker straight away, so it shows the current selection even if it is
            // already visible.
            Update();
        }

        public void HandleLoupe(object aSender, EventArgs aEventArgs)
        {
            // A null window means the picker's view is not on screen when the loupe starts.
            usingMagnifierWithClosedPopover = controller.View.Window == null;
            // The loupe magnifies the drawing view, calls back once per picked colour, and calls
            // MagnifierDone once when it finishes.
            MTLoupeViewUtil.Start(drawingView, MagnifierSelectedColor, MagnifierDone);
        }

        public void MagnifierDone()
        {
            if (lastMagnifierColor != null)
            {
                // Commits the last colour seen through the loupe with the final flag. If the loupe
                // never picked a colour, nothing is written.
                SetValueImpl(lastMagnifierColor, true);
            }
            // Clearing the flag lets a later disappear end the edit normally.
            usingMagnifierWithClosedPopover = false;
            Update();
        }

        private void SetDefaultValue(EWColor aColor)
        {
            action.SetDefaultValue(dvd, PaintOf(aColor));
        }

        public void MagnifierSelectedColor(int r, int g, int b)
        {
            // The loupe reports integer components read from a pixel, so FromArgb is used here
            // rather than the float constructor that HandleColorSelected uses.
            lastMagnifierColor = EWColor.FromArgb(r, g, b);
            SetValueImpl(lastMagnifierColor, false);
        }

        public void HandleColorSelected(float r, float g, float b, float a)
        {
            SetValueImpl(new EWColor(r, g, b, a), false);
        }

        /// <summary>
        /// Shows the colour of the first selected figure the picker edits.
        /// </summary>
        public void Update()
        {
            // With no delegate or no selection, vFigure is null, vColor stays null, and the picker
            // keeps its current colour.
            Figure vFigure = dvd == null ? null : dvd.SelectedFigures.FirstOrDefault();
            EWColor vColor = null;
            if (type == MTColorPickerAdapterType.STROKE && vFigure is Stroked)
            {
                vColor = ((Stroked) vFigure).StrokeColor;
            }
            else if (vFigure is Filled && ((Filled) vFigure).FillPaint != null)
            {
                EWPaint vPaint = ((Filled) vFigure).FillPaint;
                // StopsOf puts the start colour at index 0 and the end colour last, so
                // gradientIndex counts those too; for example, index 0 edits the start colour.
                vColor = type == MTColorPickerAdapterType.GRADIENT ? MTGradientStopEditor.StopsOf(vPaint)[gradientIndex].Color : vPaint.Color;
            }
            if (vColor != null)
            {
                controller.Picker.Color = vColor;
            }
        }

        private void HandlePickerWillAppear(MTColorPicker aPicker)
        {
            // Subscribed on each appearance and removed on each disappearance, so the picker
            // drives this adapter only while it is shown.
            aPicker.ColorSelectedListeners += HandleColorSelected;
            aPicker.LoupeSelected += HandleLoupe;
            Update();
        }

        /// <summary>
        /// The colours chosen while the picker was shown are one edit, ended here.
        /// </summary>
        public void HandlePickerWillDisappear(MTColorPicker aPicker)
        {
            aPicker.ColorSelectedListeners -= HandleColorSelected;
            aPicker.LoupeSelected -= HandleLoupe;
            // A loupe session begun with the picker out of its window keeps the edit open, so the
            // loupe's picks and its final commit stay one edit.
            if (!usingMagnifierWithClosedPopover && statefulAction != null)
            {
                statefulAction.ResetState();
            }
        }

        /// <summary>
        /// A stroke or fill takes the colour as its paint; a gradient stop gets it in a copy of the
        /// first selected figure's gradient.
        /// </summary>
        private EWPaint PaintOf(EWColor aColor)
        {
            // Only filled figures whose fill paint is not null are considered; the first of them
            // supplies the gradient to copy.
            Filled vFilled = dvd.SelectedFigures.OfType<Filled>().FirstOrDefault(_ => _.FillPaint != null);
            if (type != MTColorPickerAdapterType.GRADIENT || vFilled == null)
            {
                // This branch also covers the gradient kind when no selected figure has a fill
                // paint.
                return new EWPaint(aColor);
            }
            EWPaintStop[] vStops = MTGradientStopEditor.StopsOf(vFilled.FillPaint);
            // The stop keeps its offset and only its colour changes. WithStops builds a new paint
            // from the edited array, so the figure's own paint is not altered here.
            vStops[gradientIndex] = new EWPaintStop(vStops[gradientIndex].Offset, aColor);
            return MTGradientStopEditor.WithStops(vFilled.FillPaint, vStops);
        }

        /// <summary>
        /// The final flag separates in-progress drags from committed values. With nothing
        /// selected the colour becomes the default for new figures.
        /// </summary>
        private void SetValueImpl(EWColor aColor, bool aFinal)
        {
            if (dvd.SelectionCount == 0)
            {
                SetDefaultValue(aColor);
                return;
            }
            // PaintOf runs on every call, so each drag step rebuilds the paint from the figure's
            // current fill.
            action.SetValue(dvd, PaintOf(aColor), aFinal);
        }
    }
}
