using System.Xml.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.IO;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Base for figures that carry a stroke, shadow, opacity and blend mode; every setter records
    /// an undoable edit holding the old and new value.
    /// </summary>
    public abstract class AbstractStrokedFigure : AbstractLockableFigure, Stroked, Shadowed, Opaque, Blendable
    {
        private EWBlendMode blendMode;

        private float miterLimit;

        private float opacity;

        private float shadowBlur;

        private EWColor shadowColor;

        private EWSize shadowOffset;

        private bool shadowVisible;

        private EWColor strokeColor;

        private float[] strokeDashPattern;

        private EWLineCap strokeLineCap;

        private EWLineJoin strokeLineJoin;

        private float strokeSize;

        private bool strokeVisible;

        public virtual EWBlendMode BlendMode
        {
            set {
                // The old value is captured before assignment so the undo delegate restores it;
                // the redo delegate reapplies the new value through the same setter.
                EWBlendMode vOrig = this.blendMode;
                this.blendMode = value;
                // Changed runs before the undo edit is fired, so listeners see the new state when
                // the edit is recorded.
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousBlendableUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Blendable t) {
                                // Undo goes back through the public setter, so undoing itself
                                // fires Changed and records another edit.
                                t.BlendMode = vOrig;
                        },
                        delegate(Blendable t) {
                                t.BlendMode = value;
                        }));
            }
        }

        public virtual float Opacity
        {
            set {
                float vOrig = this.opacity;
                this.opacity = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousOpaqueUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Opaque t) {
                                t.Opacity = vOrig;
                        },
                        delegate(Opaque t) {
                                t.Opacity = value;
                        }));
            }
        }

        public bool ShadowVisible
        {
            set {
                bool vOrig = this.shadowVisible;
                this.shadowVisible = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousShadowedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Shadowed t) {
                                t.ShadowVisible = vOrig;
                        },
                        delegate(Shadowed t) {
                                t.ShadowVisible = value;
                        }));
            }
        }

        public EWSize ShadowOffset
        {
            set {
                EWSize vOrig = this.shadowOffset;
                this.shadowOffset = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousShadowedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Shadowed t) {
                                t.ShadowOffset = vOrig;
                        },
                        delegate(Shadowed t) {
                                t.ShadowOffset = value;
                        }));
            }
        }

        public float ShadowBlur
        {
            set {
                float vOrig = this.shadowBlur;
                this.shadowBlur = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousShadowedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Shadowed t) {
                                t.ShadowBlur = vOrig;
                        },
                        delegate(Shadowed t) {
                                t.ShadowBlur = value;
                        }));
            }
        }

        public EWColor ShadowColor
        {
            set {
                EWColor vOrig = this.shadowColor;
                this.shadowColor = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousShadowedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Shadowed t) {
                                t.ShadowColor = vOrig;
                        },
                        delegate(Shadowed t) {
                                t.ShadowColor = value;
                        }));
            }
        }

        public virtual float[] StrokeDashPattern
        {
            set {
                // Only the array reference is kept, so undo restores the earlier array object, not
                // a copy of its contents.
                float[] vOrig = this.strokeDashPattern;
                this.strokeDashPattern = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.StrokeDashPattern = vOrig;
                        },
                        delegate(Stroked t) {
                                t.StrokeDashPattern = value;
                        }));
            }
        }

        public virtual float StrokeSize
        {
            set {
                float vOrig = this.strokeSize;
                this.strokeSize = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.StrokeSize = vOrig;
                        },
                        delegate(Stroked t) {
                                t.StrokeSize = value;
                        }));
            }
        }

        public virtual float MiterLimit
        {
            set {
                float vOrig = this.miterLimit;
                this.miterLimit = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.MiterLimit = vOrig;
                        },
                        delegate(Stroked t) {
                                t.MiterLimit = value;
                        }));
            }
        }

        public virtual bool StrokeVisible
        {
            set {
                bool vOrig = this.strokeVisible;
                this.strokeVisible = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.StrokeVisible = vOrig;
                        },
                        delegate(Stroked t) {
                                t.StrokeVisible = value;
                        }));
            }
        }

        public virtual EWLineCap StrokeLineCap
        {
            set {
                EWLineCap vOrig = this.strokeLineCap;
                this.strokeLineCap = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.StrokeLineCap = vOrig;
                        },
                        delegate(Stroked t) {
                                t.StrokeLineCap = value;
                        }));
            }
        }

        public virtual EWLineJoin StrokeLineJoin
        {
            set {
                EWLineJoin vOrig = this.strokeLineJoin;
                this.strokeLineJoin = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.StrokeLineJoin = vOrig;
                        },
                        delegate(Stroked t) {
                                t.StrokeLineJoin = value;
                        }));
            }
        }

        public virtual EWColor StrokeColor
        {
            set {
                EWColor vOrig = this.strokeColor;
                this.strokeColor = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.StrokeColor = vOrig;
                        },
                        delegate(Stroked t) {
                                t.StrokeColor = value;
                        }));
            }
        }

        protected AbstractStrokedFigure()
        {
        }

        /// <summary>
        /// Base state is written first; Read must consume the same element names, and each name
        /// here must match its counterpart there.
        /// </summary>
        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            DefaultPersistenceOutput elem = (DefaultPersistenceOutput)aOutput;
            elem.Element.Add(new XElement(Constants.BlendMode, this.blendMode));
            // The opacity element is named Constants.Opaque, the same key Read uses.
            elem.Element.Add(new XElement(Constants.Opaque, this.opacity));
            elem.Element.Add(new XElement(Constants.ShadowVisible, this.shadowVisible));
            elem.Element.Add(new XElement(Constants.ShadowOffset, this.shadowOffset));
            elem.Element.Add(new XElement(Constants.ShadowBlur, this.shadowBlur));
            elem.Element.Add(new XElement(Constants.ShadowColor, this.shadowColor));
            elem.Element.Add(new XElement(Constants.StrokeDashPattern, this.strokeDashPattern));
            elem.Element.Add(new XElement(Constants.StrokeSize, this.strokeSize));
            elem.Element.Add(new XElement(Constants.MiterLimit, this.miterLimit));
            elem.Element.Add(new XElement(Constants.StrokeVisible, this.strokeVisible));
            elem.Element.Add(new XElement(Constants.StrokeLineCap, this.strokeLineCap));
            elem.Element.Add(new XElement(Constants.StrokeLineJoin, this.strokeLineJoin));
            elem.Element.Add(new XElement(Constants.StrokeColor, this.strokeColor));
        }

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so loading fires no
        /// Changed and records no undo edits.
        /// </summary>
        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            DefaultPersistenceInput elem = (DefaultPersistenceInput)aInput;
            this.blendMode = elem.Get<EWBlendMode>(Constants.BlendMode);
            this.opacity = elem.Get<float>(Constants.Opaque);
            this.shadowVisible = elem.Get<bool>(Constants.ShadowVisible);
            this.shadowOffset = elem.Get<EWSize>(Constants.ShadowOffset);
            this.shadowBlur = elem.Get<float>(Constants.ShadowBlur);
            this.shadowColor = elem.Get<EWColor>(Constants.ShadowColor);
            this.strokeDashPattern = elem.Get<float[]>(Constants.StrokeDashPattern);
            this.strokeSize = elem.Get<float>(Constants.StrokeSize);
            this.miterLimit = elem.Get<float>(Constants.MiterLimit);
            this.strokeVisible = elem.Get<bool>(Constants.StrokeVisible);
            this.strokeLineCap = elem.Get<EWLineCap>(Constants.StrokeLineCap);
            this.strokeLineJoin = elem.Get<EWLineJoin>(Constants.StrokeLineJoin);
            this.strokeColor = elem.Get<EWColor>(Constants.StrokeColor);
        }
    }
}
