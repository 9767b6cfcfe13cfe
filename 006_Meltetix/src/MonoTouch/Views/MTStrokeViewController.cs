/*
 * Stroke panel for the selected figures. The navigation bar holds a visibility switch and a width
 * toggle, and a scroll view holds the shared colour picker, width and miter-limit steppers, cap,
 * join and location button groups, and a picker of dash styles and decorations. Each control calls
 * one stroke action with the drawing view as its context, and colour picks go through the adapter
 * with the stroke colour action. Controls are built on the first ViewWillAppear and refreshed from
 * the selection on every appearance. The colour picker controller's appearance calls are forwarded
 * by hand.
 */
namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Drawing;
    using System.Linq;

    using Meltetix.MonoTouch.Adapters;
    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Actions.Lines;
    using IxdeRia.Actions.Stroke;
    using IxdeRia.Core;
    using IxdeRia.Figures;
    using IxdeRia.Graphics;
    using IxdeRia.Lines;
    using Meltetix.MonoTouch.Adapters.WidgetAdapters;
    using global::MonoTouch.UIKit;

    public class MTStrokeViewController : MTBasicViewController, PopoverAware
    {
        private MTColorPickerController cpc;
        private UIScrollView scrollView;
        private UIBarButtonItem onOffButton;
        private UIBarButtonItem toggleWidthItem;
        private UISwitch visibility;
        /// <summary>
        /// The drawing view, also used as its delegate; ViewWillAppear casts it both ways.
        /// </summary>
        private object context;

        private readonly NotifyingUndoAwareValueAction<EWPaint> strokeColorNotifier;
        private readonly SetStrokeColorAction strokeColorAction;
        private readonly SetStrokeDashPatternAction strokeDashPatternAction;
        private readonly SetLineDecorationAction startDecorationAction;
        private readonly SetLineDecorationAction endDecorationAction;
        private readonly SetStrokeSizeAction strokeSizeAction;
        private readonly SetStrokeLineCapAction strokeLineCapAction;
        private readonly SetStrokeLineJoinAction strokeLineJoinAction;
        private readonly SetStrokeVisibleAction strokeVisibleAction;
        private readonly SetStrokeLocationAction strokeLocationAction;
        private readonly SetStrokeMiterLimitAction strokeMiterLimitAction;

        private FloatAdapter strokeSizeAdapter;
        private FloatAdapter miterLimitAdapter;

        private bool firstEndDecorationSelection = false;
        private bool firstStartDecorationSelection = false;
        private bool firstStrokeSelection = false;
        private MTColorPickerAdapter adapter;
        private ButtonGroupAdapter lineJoinAdapter;
        private ButtonGroupAdapter lineCapAdapter;
        private ButtonGroupAdapter locationAdapter;

        private bool fullSize;

        private UIPopoverController po;

        public UIPopoverController PopoverController
        {
            set
            {
                po = value;
            }
        }

        public MTStrokeViewController(object aContext)
            : base()
        {
            context = aContext;
            strokeColorNotifier = new NotifyingUndoAwareValueAction<EWPaint>();
            // Colour changes report through strokeColorNotifier, which is exposed so others can
            // listen.
            strokeColorAction = new SetStrokeColorAction(StrokeColorNotifier);
            startDecorationAction = new SetStartLineDecorationAction();
            endDecorationAction = new SetEndLineDecorationAction();
            strokeDashPatternAction = new SetStrokeDashPatternAction();
            strokeSizeAction = new SetStrokeSizeAction();
            strokeLineCapAction = new SetStrokeLineCapAction();
            strokeLineJoinAction = new SetStrokeLineJoinAction();
            strokeVisibleAction = new SetStrokeVisibleAction();
            strokeLocationAction = new SetStrokeLocationAction();
            strokeMiterLimitAction = new SetStrokeMiterLimitAction();
        }

        public NotifyingUndoAwareValueAction<EWPaint> StrokeColorNotifier
        {
            get
            {
                return strokeColorNotifier;
            }
        }

        public UIView ColorPicker
        {
            get
            {
                if (cpc == null)
                {
                    cpc = new MTColorPickerController();
                }

                return cpc.View;
            }
        }

        /// <summary>
        /// The panel is as wide as the picker, or twice as wide.
        /// </summary>
        private void ToggleWidth(object aSource, EventArgs aEventArgs)
        {
            fullSize = !fullSize;
            // 320 or 640 wide, always 640 high; the popover follows when one was given.
            PreferredContentSize = new SizeF(fullSize ? 640 : 320, 640);
            if (po != null)
            {
                po.PopoverContentSize = PreferredContentSize;
            }
        }

        private void HandleVisibilityValueChanged(object sender, EventArgs e)
        {
            // Switch flips are final edits.
            strokeVisibleAction.SetValue(context, visibility.On, true);
        }

        public void HandleStyleSelected(float[] aStyle)
        {
            // Picker selections are always final, so each row pick is one edit.
            strokeDashPatternAction.SetValue(context, aStyle, true);
        }

        public void HandleStartDecorationSelected(LineDecoration aDecoration)
        {
            startDecorationAction.SetValue(context, aDecoration, true);
        }

        public void HandleEndDecorationSelected(LineDecoration aDecoration)
        {
            endDecorationAction.SetValue(context, aDecoration, true);
        }

        /// <summary>
        /// The controls show the first selected figure's stroke; the picker its colour.
        /// </summary>
        public override void ViewWillAppear(bool animated)
        {
            if (scrollView == null)
            {
                InitializeLinePicker();
            }
            // Only the first stroked figure is read. With none selected, the controls keep their
            // previous values.
            Stroked vStroked = ((DrawingView) context).SelectedFigures.OfType<Stroked>().FirstOrDefault();
            if (vStroked != null)
            {
                visibility.On = vStroked.StrokeVisible;
                strokeSizeAdapter.Value = vStroked.StrokeSize;
                lineCapAdapter.Value = (int) vStroked.LineCap;
                lineJoinAdapter.Value = (int) vStroked.LineJoin;
                miterLimitAdapter.Value = vStroked.MiterLimit;
            }
            // Stroke location comes from the first StrokedShape, which may be a different figure
            // from the one above.
            StrokedShape vShape = ((DrawingView) context).SelectedFigures.OfType<StrokedShape>().FirstOrDefault();
            if (vShape != null)
            {
                locationAdapter.Value = (int) vShape.StrokeLocation;
            }
            StandardDrawingViewDelegate vDelegate = (StandardDrawingViewDelegate) context;
            // Binding before ViewWillAppear is forwarded means the adapter is subscribed when the
            // picker's will-appear event fires.
            adapter.ShowPicker(this, strokeColorAction, vDelegate.NativeView as UIView, vDelegate, MTColorPickerAdapterType.STROKE);
            cpc.ViewWillAppear(animated);
        }

        /// <summary>
        /// From the top: the colour picker, the stroke width with its plus and minus buttons, the
        /// line caps, the line joins, the stroke locations, the miter limit with its plus and minus
        /// buttons, and the wheel of dash styles and decorations.
        /// </summary>
        private void InitializeLinePicker()
        {
            visibility = new UISwitch();
            visibility.ValueChanged += HandleVisibilityValueChanged;
            onOffButton = new UIBarButtonItem(visibility);
            toggleWidthItem = new UIBarButtonItem("Width", UIBarButtonItemStyle.Plain, ToggleWidth);
            NavigationItem.LeftBarButtonItem = onOffButton;
            NavigationItem.RightBarButtonItem = toggleWidthItem;

            scrollView = new UIScrollView(new RectangleF(0, 0, 320, 640));
            UIView vPicker = ColorPicker;
            scrollView.AddSubview(vPicker);
            adapter = new MTColorPickerAdapter(cpc);

            // Rows begin 10 points below the picker and step down 54 points each; the style picker
            // starts at vY + 270.
            float vY = vPicker.Frame.Bottom + 10;
            OverlayButton vMinus = new OverlayButton("-") { Frame = new RectangleF(10, vY, 44, 44) };
            MTFloatField vSize = new MTFloatField { Frame = new RectangleF(64, vY, 80, 44) };
            OverlayButton vPlus = new OverlayButton("+") { Frame = new RectangleF(154, vY, 44, 44) };
            strokeSizeAdapter = new FloatAdapter(vPlus, vMinus, vSize);
            // Each press of plus or minus adds or takes 1.
            strokeSizeAdapter.Initialize(() => 1, HandleStrokeSizeUpdated, Meltetix.Menus.IncrementType.ADD);

            // A button's position is cast to the enum, so the titles must follow EWLineCap's
            // order; the same holds for joins and locations.
            lineCapAdapter = new ButtonGroupAdapter(Buttons(vY + 54, "Butt", "Round", "Square"), HandleLineCapUpdated);
            lineJoinAdapter = new ButtonGroupAdapter(Buttons(vY + 108, "Miter", "Round", "Bevel"), HandleLineJoinUpdated);
            locationAdapter = new ButtonGroupAdapter(Buttons(vY + 162, "Center", "Inside", "Outside"), (aValue, aFinal) => strokeLocationAction.SetValue(context, (EWStrokeLocation) aValue, aFinal));
            OverlayButton vMiterMinus = new OverlayButton("-") { Frame = new RectangleF(10, vY + 216, 44, 44) };
            MTFloatField vMiter = new MTFloatField { Frame = new RectangleF(64, vY + 216, 80, 44) };
            OverlayButton vMiterPlus = new OverlayButton("+") { Frame = new RectangleF(154, vY + 216, 44, 44) };
            miterLimitAdapter = new FloatAdapter(vMiterPlus, vMiterMinus, vMiter);
            miterLimitAdapter.Initialize(() => 1, (aValue, aFinal) => strokeMiterLimitAction.SetValue(context, aValue, aFinal), Meltetix.Menus.IncrementType.ADD);
            UIPickerView vStyles = new UIPickerView(new RectangleF(0, vY + 270, 320, 216)) { Model = new MTStrokePickerModel(this) };
            // Every control goes into the scroll view; the button groups supply their own buttons.
            foreach (UIView vView in new UIView[] { vMinus, vSize, vPlus, vMiterMinus, vMiter, vMiterPlus, vStyles }.Concat(lineCapAdapter.Buttons).Concat(lineJoinAdapter.Buttons).Concat(locationAdapter.Buttons))
            {
                scrollView.AddSubview(vView);
            }
            // Content ends at the style picker's bottom, so the whole panel scrolls into view.
            scrollView.ContentSize = new SizeF(320, vStyles.Frame.Bottom);
            View.AddSubview(scrollView);
            PreferredContentSize = new SizeF(320, 640);
        }

        private static UIButton[] Buttons(float aY, params string[] aTitles)
        {
            return aTitles.Select((vTitle, i) => {
                // Three 96-point buttons per row, at x 10, 110 and 210.
                UIButton vButton = new UIButton(new RectangleF(10 + i * 100, aY, 96, 44));
                vButton.SetTitle(vTitle, UIControlState.Normal);
                return vButton;
            }).ToArray();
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

        private void HandleStrokeSizeUpdated(float aValue, bool aFinal)
        {
            strokeSizeAction.SetValue(context, aValue, aFinal);
        }

        private void HandleLineCapUpdated(int aValue, bool aFinal)
        {
            // The button index is cast straight to EWLineCap.
            strokeLineCapAction.SetValue(context, (EWLineCap) aValue, aFinal);
        }

        private void HandleLineJoinUpdated(int aValue, bool aFinal)
        {
            // The button index is cast straight to EWLineJoin.
            strokeLineJoinAction.SetValue(context, (EWLineJoin) aValue, aFinal);
        }
    }
}
