/*
 * Draws a polyline path figure with an optional decoration at each end, and a size factor for each
 * decoration. Draw draws the path through the base class and then each decoration at its end
 * point, aimed from the point next to it. Point edits and moves repaint before and after the
 * change, handle repaints are widened by the largest decoration radius, and after the translate
 * and transform hooks the parent refits its bounds. Decorations are stored as ids and read back as
 * the shared circle or arrow decoration, and any other id gives no decoration.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Lines;
using IxdeRia.Handles;

namespace IxdeRia.Figures
{
    /**
     * A PathLineFigure is a figure whose displayed shape is a polyline and can also be edited by the handles. 
     */
    public class PathLineFigure : FilledPathFigure, Line
    {
        /// <summary>
        /// Cleared by every Invalidate.
        /// </summary>
        private EWPath adjustedPath;
        private LineDecoration endDecoration;
        private LineDecoration startDecoration;
        /// <summary>
        /// A scale of 1 draws the decoration at DecorationToRender.DEFAULT_SIZE.
        /// </summary>
        private float startDecorationScale = 1;
        private float endDecorationScale = 1;
        private UnitOfMeasure unitsUsedToCalculatedAdjustedLine;

        public PathLineFigure(PathFigure aFigure): base(aFigure)
        {

        }

        public PathLineFigure(EWPath aPath): base(aPath)
        {
        }

        public PathLineFigure(ConvertableToPath aConvertableToPath): base(aConvertableToPath)
        {
        }

        public PathLineFigure(): base()
        {
        }

        public LineDecoration StartDecoration
        {
            get
            {
                return startDecoration;
            }
            set
            {
                // The event carries the previous decoration so the change can be undone.
                LineDecoration vOrig = startDecoration;
                startDecoration = value;
                this.FireEvent(FigureEventCreator.CreateDecorationStartUndoableEvent(vOrig, this));
            }
        }
        public LineDecoration EndDecoration
        {
            get
            {
                return endDecoration;
            }
            set
            {
                LineDecoration vOrig = endDecoration;
                endDecoration = value;
                this.FireEvent(FigureEventCreator.CreateDecorationEndUndoableEvent(vOrig, this));
            }
        }

        public float StartDecorationScale
        {
            get
            {
                return startDecorationScale;
            }
            set
            {
                // The old factor goes into the same decoration event the start decoration setter
                // uses.
                float vOrig = startDecorationScale;
                startDecorationScale = value;
                this.FireEvent(FigureEventCreator.CreateDecorationStartUndoableEvent(vOrig, this));
            }
        }
        public float EndDecorationScale
        {
            get
            {
                return endDecorationScale;
            }
            set
            {
                float vOrig = endDecorationScale;
                endDecorationScale = value;
                this.FireEvent(FigureEventCreator.CreateDecorationEndUndoableEvent(vOrig, this));
            }
        }

        /// <summary>
        /// Draws the path, then the decorations at its first and last points, each pointing away
        /// from the point next to it.
        /// </summary>
        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            base.Draw(aCanvas, aRectangle);
            int vCount = path.Count();
            // With fewer than two points there is no direction to aim a decoration, so only the
            // path is drawn.
            if (vCount < 2)
            {
                return;
            }
            if (startDecoration != null)
            {
                startDecoration.Draw(aCanvas, path.GetPointAt(0), path.GetPointAt(1), DecorationToRender.DEFAULT_SIZE * startDecorationScale);
            }
            if (endDecoration != null)
            {
                // Example: with 4 points, the end decoration sits at point 3 and is aimed from
                // point 2. A scale of 2 draws it at twice DEFAULT_SIZE.
                endDecoration.Draw(aCanvas, path.GetPointAt(vCount - 1), path.GetPointAt(vCount - 2), DecorationToRender.DEFAULT_SIZE * endDecorationScale);
            }
        }

        public override void Invalidate()
        {
            // Dropping adjustedPath here means any path edit that repaints also clears it.
            adjustedPath = null;
            base.Invalidate();
        }

        public override void SetPoint(int aIndex, EWImmutablePoint aPoint)
        {
            // Invalidate is called before and after the edit, so both the old and the new area are
            // repainted.
            this.Invalidate();
            base.SetPoint(aIndex, aPoint);
            this.Invalidate();
        }

        protected override void MoveImpl(float dx, float dy)
        {
            this.Invalidate();
            base.MoveImpl(dx, dy);
            Invalidate();
        }

        protected override void InvalidateHandles()
        {
            EWRectangle lRect = Bounds.Clone();

            // The margin is a handle size plus the largest decoration radius, and half of it is
            // added on each side, so a decoration drawn past an end point is repainted too.
            lRect.width += Handle.HANDLESIZE+DecorationToRender.MaxNeededRadiusBecauseOfDecoration();
            lRect.height += Handle.HANDLESIZE + DecorationToRender.MaxNeededRadiusBecauseOfDecoration();
            lRect.x -= (Handle.HANDLESIZE + DecorationToRender.MaxNeededRadiusBecauseOfDecoration()) / 2;
            lRect.y -= (Handle.HANDLESIZE + DecorationToRender.MaxNeededRadiusBecauseOfDecoration()) / 2;

            this.InvalidateRectangle(lRect);
        }

        protected override void TranslatePoints(TranslationData aData)
        {
            base.TranslatePoints(aData);

            // A figure inside a parent tells that parent to refit its bounds to the moved child. A
            // figure without a parent skips this.
            if (Parent != null)
            {
                Parent.SetBoundsAfterChildMove();
            }
        }

        protected override void TransformPoints(EWAffineTransformStack aTransform)
        {
            base.TransformPoints(aTransform);
            if (Parent != null)
            {
                Parent.SetBoundsAfterChildMove();
            }
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            if (startDecoration == null)
            {
                // A missing decoration is written as DECORATION_NONE, which Read turns back into
                // null.
                aOutput.Write("STARTDECORATION", LineDecoration.DECORATION_NONE);
            }
            else
            {
                aOutput.Write("STARTDECORATION", startDecoration.DecorationId());
            }
            if (endDecoration == null)
            {
                aOutput.Write("ENDDECORATION", LineDecoration.DECORATION_NONE);
            }
            else
            {
                aOutput.Write("ENDDECORATION", endDecoration.DecorationId());
            }
            aOutput.Write("STARTDECORATIONSCALE", startDecorationScale);
            aOutput.Write("ENDDECORATIONSCALE", endDecorationScale);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);

            // Only the circle and arrow ids give a decoration. DECORATION_NONE and any other id
            // give null.
            switch (aInput.Int("STARTDECORATION"))
            {
                case LineDecoration.DECORATION_CIRCLE:
                    startDecoration = LineDecoration.circleDecoration;
                    break;

                case LineDecoration.DECORATION_ARROW:
                    startDecoration = LineDecoration.arrowDecoration;
                    break;

                default:
                    startDecoration = null;
                    break;
            }

            switch (aInput.Int("ENDDECORATION"))
            {
                case LineDecoration.DECORATION_CIRCLE:
                    endDecoration = LineDecoration.circleDecoration;
                    break;

                case LineDecoration.DECORATION_ARROW:
                    endDecoration = LineDecoration.arrowDecoration;
                    break;

                default:
                    endDecoration = null;
                    break;
            }

            // The factors are read as stored, so the decorations are drawn at the size they had
            // when written.
            startDecorationScale = aInput.Float("STARTDECORATIONSCALE");
            endDecorationScale = aInput.Float("ENDDECORATIONSCALE");
        }
    }
}
