using System;
using System.Xml.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.IO;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Path figure that can also be filled; the fill is drawn before the stroke.
    /// </summary>
    public class FilledPathFigure : PathFigure, Filled
    {
        private EWPaint fillPaint;

        private bool fillVisible;

        protected FilledPathFigure()
        {
            // The fill defaults to white; the copy constructor leaves fillPaint as it is.
            this.fillPaint = EWColor.White;
        }

        protected FilledPathFigure(PathFigure aFigure)
            : base(aFigure)
        {
        }

        protected FilledPathFigure(EWPath aPath)
            : base(aPath)
        {
            this.fillPaint = EWColor.White;
        }

        protected FilledPathFigure(ConvertableToPath aConvertableFigure)
            : base(aConvertableFigure)
        {
            this.fillPaint = EWColor.White;
        }

        public virtual bool FillVisible
        {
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
                // The old paint, which may not be a colour, is kept; undo restores it through
                // FillPaint.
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

        public PaintLocator FillPaintLocator
        {
            get
            {
                // Only gradient and image paints have a locator; any other paint throws
                // NotSupportedException.
                if (this.fillPaint is Gradient)
                {
                    return ((Gradient)this.fillPaint).PaintLocator;
                }
                else if (this.fillPaint is ImagePaint)
                {
                    return ((ImagePaint)this.fillPaint).PaintLocator;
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
                // The type test comes first so FillPaintLocator is never asked for a plain colour,
                // which would throw.
                if ((this.fillPaint is Gradient || this.fillPaint is ImagePaint) && this.FillPaintLocator.NeedsBlur())
                {
                    this.InvalidateArea(aCanvas.BlurredBounds);
                }
            }

            // The stroke is drawn after the fill so it stays on top.
            if (this.strokeVisible)
            {
                this.DrawShape(aCanvas);
            }

            this.FireAreaInvalidated();
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            DefaultPersistenceOutput elem = (DefaultPersistenceOutput)aOutput;
            elem.Element.Add(new XElement(Constants.FillPaint, this.fillPaint));
            elem.Element.Add(new XElement(Constants.FillVisible, this.fillVisible));
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            DefaultPersistenceInput elem = (DefaultPersistenceInput)aInput;
            this.fillPaint = elem.Get<EWPaint>(Constants.FillPaint);
            this.fillVisible = elem.Get<bool>(Constants.FillVisible);
        }
    }
}
