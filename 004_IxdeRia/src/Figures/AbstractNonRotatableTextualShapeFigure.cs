/*
 * Base for shape figures that carry text. It holds the font, size, colour, margin, alignments,
 * variable expansion and the text itself, next to the shape state of AbstractShapeFigure. Each
 * property setter records the previous value with RegisterUndo before it assigns, while Read fills
 * the fields directly, so loading records no undo. The outline is drawn in AfterDraw, and the
 * fields are persisted under short keys after the base class's fields.
 */
using IxdeRia.Core;

namespace IxdeRia.Figures {
    using Graphics;

    public abstract class AbstractNonRotatableTextualShapeFigure : AbstractShapeFigure, Textual{

        private bool expandVariables;
        private EWColor fontColor;
        private string fontName = "Roboto";
        private float fontSize;
        private EWHorizontalAlignment horizontalAlignment;
        private float margin;
        protected string text;
        private EWVerticalAlignment verticalAlignment;

        public bool ExpandVariables {
            get { return expandVariables; }
            set {
				// Pattern for all these setters: the old value is captured before the assignment,
				// and the undo lambda assigns it through this same setter, so running the undo
				// records its own reverse step. Without a DrawingView nothing is recorded, but the
				// value still changes.
				bool vUndo = expandVariables;
				this.RegisterUndo(t => t.ExpandVariables = vUndo);
				expandVariables = value;
			}
        }

        public EWHorizontalAlignment HorizontalAlignment {
            get { return horizontalAlignment; }
            set {
				EWHorizontalAlignment vUndo = horizontalAlignment;
				this.RegisterUndo(t => t.HorizontalAlignment = vUndo);
				horizontalAlignment = value;
			}
        }

        public EWVerticalAlignment VerticalAlignment {
            get { return verticalAlignment; }
            set {
				EWVerticalAlignment vUndo = verticalAlignment;
				this.RegisterUndo(t => t.VerticalAlignment = vUndo);
				verticalAlignment = value;
			}
        }

        public string TextContent {
            get { return text; }
            set {
				// The old text may be null; undo then sets null back.
				string vUndo = text;
				this.RegisterUndo(t => t.TextContent = vUndo);
				text = value;
			}
        }

        public string FontName {
            get { return fontName; }
            set {
				string vUndo = fontName;
				this.RegisterUndo(t => t.FontName = vUndo);
				fontName = value;
			}
        }

        public float FontSize {
            get { return fontSize; }
            set {
				float vUndo = fontSize;
				this.RegisterUndo(t => t.FontSize = vUndo);
				fontSize = value;
			}
        }

        public float Margin {
            get { return margin; }
            set {
				float vUndo = margin;
				this.RegisterUndo(t => t.Margin = vUndo);
				margin = value;
			}
        }

        public EWColor TextFontColor {
            get { return fontColor; }
            set {
				EWColor vUndo = fontColor;
				this.RegisterUndo(t => t.TextFontColor = vUndo);
				fontColor = value;
			}
        }

        /// <summary>
        /// Size and colour start here and the font name at its field; alignments, margin and the
        /// null text keep their defaults.
        /// </summary>
        protected AbstractNonRotatableTextualShapeFigure() {
            fontSize = 12;
            fontColor = new EWColor(0x000000);
        }

        protected override bool NeedsShadowInAfterDraw {
            get { return true; }
        }

        #region Textual implementation
        public Locator TextLocator {
            // A new TextLocator wraps this figure on every read.
            get { return new TextLocator(this); }
        }
        #endregion

        #region AbstractShapeFigure implementation

        public override void AfterDraw(EWCanvas aCanvas) {
            if (NeedsShadowInAfterDraw && StrokeVisible) {
                // With a negative width or height, the outline drawing is wrapped in SaveState and
                // RestoreState, so any canvas state that DrawShape changes is put back afterwards.
                if (Width < 0 || Height < 0) {
                    aCanvas.SaveState();
                    DrawShape(aCanvas);
                    aCanvas.RestoreState();
                } else {
                    DrawShape(aCanvas);
                }
            }
        }


        #endregion

        public override void Write(PersistenceOutput aOutput) {
            base.Write(aOutput);

            aOutput.Write("fn", fontName);
            aOutput.Write("fs", fontSize);
            aOutput.Write("mg", margin);
            // A null text is stored as an empty string.
            aOutput.Write("tc", text ?? string.Empty);
            aOutput.Write("fc", fontColor);
            // Enums are written as their numbers.
            aOutput.Write("va", (int) verticalAlignment);
            aOutput.Write("ho", (int) horizontalAlignment);
            aOutput.Write("ev", expandVariables);

        }

        /// <summary>
        /// Reads the keys Write writes, in fields directly; a key renamed or an enum renumbered on
        /// one side must change on the other.
        /// </summary>
        public override void Read(PersistenceInput aInput) {
            base.Read(aInput);

            fontName = aInput.String("fn");
            fontSize = aInput.Float("fs");
            margin = aInput.Float("mg");
            text = aInput.String("tc");
            fontColor = aInput.Color("fc");
            verticalAlignment = (EWVerticalAlignment) aInput.Int("va");
            horizontalAlignment = (EWHorizontalAlignment) aInput.Int("ho");
            expandVariables = aInput.Boolean("ev");

        }
    }
}
