/*
 * A path figure that can also be filled. Its fill paint and visibility flag are changed through
 * undoable setters and saved with the path. Draw fills first and strokes afterwards, so the
 * outline lies over the fill, and then reports the area as invalidated. The fill paint is laid out
 * in the figure's bounds.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class FilledPathFigure : PathFigure, Filled
    {
        private EWPaint fillPaint;

        private bool fillVisible;

        protected FilledPathFigure()
        {
            // New figures fill white, but fillVisible starts false, so no fill is drawn until it
            // is turned on.
            this.fillPaint = StandardColors.White;
        }

        /// <summary>
        /// Unlike the other constructors, this one does not set fillPaint here, so it starts null.
        /// </summary>
        protected FilledPathFigure(PathFigure aFigure)
            : base(aFigure)
        {
        }

        protected FilledPathFigure(EWPath aPath)
            : base(aPath)
        {
            this.fillPaint = StandardColors.White;
        }

        protected FilledPathFigure(ConvertableToPath aConvertableFigure)
            : base(aConvertableFigure)
        {
            this.fillPaint = StandardColors.White;
        }

        public virtual bool FillVisible
        {
            get { return this.fillVisible; }
            set {
                bool vOrig = this.fillVisible;
                this.fillVisible = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousFilledUndoActivity<FilledPathFigure>(
                        this,
                        delegate(Filled t) {
                                t.FillVisible = vOrig;
                        },
                        delegate(Filled t) {
                                t.FillVisible = value;
                        }));
            }
        }

        public EWColor FillColor
        {
            set {
                // The colour is stored as the fill paint; undo restores the previous paint through
                // FillPaint, and redo sets the colour again. The property has no getter.
                EWPaint vOrig = this.fillPaint;
                this.fillPaint = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousFilledUndoActivity<FilledPathFigure>(
                        this,
                        delegate(Filled t) {
                                t.FillPaint = vOrig;
                        },
                        delegate(Filled t) {
                                t.FillColor = value;
                        }));
            }
        }

        public EWPaint FillPaint
        {
            get { return this.fillPaint; }
            set {
                EWPaint vOrig = this.fillPaint;
                this.fillPaint = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousFilledUndoActivity<FilledPathFigure>(
                        this,
                        delegate(Filled t) {
                                t.FillPaint = vOrig;
                        },
                        delegate(Filled t) {
                                t.FillPaint = value;
                        }));
            }
        }

        /// <summary>
        /// These three are plain auto-properties: they call no Changed, record no undo edit and are
        /// not written by Write.
        /// </summary>
        public float FillAngle { get; set; }

        public EWImmutablePoint FillStartPoint { get; set; }

        public EWImmutablePoint FillEndPoint { get; set; }

        /// <summary>
        /// Sets the fill paint on the canvas, laid out in the bounds, before the path is filled.
        /// </summary>
        public override void FillShape(EWCanvas aCanvas)
        {
            aCanvas.SetFillPaint(this.fillPaint, this.Bounds);
            base.FillShape(aCanvas);
        }

        public PaintLocator FillPaintLocator
        {
            get
            {
                // Only gradient paints have a locator, the figure's bounds; any other paint throws
                // NotSupportedException.
                if (this.fillPaint is EWGradientPaint)
                {
                    return FigurePaintLocator.INSTANCE;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            if (this.fillVisible)
            {
                this.FillShape(aCanvas);
                // The && stops FillPaintLocator being read for non-gradient paints, where it would
                // throw; FigurePaintLocator's NeedsBlur returns false, so with that locator this
                // branch does not invalidate.
                if (this.fillPaint is EWGradientPaint && this.FillPaintLocator.NeedsBlur())
                {
                    this.InvalidateArea(this.Bounds);
                }
            }

            if (this.StrokeVisible)
            {
                this.DrawShape(aCanvas);
            }

            // Runs after every draw, whether or not anything was filled or stroked.
            this.FireAreaInvalidated();
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write(Constants.FillPaint, this.fillPaint);
            aOutput.Write(Constants.FillVisible, this.fillVisible);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            this.fillPaint = aInput.Paint(Constants.FillPaint);
            this.fillVisible = aInput.Boolean(Constants.FillVisible);
        }
    }
}
