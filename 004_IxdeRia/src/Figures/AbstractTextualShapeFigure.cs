/*
 * Adds text to a shape that can be rotated and flipped. The font, colour, alignment, margin, text
 * and variable-expansion flag each go through the same undoable setter pattern, are saved by Write
 * and are loaded by Read. AfterDraw draws the text after the base drawing, but only when the
 * TextLocator asks for a shadow or a blur. In that case it saves the canvas state, rotates and
 * sets the shadow if needed, and expands variables. It then places each line using the locator's
 * coordinates and restores the state.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public abstract class AbstractTextualShapeFigure : AbstractRotatableAndFlippableShapeFigure, Textual
    {
        /// <summary>
        /// When true, AfterDraw passes a copy of the text through ExpandTextVariables with the
        /// figure's Drawing before drawing it.
        /// </summary>
        private bool expandVariables;

        private EWColor fontColor;

        private string fontName;

        private float fontSize;

        private EWHorizontalAlignment horizontalAlignment;

        private float margin;

        private string text;

        private EWVerticalAlignment verticalAlignment;

        /// <summary>
        /// New text is black, 12 points high, in the same font as the other text figures.
        /// </summary>
        protected AbstractTextualShapeFigure()
        {
            this.fontName = "Roboto";
            this.fontSize = 12;
            this.fontColor = new EWColor(0x000000);
        }

        /// <summary>
        /// Places the text in the figure's bounds.
        /// </summary>
        public TextLocator TextLocator
        {
            // A new locator is built on every read, so one AfterDraw call creates several of them.
            get { return new TextLocator(this); }
        }

        /// <summary>
        /// The room kept around the text: its margin.
        /// </summary>
        protected float TextbounceOffset
        {
            get { return this.margin; }
        }

        protected override bool NeedsShadowInAfterDraw
        {
            // Makes the same locator test that AfterDraw makes before it puts a shadow on the
            // text.
            get { return this.TextLocator.NeedsShadow(); }
        }

        public bool ExpandVariables
        {
            get { return this.expandVariables; }
            set {
                bool vUndo = this.expandVariables;
                this.expandVariables = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.ExpandVariables = vUndo;
                        },
                        delegate(Textual t) {
                                t.ExpandVariables = value;
                        }));
            }
        }

        public EWHorizontalAlignment HorizontalAlignment
        {
            get { return this.horizontalAlignment; }
            set {
                EWHorizontalAlignment vUndo = this.horizontalAlignment;
                this.horizontalAlignment = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.HorizontalAlignment = vUndo;
                        },
                        delegate(Textual t) {
                                t.HorizontalAlignment = value;
                        }));
            }
        }

        public EWVerticalAlignment VerticalAlignment
        {
            get { return this.verticalAlignment; }
            set {
                EWVerticalAlignment vUndo = this.verticalAlignment;
                this.verticalAlignment = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.VerticalAlignment = vUndo;
                        },
                        delegate(Textual t) {
                                t.VerticalAlignment = value;
                        }));
            }
        }

        public string TextContent
        {
            get { return this.text; }
            set {
                string vUndo = this.text;
                // Null is accepted here, but Write stores it as an empty string, so a figure that
                // is saved and read back has empty text, not null.
                this.text = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.TextContent = vUndo;
                        },
                        delegate(Textual t) {
                                t.TextContent = value;
                        }));
            }
        }

        public string FontName
        {
            get { return this.fontName; }
            set {
                string vUndo = this.fontName;
                this.fontName = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.FontName = vUndo;
                        },
                        delegate(Textual t) {
                                t.FontName = value;
                        }));
            }
        }

        public float FontSize
        {
            get { return this.fontSize; }
            set {
                float vUndo = this.fontSize;
                this.fontSize = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.FontSize = vUndo;
                        },
                        delegate(Textual t) {
                                t.FontSize = value;
                        }));
            }
        }

        public float Margin
        {
            get { return this.margin; }
            set {
                float vUndo = this.margin;
                this.margin = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.Margin = vUndo;
                        },
                        delegate(Textual t) {
                                t.Margin = value;
                        }));
            }
        }

        public EWColor TextFontColor
        {
            get { return this.fontColor; }
            set {
                EWColor vUndo = this.fontColor;
                this.fontColor = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousTextualUndoActivity<AbstractTextualShapeFigure>(
                        this,
                        delegate(Textual t) {
                                t.TextFontColor = vUndo;
                        },
                        delegate(Textual t) {
                                t.TextFontColor = value;
                        }));
            }
        }

        public override void AfterDraw(EWCanvas aCanvas)
        {
            base.AfterDraw(aCanvas);
            // If neither a shadow nor a blur is requested, this override draws no text and only
            // the base drawing takes place.
            if (this.TextLocator.NeedsShadow() || this.TextLocator.NeedsBlur())
            {
                // The canvas state is saved so the rotation and shadow set below are undone by the
                // matching RestoreState.
                aCanvas.SaveState();
                if (this.TextLocator.NeedsRotate())
                {
                    this.DoRotate(this.TextLocator.Rotate, aCanvas);
                }

                if (this.TextLocator.NeedsShadow())
                {
                    // The shadow is set only when the locator asks for it and ShadowVisible is
                    // also on; the canvas ZoomRatio is passed along with the offset, blur and
                    // colour.
                    if (this.ShadowVisible)
                    {
                        aCanvas.SetShadow(this.ShadowOffset, this.ShadowBlur, this.ShadowColor, aCanvas.ZoomRatio());
                    }
                }

                String editedString = this.text;
                if (this.expandVariables)
                {
                    // Only the local copy is expanded, so the stored text keeps its variables for
                    // the next draw and for saving.
                    editedString = ExpandTextVariables.Expand(editedString, this.Drawing);
                }

                // The font name and size reach the canvas before the locator's Calculate calls,
                // which are all given this canvas.
                aCanvas.FontName = this.fontName;
                aCanvas.FontSize = this.fontSize;
                float leftX = this.TextLocator.CalculateLeftX(this, aCanvas);
                float rightX = this.TextLocator.CalculateRightX(this, aCanvas);
                float centerX = this.TextLocator.CalculateCenterX(this, aCanvas);
                float topY = this.TextLocator.CalculateTopY(this, aCanvas);
                float bottomY = this.TextLocator.CalculateBottomY(this, aCanvas);
                float centerY = this.TextLocator.CalculateCenterY(this, aCanvas);
                // The alignment comes from the locator, not directly from the horizontalAlignment
                // field: LEFT picks leftX, RIGHT picks rightX, and any other value picks centerX.
                EWHorizontalAlignment vAlignment = this.TextLocator.HorizontalTextAlignment();
                float vX = vAlignment == EWHorizontalAlignment.LEFT ? leftX : vAlignment == EWHorizontalAlignment.RIGHT ? rightX : centerX;
                aCanvas.FontColor = this.fontColor;
                // Lines are one font size apart, the block centred where a single line would be.
                String[] lines = TextUtil.ToStringArray(editedString);
                // Example: three lines at font size 12 move bottomY up by 12, so the lines land at
                // the original bottomY - 12, bottomY and bottomY + 12. A single line is not
                // shifted.
                bottomY -= (lines.Length - 1) * this.fontSize / 2f;
                foreach (string vLine in lines)
                {
                    aCanvas.DrawString(vLine, vX, bottomY, vAlignment);
                    bottomY += this.fontSize;
                }

                aCanvas.RestoreState();
            }
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write(Constants.ExpandVariables, this.expandVariables);
            aOutput.Write(Constants.FontColor, this.fontColor);
            aOutput.Write(Constants.FontName, this.fontName);
            aOutput.Write(Constants.FontSize, this.fontSize);
            aOutput.Write(Constants.HorizontalAlignment, (int)this.horizontalAlignment);
            aOutput.Write(Constants.Margin, this.margin);
            aOutput.Write(Constants.Text, this.text ?? string.Empty);
            aOutput.Write(Constants.VerticalAlignment, (int)this.verticalAlignment);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            this.expandVariables = aInput.Boolean(Constants.ExpandVariables);
            this.fontColor = aInput.Color(Constants.FontColor);
            this.fontName = aInput.String(Constants.FontName);
            this.fontSize = aInput.Float(Constants.FontSize);
            // The alignments are saved and read as ints, so the order of the enum members decides
            // what saved figures read back as.
            this.horizontalAlignment = (EWHorizontalAlignment)aInput.Int(Constants.HorizontalAlignment);
            this.margin = aInput.Float(Constants.Margin);
            this.text = aInput.String(Constants.Text);
            this.verticalAlignment = (EWVerticalAlignment)aInput.Int(Constants.VerticalAlignment);
        }
    }
}
