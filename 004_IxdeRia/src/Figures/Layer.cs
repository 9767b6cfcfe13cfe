/*
 * Layer is a figure group that skips all drawing while hidden, adds its own lock to the lock it
 * inherits, and stores its name and three flags after the base figure's data, under the keys Read
 * takes back.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// One layer of a drawing: a named group of figures that can be hidden, locked, or marked as
    /// a background layer.
    /// </summary>
    public class Layer : CompositeFigure
    {
        private bool visible = true;
        private bool locked;
        private bool background;

        public Layer()
        {
        }

        public Layer(string aName)
        {
            Name = aName;
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                // Only a visibility change is reported through Changed; setting Locked or
                // Background reports nothing.
                Changed();
            }
        }

        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        /// <summary>
        /// Background layers stay shown when only the active layer is shown.
        /// </summary>
        public bool Background
        {
            get { return background; }
            set { background = value; }
        }

        public override bool LockedInDrawing
        {
            // True when either this layer's flag or the inherited state is set, so clearing Locked
            // does not undo a lock the base reports.
            get { return locked || base.LockedInDrawing; }
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            // A hidden layer runs none of the base drawing.
            if (visible)
            {
                base.Draw(aCanvas, aRectangle);
            }
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            // A null name is written as an empty string, so after Read it comes back as empty
            // rather than null.
            aOutput.Write("NAME", Name ?? string.Empty);
            aOutput.Write("VISIBLE", visible);
            aOutput.Write("LOCKED", locked);
            aOutput.Write("BACKGROUND", background);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            Name = aInput.String("NAME");
            visible = aInput.Boolean("VISIBLE");
            locked = aInput.Boolean("LOCKED");
            background = aInput.Boolean("BACKGROUND");
        }
    }
}
