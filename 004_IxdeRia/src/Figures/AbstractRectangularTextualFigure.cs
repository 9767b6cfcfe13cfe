namespace IxdeRia.Figures
{
    /// <summary>
    /// Base for rectangular figures whose text is part of what they show, such as rectangles and
    /// ovals.
    /// </summary>
    public abstract class AbstractRectangularTextualFigure : AbstractRectangularFigure
    {
        protected AbstractRectangularTextualFigure()
        {
        }

        protected AbstractRectangularTextualFigure(float aX, float aY, float aWidth, float aHeight) : base(aX, aY, aWidth, aHeight)
        {
        }
    }
}
