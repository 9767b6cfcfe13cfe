using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Base for groups: figures that are moved, resized, scaled and turned as one. Resizing maps
    /// each child from the old bounds of the group onto the new ones.
    /// </summary>
    public abstract class AbstractGroupFigure : CompositeFigure, SizeableFromBounds, Scalable
    {
        private float rotate;

        protected AbstractGroupFigure()
        {
        }

        /// <summary>
        /// The angle in degrees the group is drawn turned by, about the centre of its bounds.
        /// </summary>
        public float Rotate
        {
            get { return rotate; }
            set
            {
                float vOrig = rotate;
                rotate = value;
                this.RegisterUndo<AbstractGroupFigure>(this, _ => _.Rotate = vOrig);
                Changed();
            }
        }

        /// <summary>
        /// A turned group turns the canvas before its children are drawn.
        /// </summary>
        protected virtual bool NeedsRotateInBeforeDraw
        {
            get { return rotate != 0; }
        }

        protected virtual bool NeedsRotateInAfterDraw
        {
            get { return false; }
        }

        /// <summary>
        /// Called after the children are drawn, for what a group draws over them.
        /// </summary>
        protected virtual void ApplyPostDraw(EWCanvas aCanvas)
        {
        }

        public void SetBounds(EWRectangle aBounds)
        {
            EWRectangle vOrig = Bounds;
            float vScaleX = vOrig.width == 0 ? 1 : aBounds.width / vOrig.width;
            float vScaleY = vOrig.height == 0 ? 1 : aBounds.height / vOrig.height;
            foreach (Figure vFigure in Figures)
            {
                EWRectangle vChild = vFigure.Bounds;
                EWRectangle vMapped = new EWRectangle(aBounds.x + (vChild.x - vOrig.x) * vScaleX, aBounds.y + (vChild.y - vOrig.y) * vScaleY, vChild.width * vScaleX, vChild.height * vScaleY);
                SizeableFromBounds vSizeable = vFigure as SizeableFromBounds;
                if (vSizeable != null)
                {
                    vSizeable.SetBounds(vMapped);
                }
                else
                {
                    vFigure.Move(vMapped.x - vChild.x, vMapped.y - vChild.y);
                }
            }
            Changed();
        }

        /// <summary>
        /// Scales the children about the group's top-left corner.
        /// </summary>
        public void Scale(float aFactor, bool aRoot)
        {
            EWRectangle vBounds = Bounds;
            Scale(aFactor, aFactor, new EWPoint(vBounds.x, vBounds.y));
        }

        public void ScaleAttributes(float aFactor, bool aRoot)
        {
            foreach (Figure vFigure in Figures)
            {
                Scalable vScalable = vFigure as Scalable;
                if (vScalable != null)
                {
                    vScalable.ScaleAttributes(aFactor, false);
                }
            }
        }

        /// <summary>
        /// Scales every child by (aScaleX, aScaleY) about aOrigin.
        /// </summary>
        public void Scale(float aScaleX, float aScaleY, EWPoint aOrigin)
        {
            EWRectangle vBounds = Bounds;
            SetBounds(new EWRectangle(aOrigin.x + (vBounds.x - aOrigin.x) * aScaleX, aOrigin.y + (vBounds.y - aOrigin.y) * aScaleY, vBounds.width * aScaleX, vBounds.height * aScaleY));
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write("ROTATION", rotate);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            rotate = aInput.Float("ROTATION");
        }
    }
}
