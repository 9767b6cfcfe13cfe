/*
 * Base for shapes that rotate about a pivot and can be flipped. The pivot is stored as a ratio of
 * width and height measured from (X, Y), by default (0.5, 0.5), so it stays at the same relative
 * place when the figure moves or is resized. The rotation and ratio setters record undo on the
 * Rotatable view of the figure, and drawing rotates the canvas about the pivot.
 */
using IxdeRia.Core;

namespace IxdeRia.Figures {
    using Graphics;

    public abstract class AbstractRotatableAndFlippableShapeFigure : AbstractShapeFigure, Rotatable, Flippable {

        private EWSize centerOfRotationRatio;
        private float rotation;

        public float Rotation {
            get { return rotation; }
            set {
                float vOrig = rotation;
                this.RegisterUndo((Rotatable) this, r => r.Rotation = vOrig);
                rotation = value;
            }
        }

        public EWSize CenterOfRotationRatio {
            get { return centerOfRotationRatio; }
            set {
                EWSize vOrig = centerOfRotationRatio;
                this.RegisterUndo((Rotatable) this, r => r.CenterOfRotationRatio = vOrig);
                centerOfRotationRatio = value;
            }
        }

        /// <summary>
        /// The pivot in drawing coordinates, worked out from the ratio and the bounds; setting it
        /// stores the matching ratio.
        /// </summary>
        public EWImmutablePoint CenterOfRotation {
            // Example: X 10, Width 100 and ratio 0.5 give a pivot x of 60; the setter maps 35 back
            // to (35 - 10) / 100 = 0.25, and a zero width or height stores 0.5 for that axis.
            get { return new EWImmutablePoint(X + centerOfRotationRatio.Width * Width, Y + centerOfRotationRatio.Height * Height); }
            set { CenterOfRotationRatio = new EWSize(Width == 0 ? 0.5f : (value.x - X) / Width, Height == 0 ? 0.5f : (value.y - Y) / Height); }
        }

        protected AbstractRotatableAndFlippableShapeFigure() {
            centerOfRotationRatio = new EWSize(0.5f, 0.5f);
        }
        

        #region RotatableFigure implementation

        public virtual void FlipHorizontal() {
            // Flipping twice restores the state, so the undo step simply flips again; both the
            // public flag and the internal flag are toggled.
            this.RegisterUndo((Rotatable) this, r => r.FlipHorizontal());
            flippedHorizontal = !FlippedHorizontal;
            flippedHorizontalInternal = !FlippedHorizontalInternal;
        }

        public virtual void FlipVertical() {
            this.RegisterUndo((Rotatable) this, r => r.FlipVertical());
            flippedVertical = !FlippedVertical;
            flippedVerticalInternal = !FlippedVerticalInternal;
        }
        #endregion

        #region AbstractShapeFigure implementation

        public override void ApplyTransformations(EWCanvas aCanvas) {
            aCanvas.Rotate(rotation, X + centerOfRotationRatio.Width * Width, Y + centerOfRotationRatio.Height * Height);
        }

        public override void ReleaseTransformations(EWCanvas aCanvas) {
            // Rotates back by the same angle about the same pivot, so it cancels
            // ApplyTransformations only while the rotation and the bounds stay unchanged in
            // between.
            aCanvas.Rotate(-rotation, X + centerOfRotationRatio.Width * Width, Y + centerOfRotationRatio.Height * Height);
        }

        #endregion

        #region Persistence implementation

        public override void Write(PersistenceOutput aOutput) {
            base.Write(aOutput);
            aOutput.Write("ROTATION", rotation);
            aOutput.Write("ROTATIONCENTER", centerOfRotationRatio);
        }

        public override void Read(PersistenceInput aInput) {
            base.Read(aInput);
            rotation = aInput.Float("ROTATION");
            // Data without a stored ratio falls back to the middle.
            centerOfRotationRatio = aInput.Size("ROTATIONCENTER") ?? new EWSize(0.5f, 0.5f);
        }
        #endregion
    }
}
