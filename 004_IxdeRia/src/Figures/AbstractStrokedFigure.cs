/*
 * Keeps a figure's stroke, shadow, opacity and blend settings, copies them onto a canvas before
 * the outline is drawn, and saves and loads them. Every undoable setter works the same way. It
 * remembers the old value, stores the new one and calls Changed. It then reports an undo edit
 * whose undo delegate writes the old value back and whose redo delegate writes the new one, both
 * through the interface setter. ApplyStroke reads the fields directly, so it uses whatever the
 * last setter or Read left. Read also fills the fields directly, so loading calls no Changed and
 * records no undo edit.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public abstract class AbstractStrokedFigure : AbstractLockableFigure, Stroked, Shadowed, Opaque, Blendable
    {
        /// <summary>
        /// The constructor does not set this, so it starts at the enum's zero value; the line cap
        /// and line join start the same way.
        /// </summary>
        private EWBlendMode blendMode;

        private float miterLimit;

        private float opacity;

        private float shadowBlur;

        private EWColor shadowColor;

        private EWSize shadowOffset;

        private bool shadowVisible;

        private EWColor strokeColor;

        /// <summary>
        /// Null means a solid line: ApplyStroke then sets no dash pattern on the canvas, and Write
        /// leaves the key out.
        /// </summary>
        private float[] strokeDashPattern;

        private EWLineCap strokeLineCap;

        private EWLineJoin strokeLineJoin;

        private float strokeSize;

        private bool strokeVisible;

        /// <summary>
        /// Does not follow the undo pattern: setting it calls no Changed, records no edit, and
        /// Write and Read do not touch it.
        /// </summary>
        private DrawingStroke drawingStroke;

        /// <summary>
        /// Like DrawingStroke, a plain field with no change notice, no undo edit and no part in
        /// Write or Read.
        /// </summary>
        private ShadowType shadowBlurType;

        public virtual EWBlendMode BlendMode
        {
            get { return this.blendMode; }
            set {
                // vOrig is captured on each call, so each edit restores the value that was current
                // just before its own change; value is captured as well, for redo.
                EWBlendMode vOrig = this.blendMode;
                this.blendMode = value;
                // Changed runs before the edit is reported, so the figure already holds the new
                // value when the edit is recorded.
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousBlendableUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Blendable t) {
                                // Undo goes back through the public setter, so it calls Changed
                                // again and calls FireUndoableEditHappened again.
                                t.BlendMode = vOrig;
                        },
                        delegate(Blendable t) {
                                t.BlendMode = value;
                        }));
            }
        }

        public virtual float Opacity
        {
            get { return this.opacity; }
            set {
                // No range is enforced here; ApplyStroke copies whatever float is stored straight
                // to the canvas Alpha.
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

        /// <summary>
        /// Unlike the stroke properties, this and the other three shadow properties are not
        /// virtual, so subclasses cannot override them.
        /// </summary>
        public bool ShadowVisible
        {
            get { return this.shadowVisible; }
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
            get { return this.shadowOffset; }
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
            get { return this.shadowBlur; }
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
            get { return this.shadowColor; }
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
            get { return this.strokeDashPattern; }
            set {
                // Arrays are reference types, so the figure keeps the caller's array: later edits
                // to its elements bypass Changed and the undo edit, and vOrig refers to the array
                // the figure held before.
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

        /// <summary>
        /// The elbow and orthogonal connection figures override this setter so that they recompute
        /// their end points after this base setter runs.
        /// </summary>
        public virtual float StrokeSize
        {
            get { return this.strokeSize; }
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
            get { return this.miterLimit; }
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
            get { return this.strokeVisible; }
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

        public virtual EWLineCap LineCap
        {
            get { return this.strokeLineCap; }
            set {
                EWLineCap vOrig = this.strokeLineCap;
                this.strokeLineCap = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.LineCap = vOrig;
                        },
                        delegate(Stroked t) {
                                t.LineCap = value;
                        }));
            }
        }

        public virtual EWLineJoin LineJoin
        {
            get { return this.strokeLineJoin; }
            set {
                EWLineJoin vOrig = this.strokeLineJoin;
                this.strokeLineJoin = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousStrokedUndoActivity<AbstractStrokedFigure>(
                        this,
                        delegate(Stroked t) {
                                t.LineJoin = vOrig;
                        },
                        delegate(Stroked t) {
                                t.LineJoin = value;
                        }));
            }
        }

        public virtual EWColor StrokeColor
        {
            get { return this.strokeColor; }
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

        /// <summary>
        /// The stroke object handed to the canvas, rebuilt by the StrokedMixin setters.
        /// </summary>
        public DrawingStroke DrawingStroke
        {
            get { return this.drawingStroke; }
            set { this.drawingStroke = value; }
        }

        public ShadowType ShadowBlurType
        {
            get { return this.shadowBlurType; }
            set { this.shadowBlurType = value; }
        }

        /// <summary>
        /// A new figure has a visible black stroke one unit wide, is fully opaque, and has its
        /// shadow turned off.
        /// </summary>
        protected AbstractStrokedFigure()
        {
            // The stroke starts visible with a miter limit of 10. The shadow colour, the offset of
            // (3, 3) and the blur of 3 only take effect once ShadowVisible is set, because
            // shadowVisible stays false.
            this.strokeColor = new EWColor(0x000000);
            this.strokeSize = 1;
            this.strokeVisible = true;
            this.miterLimit = 10;
            this.opacity = 1;
            this.shadowColor = new EWColor(0x000000);
            this.shadowOffset = new EWSize(3, 3);
            this.shadowBlur = 3;
        }

        /// <summary>
        /// Hands the stroke settings to the canvas before the outline is drawn.
        /// </summary>
        protected void ApplyStroke(EWCanvas aCanvas)
        {
            // Alpha and BlendMode are set together with the stroke values, so opacity and blending
            // reach the canvas only through this method.
            aCanvas.StrokeColor = this.strokeColor;
            aCanvas.StrokeSize = this.strokeSize;
            aCanvas.StrokeLineCap = this.strokeLineCap;
            aCanvas.StrokeLineJoin = this.strokeLineJoin;
            aCanvas.MiterLimit = this.miterLimit;
            aCanvas.Alpha = this.opacity;
            aCanvas.BlendMode = this.blendMode;
            // A null pattern leaves the canvas's current dash setting as it is; a non-null pattern
            // is passed together with the stroke size.
            if (this.strokeDashPattern != null)
            {
                aCanvas.SetStrokeDashPattern(this.strokeDashPattern, this.strokeSize);
            }
        }

        /// <summary>
        /// Base state is written first; Read must use the same keys as Write.
        /// </summary>
        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            // Enums are saved as ints, so reordering the members of EWBlendMode, EWLineCap or
            // EWLineJoin changes what saved figures read back as.
            aOutput.Write(Constants.BlendMode, (int)this.blendMode);
            // The opacity is stored under Constants.Opaque, the same key Read uses.
            aOutput.Write(Constants.Opaque, this.opacity);
            aOutput.Write(Constants.ShadowVisible, this.shadowVisible);
            aOutput.Write(Constants.ShadowOffset, this.shadowOffset);
            aOutput.Write(Constants.ShadowBlur, this.shadowBlur);
            aOutput.Write(Constants.ShadowColor, this.shadowColor);
            if (this.strokeDashPattern != null)
            {
                aOutput.Write(Constants.StrokeDashPattern, this.strokeDashPattern);
            }
            aOutput.Write(Constants.StrokeSize, this.strokeSize);
            aOutput.Write(Constants.MiterLimit, this.miterLimit);
            aOutput.Write(Constants.StrokeVisible, this.strokeVisible);
            aOutput.Write(Constants.StrokeLineCap, (int)this.strokeLineCap);
            aOutput.Write(Constants.StrokeLineJoin, (int)this.strokeLineJoin);
            aOutput.Write(Constants.StrokeColor, this.strokeColor);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            this.blendMode = (EWBlendMode)aInput.Int(Constants.BlendMode);
            this.opacity = aInput.Float(Constants.Opaque);
            this.shadowVisible = aInput.Boolean(Constants.ShadowVisible);
            this.shadowOffset = aInput.Size(Constants.ShadowOffset);
            this.shadowBlur = aInput.Float(Constants.ShadowBlur);
            this.shadowColor = aInput.Color(Constants.ShadowColor);
            // When Write skipped the key because there was no pattern, the field takes whatever
            // FloatArray returns for a missing key.
            this.strokeDashPattern = aInput.FloatArray(Constants.StrokeDashPattern);
            this.strokeSize = aInput.Float(Constants.StrokeSize);
            this.miterLimit = aInput.Float(Constants.MiterLimit);
            this.strokeVisible = aInput.Boolean(Constants.StrokeVisible);
            this.strokeLineCap = (EWLineCap)aInput.Int(Constants.StrokeLineCap);
            this.strokeLineJoin = (EWLineJoin)aInput.Int(Constants.StrokeLineJoin);
            this.strokeColor = aInput.Color(Constants.StrokeColor);
        }
    }
}
