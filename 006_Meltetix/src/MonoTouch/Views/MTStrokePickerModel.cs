namespace Meltetix.MonoTouch.Views
{
    using IxdeRia;
    using IxdeRia.Actions.Lines;
    using IxdeRia.Figures;
    using IxdeRia.Graphics;
    using IxdeRia.Lines;
    using IxdeRia.Specs;
    using Meltetix.MonoTouch.Converters;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Picker model that lists line styles and start and end decorations for the stroke panel.
    /// </summary>
    public class MTStrokePickerModel : UIPickerViewModel
    {
        private readonly MTLineFigureView[] endViewers;
        private readonly string[] lineDecorationTypes;
        private readonly string[] lineTypes;
        private readonly MTLineView[] lineViewers;
        private readonly MTLineFigureView[] startViewers;
        private readonly MTStrokeViewController strokeViewController;

        /// <summary>
        /// Keeps the owning stroke controller so picker selections can be reported back to it.
        /// </summary>
        public MTStrokePickerModel(MTStrokeViewController aController)
            : base()
        {
        }

        public override void Selected(UIPickerView picker, int row, int component)
        {
        }
    }
}
