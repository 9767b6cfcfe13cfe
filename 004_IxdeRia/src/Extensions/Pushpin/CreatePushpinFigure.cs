using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Tools;

namespace IxdeRia.Extensions.Pushpin
{
    /// <summary>
    /// A creation tool for pushpin figures. It builds figures through its FigureFactory, using the
    /// type stored in FigureType.
    /// </summary>
    public class CreatePushpinFigure : AbstractCreateFigureTool
    {
        private readonly FigureFactory figureFactory;
        private readonly object figureType;

        public CreatePushpinFigure(DrawingView aDrawingView, object aFigureType) : base(aDrawingView)
        {
            figureType = aFigureType;
            figureFactory = DrawingFactories.Figures;
        }

        public object FigureType
        {
            get { return figureType; }
        }

        /// <summary>
        /// The pin is made where the touch lands and selected.
        /// </summary>
        public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
        {
            this.Figure = figureFactory.CreateFigure(figureType, new EWRectangle(aConstrainedDrawingPoint.x, aConstrainedDrawingPoint.y, 0, 0));
            DrawingView.AddSelection(this.Figure);
        }

        /// <summary>
        /// aPointCount gives how many points the drag has produced so far.
        /// </summary>
        public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
        {
            // The pin follows the finger.
            this.Figure.MoveTo(aConstrainedDrawingPoint.x, aConstrainedDrawingPoint.y);
        }
    }
}
