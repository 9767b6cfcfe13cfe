namespace Meltetix.MonoTouch.Views
{
    using System;

    using Meltetix.MonoTouch.Adapters;
    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Actions.Lines;
    using IxdeRia.Actions.Stroke;
    using IxdeRia.Graphics;
    using IxdeRia.Lines;
    using Meltetix.MonoTouch.Adapters.WidgetAdapters;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Stroke editing panel; each stroke attribute is changed through its own action object.
    /// </summary>
    public class MTStrokeViewController : MTBasicViewController, PopoverAware
    {
        private MTColorPickerController cpc;
        private UIScrollView scrollView;
        private UIBarButtonItem onOffButton;
        private UIBarButtonItem toggleWidthItem;
        private UISwitch visibility;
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

        private FloatAdapter strokeSizeAdapter;

        private bool firstEndDecorationSelection = false;
        private bool firstStartDecorationSelection = false;
        private bool firstStrokeSelection = false;
        private MTColorPickerAdapter adapter;
        private ButtonGroupAdapter lineJoinAdapter;
        private ButtonGroupAdapter lineCapAdapter;

        private bool fullSize;

        private UIPopoverController po;

        public UIPopoverController PopoverController
        {
            set
            {
            }
        }

        /// <summary>
        /// The context argument is accepted but not used here; all actions are created eagerly so
        /// their fields can stay readonly.
        /// </summary>
        public MTStrokeViewController(object aContext)
            : base()
        {
            // The colour action is bound to the colour notifier at construction, so colour changes
            // flow through that notifier.
            strokeColorAction = new SetStrokeColorAction(StrokeColorNotifier);
            // Start and end decorations share one base type; the subclass picks which end of the
            // line is changed.
            startDecorationAction = new SetStartLineDecorationAction();
            endDecorationAction = new SetEndLineDecorationAction();
            strokeDashPatternAction = new SetStrokeDashPatternAction();
            strokeSizeAction = new SetStrokeSizeAction();
            strokeLineCapAction = new SetStrokeLineCapAction();
            strokeLineJoinAction = new SetStrokeLineJoinAction();
            strokeVisibleAction = new SetStrokeVisibleAction();
        }

        public NotifyingUndoAwareValueAction<EWPaint> StrokeColorNotifier
        {
            get
            {
                return strokeColorNotifier;
            }
        }

        /// <summary>
        /// The picker controller is created on first access and reused, so every caller gets the
        /// same picker view.
        /// </summary>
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

        private void ToggleWidth(object aSource, EventArgs aEventArgs)
        {
        }

        private void HandleVisibilityValueChanged(object sender, EventArgs e)
        {
        }

        public void HandleStyleSelected(float[] aStyle)
        {
        }

        public void HandleStartDecorationSelected(LineDecoration aDecoration)
        {
        }

        public void HandleEndDecorationSelected(LineDecoration aDecoration)
        {
        }

        public override void ViewWillAppear(bool animated)
        {
        }

        private void InitializeLinePicker()
        {
        }

        public override void ViewDidAppear(bool animated)
        {
        }

        private void HandleStrokeSizeUpdated(float aValue, bool aFinal)
        {
        }

        private void HandleLineCapUpdated(int aValue, bool aFinal)
        {
        }

        private void HandleLineJoinUpdated(int aValue, bool aFinal)
        {
        }
    }
}
