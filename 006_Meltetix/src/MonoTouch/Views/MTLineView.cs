namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Preview of a stroke with a given dash style and width.
    /// </summary>
    public class MTLineView : UIView
    {
        /// <summary>
        /// Shared empty pattern, so no new array is allocated each time a solid line is drawn.
        /// </summary>
        private static readonly float[] EMPTY_FLOAT_ARRAY = new float[0];

        private readonly EWColor strokeColor;

        private float[] lineStyle;
        private float strokeSize;

        /// <summary>
        /// Fixed 75 by 75 frame, matching the other picker previews.
        /// </summary>
        public MTLineView()
            : base(new RectangleF(0, 0, 75, 75))
        {
        }

        public float[] LineStyle
        {
            set
            {
            }
        }

        public float StrokeSize
        {
            set
            {
            }
        }

        public override void Draw(RectangleF rect)
        {
        }
    }
}
