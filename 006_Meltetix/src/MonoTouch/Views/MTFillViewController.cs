/*
 * Fill panel for the selected figures, built in a scroll view on the first ViewWillAppear. Edits
 * go through fill actions. Their notifiers call FillPaintUpdated, which passes the selected
 * figure's paint to notifyGradientFillPaintAction, whose listener HandlePaintUpdated refreshes the
 * controls. BindPicker points the shared colour picker at the solid colour or, for a gradient, at
 * the stop chosen through gradientIndex. inInitialize and inSelect keep control changes made by
 * the code itself from being sent back as edits.
 */
namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Drawing;
    using System.Linq;

    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Actions.Fill;
    using IxdeRia.Core;
    using IxdeRia.Figures;
    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Adapters;
    using Meltetix.MonoTouch.Adapters.WidgetAdapters;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTFillViewController : MTBasicViewController, PopoverAware
    {
        private MTColorPickerController cpc;
        private UIBarButtonItem onOffButton;
        private UIBarButtonItem toggleWidthItem;
        private UISwitch visibility;
        /// <summary>
        /// Used both as the drawing view and as its delegate; the casts in ViewContext and
        /// BindPicker need the same object to be both.
        /// </summary>
        private object context;

        private ButtonGroupAdapter gradientTypeAdapter;

        private readonly NotifyingUndoAwareValueAction<EWPaint> fillPaintNotifier;
        private readonly SetFillPaintAction setFillPaintAction;
        private readonly SetFillPaintGradientColorAction setFillPaintGradientColorAction;
        private readonly SetFillVisibleAction fillVisibleAction;

        private readonly NotifyingUndoAwareValueAction<EWPaint> solidFillNotifier;
        private readonly SetFillPaintColorAction solidFillAction;

        private readonly SetFillPaintTypeAction typeSolidAction;
        private readonly SetFillPaintTypeAction typeLinearAction;
        private readonly SetFillPaintTypeAction typeRadialAction;

        private readonly SetFillPaintGradientAngleAction gradientAngleAction;
        private readonly NotifyingUndoAwareValueAction<EWPaint> notifyGradientFillPaintAction;

        private MTColorPickerAdapter adapter;

        private UIPopoverController popover;
        private FloatSliderAdapter gradientAngleAdapter;

        private bool fullSize = false;

        private Action<EWPaint> valueUpdatedListeners;
        private UIScrollView scrollView;
        private bool inSelect = false;
        private bool inInitialize;

        public UIPopoverController PopoverController
        {
            set
            {
                popover = value;
            }
        }

        public event Action<EWPaint> ValueUpdated
        {
            add
            {
                valueUpdatedListeners += value;
            }
            remove
            {
                valueUpdatedListeners -= value;
            }
        }

        public MTFillViewController(object aContext)
            : base()
        {
            context = aContext;
            this.fillPaintNotifier = new NotifyingUndoAwareValueAction<EWPaint>();
            // The paint and gradient-colour actions report through fillPaintNotifier, so every
            // fill paint change made by them reaches FillPaintUpdated.
            this.setFillPaintAction = new SetFillPaintAction(fillPaintNotifier);
            this.setFillPaintGradientColorAction = new SetFillPaintGradientColorAction(fillPaintNotifier);
            this.fillVisibleAction = new SetFillVisibleAction();

            this.solidFillNotifier = new NotifyingUndoAwareValueAction<EWPaint>();
            // Solid colour changes report through their own notifier, which leads to the same
            // handler.
            this.solidFillAction = new SetFillPaintColorAction(solidFillNotifier);

            // Each type action sets the paint through the fill paint action, which tells the fill
            // notifier, and tells the solid notifier too, so switching type can update either
            // solid or gradient listeners.
            this.typeSolidAction = new SetSolidFillPaintTypeAction(setFillPaintAction, solidFillNotifier);
            this.typeLinearAction = new SetLinearFillPaintTypeAction(setFillPaintAction, solidFillNotifier, setFillPaintGradientColorAction);
            this.typeRadialAction = new SetRadialFillPaintTypeAction(setFillPaintAction, solidFillNotifier, setFillPaintGradientColorAction);

            this.gradientAngleAction = new SetFillPaintGradientAngleAction();
            // This notifier only routes a paint to HandlePaintUpdated.
            this.notifyGradientFillPaintAction = new NotifyingUndoAwareValueAction<EWPaint>();

            fillPaintNotifier.ValueUpdated += FillPaintUpdated;
            solidFillNotifier.ValueUpdated += FillPaintUpdated;
            notifyGradientFillPaintAction.ValueUpdated += HandlePaintUpdated;
        }

        private DrawingView ViewContext
        {
            get
            {
                return (DrawingView) context;
            }
        }

        /// <summary>
        /// The type and angle actions work on the selection of the view of the figure they are
        /// given: the drawing stands for it.
        /// </summary>
        private Figure DrawingContext
        {
            get
            {
                return (Figure) ViewContext.Drawing;
            }
        }

        private EWPaint SelectedPaint
        {
            get
            {
                // Only filled figures whose paint is not null count. With none, the result is null
                // and the handlers that use it do nothing.
                Filled vFilled = ViewContext.SelectedFigures.OfType<Filled>().FirstOrDefault(_ => _.FillPaint != null);
                return vFilled == null ? null : vFilled.FillPaint;
            }
        }

        private MTGradientStopEditor stopEditor;
        private int gradientIndex;

        public UIView ColorPicker
        {
            get
            {
                if (cpc == null)
                {
                    // Created on first use; the adapter made in InitializeFillPicker then drives
                    // this same controller.
                    cpc = new MTColorPickerController();
                }

                return cpc.View;
            }
        }

        private void ToggleWidth(object aSource, EventArgs aEventArgs)
        {
            fullSize = !fullSize;
            // Toggles between 320 and 640 wide, always 640 high, and applies the size to the
            // preferred size and to the popover when one is set.
            new ResizeHelper { size = new SizeF(fullSize ? 640 : 320, 640), controller = this }.Resize();
        }

        /// <summary>
        /// A fill set through the panel's actions: the controls follow it and the listeners hear
        /// of it.
        /// </summary>
        private void FillPaintUpdated(EWPaint obj)
        {
            // The selection's paint is preferred over the reported value, so the controls show
            // what the selected figure holds after the change; obj is used when no selected figure
            // has a fill paint.
            notifyGradientFillPaintAction.SetValue(context, SelectedPaint ?? obj, false);
            if (valueUpdatedListeners != null)
            {
                // Outside listeners receive the reported value itself.
                valueUpdatedListeners(obj);
            }
        }

        /// <summary>
        /// Shows a paint in the controls: its type, its stops and its angle.
        /// </summary>
        private void HandlePaintUpdated(EWPaint obj)
        {
            // Nothing happens before the controls exist (stopEditor is null) or while this method
            // is already running. inSelect also keeps the angle slider's handler from writing its
            // change back.
            if (obj == null || stopEditor == null || inSelect)
            {
                return;
            }
            inSelect = true;
            bool vGradient = obj.PaintType == EWPaintType.PAINT_TYPE_GRADIENT;
            // A gradient keeps radial (2) if radial is already shown and otherwise shows linear
            // (1); any other paint shows solid (0). The check only tells gradient from
            // non-gradient.
            gradientTypeAdapter.Value = vGradient ? (gradientTypeAdapter.Value == 2 ? 2 : 1) : 0;
            stopEditor.Hidden = !vGradient;
            stopEditor.Paint = obj;
            // Clamps the chosen stop to the new paint's stops; for example, index 3 on a paint
            // with two stops becomes 1, the end colour.
            gradientIndex = Math.Min(gradientIndex, MTGradientStopEditor.StopsOf(obj).Length - 1);
            stopEditor.Index = gradientIndex;
            if (vGradient)
            {
                // The slider shows the paint's angle negated.
                gradientAngleAdapter.Value = -((EWGradientPaint) obj).Angle;
            }
            inSelect = false;
        }

        private void HandleVisibilityValueChanged(object sender, EventArgs e)
        {
            // Always final: a switch flip is one complete edit.
            fillVisibleAction.SetValue(context, visibility.On, true);
        }

        public override void ViewWillAppear(bool animated)
        {
            // The controls are built once, on first appearance. inInitialize makes
            // HandleGradientTypeSelected ignore calls made during construction.
            if (scrollView == null)
            {
                inInitialize = true;
                InitializeFillPicker();
                inInitialize = false;
            }
            // The switch follows the first filled figure, whether or not it has a fill paint.
            Filled vFilled = ViewContext.SelectedFigures.OfType<Filled>().FirstOrDefault();
            if (vFilled != null)
            {
                visibility.On = vFilled.FillVisible;
            }
            HandlePaintUpdated(SelectedPaint);
            BindPicker();
            // The embedded picker controller is not presented itself, so its appearance calls are
            // forwarded by hand. This comes after BindPicker so the adapter is already subscribed
            // when the will-appear event fires.
            cpc.ViewWillAppear(animated);
        }

        /// <summary>
        /// The picker edits the solid colour, or the chosen stop of a gradient.
        /// </summary>
        private void BindPicker()
        {
            StandardDrawingViewDelegate vDelegate = (StandardDrawingViewDelegate) context;
            EWPaint vPaint = SelectedPaint;
            // A gradient routes picks through setFillPaintAction, with PaintOf replacing one stop;
            // otherwise solidFillAction sets a plain colour.
            if (vPaint != null && vPaint.PaintType == EWPaintType.PAINT_TYPE_GRADIENT)
            {
                adapter.ShowPicker(this, setFillPaintAction, vDelegate.NativeView as UIView, vDelegate, MTColorPickerAdapterType.GRADIENT, gradientIndex);
            }
            else
            {
                adapter.ShowPicker(this, solidFillAction, vDelegate.NativeView as UIView, vDelegate, MTColorPickerAdapterType.FILL);
            }
        }

        /// <summary>
        /// From the top: the solid, linear and radial buttons, the gradient's stops and angle,
        /// then the colour picker.
        /// </summary>
        private void InitializeFillPicker()
        {
            visibility = new UISwitch();
            visibility.ValueChanged += HandleVisibilityValueChanged;
            onOffButton = new UIBarButtonItem(visibility);
            toggleWidthItem = new UIBarButtonItem("Width", UIBarButtonItemStyle.Plain, ToggleWidth);
            NavigationItem.LeftBarButtonItem = onOffButton;
            NavigationItem.RightBarButtonItem = toggleWidthItem;

            scrollView = new UIScrollView(new RectangleF(0, 0, 320, 640));
            // Three 96-point buttons at x 10, 110 and 210; a button's position is the value
            // HandleGradientTypeSelected receives.
            UIButton[] vTypes = new[] { "Solid", "Linear", "Radial" }.Select((vTitle, i) => {
                UIButton vButton = new UIButton(new RectangleF(10 + i * 100, 0, 96, 44));
                vButton.SetTitle(vTitle, UIControlState.Normal);
                return vButton;
            }).ToArray();
            gradientTypeAdapter = new ButtonGroupAdapter(vTypes, HandleGradientTypeSelected);
            // Initialize runs after construction so its sub-views are sized from this frame.
            stopEditor = new MTGradientStopEditor(new RectangleF(0, 54, 320, 57));
            stopEditor.Initialize();
            stopEditor.IndexChanged += HandleGradientIndexChanged;
            stopEditor.IndexAdded += HandleGradientStopAdded;
            stopEditor.IndexesChanged += HandleGradientStopsChanged;
            UISlider vAngle = new UISlider(new RectangleF(10, 121, 240, 30)) { MinValue = 0, MaxValue = 360 };
            gradientAngleAdapter = new FloatSliderAdapter(vAngle, HandleGradientAngleUpdated);
            UIButton vSwap = new UIButton(new RectangleF(260, 114, 50, 44));
            vSwap.SetTitle("Swap", UIControlState.Normal);
            vSwap.TouchUpInside += HandleActionTriggered;
            UIView vPicker = ColorPicker;
            // The picker is placed at y 161, below the angle row, and keeps its own size.
            vPicker.Frame = new RectangleF(0, 161, vPicker.Frame.Width, vPicker.Frame.Height);
            adapter = new MTColorPickerAdapter(cpc);
            foreach (UIView vView in vTypes.Concat(new UIView[] { stopEditor, vAngle, vSwap, vPicker }))
            {
                scrollView.AddSubview(vView);
            }
            // The content height ends at the picker's bottom, so the whole panel can be scrolled
            // into view.
            scrollView.ContentSize = new SizeF(320, vPicker.Frame.Bottom);
            View.AddSubview(scrollView);
            PreferredContentSize = new SizeF(320, 640);
        }

        public void TabSelected(int aIndex, UITabBar aTabBar)
        {
            // Tab indices are passed on as type indices, always as final.
            HandleGradientTypeSelected(aIndex, true);
        }

        public override void ViewDidAppear(bool animated)
        {
            // Forwarded so the picker starts observing the keyboard.
            cpc.ViewDidAppear(animated);
        }

        /// <summary>
        /// The colours chosen while the panel was shown end as one edit.
        /// </summary>
        public override void ViewWillDisappear(bool animated)
        {
            cpc.ViewWillDisappear(animated);
        }

        private void HandleGradientTypeSelected(int aValue, bool aFinal)
        {
            if (inInitialize)
            {
                return;
            }
            SetFillPaintTypeAction[] vTypes = { typeSolidAction, typeLinearAction, typeRadialAction };
            // The type actions work on DrawingContext. The value true applies the type, and the
            // final flag is passed through.
            vTypes[aValue].SetValue(DrawingContext, true, aFinal);
            gradientTypeAdapter.Value = aValue;
            // Rebinds because the picker's target changes between the solid colour and a gradient
            // stop.
            BindPicker();
        }

        private void HandleGradientAngleUpdated(float aValue, bool aFinal)
        {
            // Skips changes made by HandlePaintUpdated when it sets the slider.
            if (!inSelect)
            {
                gradientAngleAction.SetValue(DrawingContext, aValue, aFinal);
                HandlePaintUpdated(SelectedPaint);
            }
        }

        private void HandleGradientIndexChanged(int obj)
        {
            gradientIndex = obj;
            // Rebinding carries the new index into the adapter, where PaintOf and Update use it.
            BindPicker();
        }

        private void HandleGradientStopsChanged(EWPaintStop[] obj)
        {
            EWPaint vPaint = SelectedPaint;
            if (vPaint != null)
            {
                // WithStops reorders the stops by offset; the change is always committed as final.
                setFillPaintAction.SetValue(context, MTGradientStopEditor.WithStops(vPaint, obj), true);
            }
        }

        /// <summary>
        /// The new stop becomes the chosen one.
        /// </summary>
        private void HandleGradientStopAdded(float aOffset, EWColor aColor)
        {
            EWPaint vPaint = SelectedPaint;
            if (vPaint != null)
            {
                // The new stop is merged in and sorted by offset, and its index is found again by
                // offset; for example, stops at 0, 0.5 and 1 plus a new one at 0.25 give index 1.
                // If an equal offset is already present, the first match wins.
                EWPaintStop[] vStops = MTGradientStopEditor.StopsOf(vPaint).Concat(new[] { new EWPaintStop(aOffset, aColor) }).OrderBy(_ => _.Offset).ToArray();
                gradientIndex = Array.FindIndex(vStops, _ => _.Offset == aOffset);
                HandleGradientStopsChanged(vStops);
                BindPicker();
            }
        }

        /// <summary>
        /// Swaps the gradient's start and end colours.
        /// </summary>
        private void HandleActionTriggered(object sender, EventArgs e)
        {
            // A new swap action is built on each tap. It writes through setFillPaintAction, so the
            // change is reported like any other fill edit.
            new SwapGradientColorsActions(setFillPaintAction).Invoke(DrawingContext);
        }

        /// <summary>
        /// Carries the size to apply to the controller and, when one is set, to its popover.
        /// </summary>
        private sealed class ResizeHelper
        {
            internal SizeF size;
            internal MTFillViewController controller;

            public ResizeHelper()
            {
            }

            internal void Resize()
            {
                controller.PreferredContentSize = size;
                if (controller.popover != null)
                {
                    controller.popover.PopoverContentSize = size;
                }
            }
        }
    }
}
