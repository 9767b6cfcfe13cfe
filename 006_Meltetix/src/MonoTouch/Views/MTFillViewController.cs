namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Actions.Fill;
    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Adapters;
    using Meltetix.MonoTouch.Adapters.WidgetAdapters;
    using Meltetix.MonoTouch.Converters;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Fill editing panel for solid, linear and radial paints, gradient stops and the gradient
    /// angle.
    /// </summary>
    public class MTFillViewController : MTBasicViewController, PopoverAware
    {
        private MTColorPickerController cpc;
        private UIBarButtonItem onOffButton;
        private UIBarButtonItem toggleWidthItem;
        private UISwitch visibility;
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
        /// <summary>
        /// Guards against re-entry when a selection change triggers further updates.
        /// </summary>
        private bool inSelect = false;
        /// <summary>
        /// Set during setup, so that change handlers can tell setup apart from user edits.
        /// </summary>
        private bool inInitialize;

        public UIPopoverController PopoverController
        {
            set
            {
            }
        }

        public event Action<EWPaint> ValueUpdated
        {
            add
            {
            }
            remove
            {
            }
        }

        public MTFillViewController(object aContext)
            : base()
        {
            // The fill notifier is shared by the paint, gradient colour and type actions, so all
            // of them announce changes through one channel.
            this.fillPaintNotifier = new NotifyingUndoAwareValueAction<EWPaint>();
            this.setFillPaintAction = new SetFillPaintAction(fillPaintNotifier);
            this.setFillPaintGradientColorAction = new SetFillPaintGradientColorAction(fillPaintNotifier);
            this.fillVisibleAction = new SetFillVisibleAction();

            // Solid colours use their own notifier, kept apart from the gradient fill notifier.
            this.solidFillNotifier = new NotifyingUndoAwareValueAction<EWPaint>();
            this.solidFillAction = new SetFillPaintColorAction(solidFillNotifier);

            // Each type action gets both notifiers, so switching type can update either solid or
            // gradient listeners.
            this.typeSolidAction = new SetSolidFillPaintTypeAction(fillPaintNotifier, solidFillNotifier);
            // Linear and radial types also get the gradient colour action, to apply stop colours
            // after the type changes.
            this.typeLinearAction = new SetLinearFillPaintTypeAction(fillPaintNotifier, solidFillNotifier, setFillPaintGradientColorAction);
            this.typeRadialAction = new SetRadialFillPaintTypeAction(fillPaintNotifier, solidFillNotifier, setFillPaintGradientColorAction);

            this.gradientAngleAction = new SetFillPaintGradientAngleAction();
            this.notifyGradientFillPaintAction = new NotifyingUndoAwareValueAction<EWPaint>();
        }

        /// <summary>
        /// Created on first access and reused, as in the stroke panel.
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

        private void FillPaintUpdated(EWPaint obj)
        {
        }

        private void HandlePaintUpdated(EWPaint obj)
        {
        }

        private void HandleVisibilityValueChanged(object sender, EventArgs e)
        {
        }

        public override void ViewWillAppear(bool animated)
        {
        }

        private void InitializeFillPicker()
        {
        }

        public void TabSelected(int aIndex, UITabBar aTabBar)
        {
        }

        public override void ViewDidAppear(bool animated)
        {
        }

        private void HandleGradientTypeSelected(int aValue, bool aFinal)
        {
        }

        private void HandleGradientAngleUpdated(float aValue, bool aFinal)
        {
        }

        private void HandleGradientIndexChanged(int obj)
        {
        }

        private void HandleGradientStopsChanged(EWPaintStop[] obj)
        {
        }

        private void HandleGradientStopAdded(float aOffset, EWColor aColor)
        {
        }

        private void HandleActionTriggered(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Holds a target size and its controller, so a resize can be run later.
        /// </summary>
        private sealed class ResizeHelper
        {
            internal SizeF vSize;
            internal MTFillViewController controller;

            public ResizeHelper()
            {
            }

            internal void Resize()
            {
            }
        }
    }
}
