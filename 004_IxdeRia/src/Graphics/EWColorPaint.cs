namespace IxdeRia.Graphics
{
    /// <summary>
    /// A paint of one plain colour.
    /// </summary>
    public class EWColorPaint : EWPaint
    {
        public EWColorPaint(EWColor aColor) : base(aColor)
        {
        }
    }
}
