using IxdeRia.Core;

namespace IxdeRia.Figures {
    using Graphics;

    public abstract class AbstractNonRotatableTextualShapeFigure : AbstractShapeFigure, Textual{

        private bool expandVariables;
        private EWColor fontColor;
        /// <summary>
        /// Figures are created with this font name until it is set or read.
        /// </summary>
        private string fontName = "Roboto";
        private float fontSize;
        private EWHorizontalAlignment horizontalAlignment;
        private float margin;
        protected string text;
        private EWVerticalAlignment verticalAlignment;

        public bool ExpandVariables {
            set {
				bool vUndo = expandVariables;
				// Each setter records the old value before assigning the new one, so undo puts it
				// back.
				this.RegisterUndo(t => t.ExpandVariables = vUndo);
				expandVariables = value;
			}
        }

        public EWHorizontalAlignment HorizontalAlignment {
            set {
				EWHorizontalAlignment vUndo = horizontalAlignment;
				this.RegisterUndo(t => t.HorizontalAlignment = vUndo);
				horizontalAlignment = value;
			}
        }

        public EWVerticalAlignment VerticalAlignment {
            set {
				EWVerticalAlignment vUndo = verticalAlignment;
				this.RegisterUndo(t => t.VerticalAlignment = vUndo);
				verticalAlignment = value;
			}
        }

        public string TextContent {
            set {
				string vUndo = text;
				this.RegisterUndo(t => t.TextContent = vUndo);
				text = value;
			}
        }

        public string FontName {
            set {
				string vUndo = fontName;
				this.RegisterUndo(t => t.FontName = vUndo);
				fontName = value;
			}
        }

        public float FontSize {
            set {
				float vUndo = fontSize;
				this.RegisterUndo(t => t.FontSize = vUndo);
				fontSize = value;
			}
        }

        public float Margin {
            set {
				float vUndo = margin;
				this.RegisterUndo(t => t.Margin = vUndo);
				margin = value;
			}
        }

        public EWColor TextFontColor {
            set {
				EWColor vUndo = fontColor;
				this.RegisterUndo(t => t.TextFontColor = vUndo);
				fontColor = value;
			}
        }

        protected AbstractNonRotatableTextualShapeFigure() {
        }

        protected override bool NeedsShadowInAfterDraw {
            get { return true; }
        }

        #region Textual implementation
        public Locator TextLocator {
            get { return null; }
        }
        #endregion

        #region AbstractShapeFigure implementation

        public override void AfterDraw(EWCanvas aCanvas) {
            if (NeedsShadowInAfterDraw) {
                // Drawing with a negative width or height is wrapped in save and restore, so
                // canvas state changes stay contained.
                if (Width < 0 || Height < 0) {
                    aCanvas.save();
                    DrawShape(aCanvas);
                    aCanvas.restore();
                } else {
                    DrawShape(aCanvas);
                }
            }
        }


        #endregion

        public override void Write(PersistenceOutput aOutput) {
            base.Write(aOutput);

            // Keys and order must match Read. Color and enum values use their own encodings.
            aOutput.writeString("fn", fontName);
            aOutput.writeFloat("fs", fontSize);
            aOutput.writeFloat("mg", margin);
            aOutput.writeString("tc", text);
            aOutput.writeFlaggedObjectId("fc", fontColor);
            // Enums are written with a type key and a value key; Read uses the same pair.
            aOutput.writeEnum("vat", "va", verticalAlignment);
            aOutput.writeEnum("hoi", "ho", horizontalAlignment);
            aOutput.writeBoolean("ev", expandVariables);

        }

        public override void Read(PersistenceInput aInput) {
            base.Read(aInput);

            // Reading assigns the fields directly, so loading a file records no undo entries.
            fontName = aInput.readString("fn");
            fontSize = aInput.readFloat("fs");
            margin = aInput.readFloat("mg");
            text = aInput.readString("tc");
            fontColor = (EWColor) aInput.readFlaggedObjectId("fc");
            verticalAlignment = (EWVerticalAlignment) aInput.readEnum("vat", "va");
            horizontalAlignment = (EWHorizontalAlignment) aInput.readEnum("hoi", "ho");
            expandVariables = aInput.readBoolean("ev");

        }
    }
}
