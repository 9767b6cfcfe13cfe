/*
 * A rectangle figure with an inset amount that defaults to 2, changed through an undoable setter
 * and saved under the key "Insets".
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class InsetRectangleFigure : RectangleFigure
    {
        private float insets;

        public InsetRectangleFigure(
            float x,
            float y,
            float width,
            float height)
            : base(x, y, width, height)
        {
            this.insets = 2;
        }

        /// <summary>
        /// Starts at the origin, with the width and height of EWRectangle.EMPTY.
        /// </summary>
        public InsetRectangleFigure()
            : this(0, 0, EWRectangle.EMPTY.width, EWRectangle.EMPTY.height)
        {
        }

        public float Insets
        {
            get { return this.insets; }
            set {
                float vOrig = this.insets;
                this.insets = value;
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousInsetRectUndoActivity(this, delegate(InsetRectangleFigure t) {
                                                               t.Insets = vOrig;
                    }, delegate(InsetRectangleFigure t) {
                            t.Insets = value;
                    }));
            }
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            // The key "Insets" must match the key used in Read.
            aOutput.Write("Insets", this.insets);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            // Set directly, so reading calls no Changed and records no undo edit.
            this.insets = aInput.Float("Insets");
        }
    }
}
