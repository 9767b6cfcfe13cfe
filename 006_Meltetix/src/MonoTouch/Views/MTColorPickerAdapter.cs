namespace Meltetix.MonoTouch.Views
{
    using System;

    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Figures;
    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Converters;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Connects the shared picker to one target action, such as a stroke, fill or gradient stop
    /// colour.
    /// </summary>
    public class MTColorPickerAdapter
    {
        private readonly MTColorPickerController controller;

        private ValueActionWithDefault<EWPaint> action;
        private UIView drawingView;
        private StandardDrawingViewDelegate dvd;
        private EWColor lastMagnifierColor;
        private UIViewController parent;
        private StatefulAction statefulAction;
        private MTColorPickerAdapterType type;
        /// <summary>
        /// Tracks the case where the loupe is used while the popover is closed, so the popover can
        /// be reopened when the loupe finishes.
        /// </summary>
        private bool usingMagnifierWithClosedPopover;
        /// <summary>
        /// Makes sure the picker event handlers are attached only once.
        /// </summary>
        private bool registeredListeners;
        /// <summary>
        /// Index of the gradient stop being edited; it applies only to gradient picker types.
        /// </summary>
        private int gradientIndex;

        public MTColorPickerAdapter(MTColorPickerController aColorPickerController)
        {
        }

        public void ShowPicker(UIViewController aParent, ValueActionWithDefault<EWPaint> aAction, UIView aDrawingView, StandardDrawingViewDelegate aDelegate, MTColorPickerAdapterType aType)
        {
        }

        /// <summary>
        /// Same as the shorter form, but it also names the gradient stop to edit.
        /// </summary>
        public void ShowPicker(UIViewController aParent, ValueActionWithDefault<EWPaint> aAction, UIView aDrawingView, StandardDrawingViewDelegate aDelegate, MTColorPickerAdapterType aType, int aGradientIndex)
        {
        }

        public void HandleLoupe(object aSender, EventArgs aEventArgs)
        {
        }

        public void MagnifierDone()
        {
        }

        private void SetDefaultValue(EWColor aColor)
        {
        }

        /// <summary>
        /// Loupe colours arrive as integer channel values.
        /// </summary>
        public void MagnifierSelectedColor(int r, int g, int b)
        {
        }

        /// <summary>
        /// Picker colours arrive as float channel values.
        /// </summary>
        public void HandleColorSelected(float r, float g, float b, float a)
        {
        }

        public void Update()
        {
        }

        private void HandlePickerWillAppear(MTColorPicker aPicker)
        {
        }

        public void HandlePickerWillDisappear(MTColorPicker aPicker)
        {
        }

        /// <summary>
        /// The final flag separates in-progress drags from committed values.
        /// </summary>
        private void SetValueImpl(EWColor aColor, bool aFinal)
        {
        }
    }
}
