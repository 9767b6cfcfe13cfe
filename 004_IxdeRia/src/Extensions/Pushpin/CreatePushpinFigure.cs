/*
 * A figure-creation tool bound to a view whose start and drag interactions do nothing, so pressing
 * and dragging in the view creates no figure.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Tools;

namespace IxdeRia.Extensions.Pushpin
{
    public class CreatePushpinFigure : AbstractCreateFigureTool
    {
        private readonly FigureFactory figureFactory;
        private readonly object figureType;

        /// <summary>
        /// Only the view is passed to AbstractCreateFigureTool; the factory and type fields are
        /// left at their defaults.
        /// </summary>
        public CreatePushpinFigure(DrawingView aDrawingView) : base(aDrawingView)
        {
        }

        public object FigureType
        {
            get;
        }

        public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint)
        {
        }

        public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount)
        {
        }
    }
}
