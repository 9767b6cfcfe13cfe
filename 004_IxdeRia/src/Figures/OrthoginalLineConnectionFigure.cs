/*
 * A rounded path connection with a routing direction, BOTH by default. Changing the direction or
 * the stroke size recomputes the end points; the direction is undoable and saved as an int.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class OrthoginalLineConnectionFigure : RoundedPathLineConnectionFigure
    {
        private OrthoginalDirection direction;

        public OrthoginalLineConnectionFigure()
        {
            this.direction = OrthoginalDirection.BOTH;
        }

        public OrthoginalLineConnectionFigure(OrthoginalDirection aDirection)
        {
            this.direction = aDirection;
        }

        /// <summary>
        /// Builds the connection from a given path as well as a direction.
        /// </summary>
        public OrthoginalLineConnectionFigure(
            OrthoginalDirection aDirection,
            EWPath aPath)
            : base(aPath)
        {
            this.direction = aDirection;
        }

        public OrthoginalDirection Direction
        {
            get { return this.direction; }
            set {
                OrthoginalDirection vOrig = this.direction;
                this.direction = value;
                // The route is recomputed and Changed is called before the undo edit is recorded.
                this.UpdateStartAndEndPoints();
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousOrthoginalUndoActivity(this, delegate(OrthoginalLineConnectionFigure t) {
                                                            t.Direction = vOrig;
                    }, delegate(OrthoginalLineConnectionFigure t) {
                            t.Direction = value;
                    }));
            }
        }

        public override float StrokeSize
        {
            // Only the setter is overridden; the getter is inherited from the base.
            set {
                // End points are recomputed after the new stroke size is applied through the base
                // setter.
                base.StrokeSize = value;
                this.UpdateStartAndEndPoints();
            }
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            // Written under the same Direction key the elbow connection uses.
            aOutput.Write(Constants.Direction, (int)this.direction);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            // The stored int is cast straight back, so the order of the OrthoginalDirection
            // members decides what saved figures read back as.
            this.direction = (OrthoginalDirection)aInput.Int(Constants.Direction);
        }
    }
}
