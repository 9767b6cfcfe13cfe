using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Base for figures that can be locked against moving and editing, and that remember whether
    /// they were flipped. The "internal" flip flags follow flips of the figure's own content (such
    /// as text); the others the flips the user asked for.
    /// </summary>
    public abstract class AbstractLockableFigure : AbstractFigure
    {
        private bool locked;

        protected bool flippedHorizontal;
        protected bool flippedHorizontalInternal;
        protected bool flippedVertical;
        protected bool flippedVerticalInternal;

        protected AbstractLockableFigure()
        {
        }

        public bool Locked
        {
            get { return locked; }
            set
            {
                bool vOrig = locked;
                locked = value;
                this.RegisterUndo<AbstractLockableFigure>(this, _ => _.Locked = vOrig);
                Changed();
            }
        }

        /// <summary>
        /// True when the figure itself or the layer it is on is locked.
        /// </summary>
        public override bool LockedInDrawing
        {
            get { return locked || base.LockedInDrawing; }
        }

        public bool FlippedHorizontal
        {
            get { return flippedHorizontal; }
            set { flippedHorizontal = value; }
        }

        public bool FlippedVertical
        {
            get { return flippedVertical; }
            set { flippedVertical = value; }
        }

        public bool FlippedHorizontalInternal
        {
            get { return flippedHorizontalInternal; }
        }

        public bool FlippedVerticalInternal
        {
            get { return flippedVerticalInternal; }
        }

        /// <summary>
        /// Turns the canvas by aDegrees about the centre of the figure.
        /// </summary>
        protected void DoRotate(float aDegrees, EWCanvas aCanvas)
        {
            EWImmutablePoint vCenter = Center;
            aCanvas.Rotate(aDegrees, vCenter.x, vCenter.y);
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write("LOCKED", locked);
            aOutput.Write("FLIPPEDH", flippedHorizontal);
            aOutput.Write("FLIPPEDV", flippedVertical);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            locked = aInput.Boolean("LOCKED");
            flippedHorizontal = aInput.Boolean("FLIPPEDH");
            flippedVertical = aInput.Boolean("FLIPPEDV");
        }
    }
}
