using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Rounded-path connection whose route is shaped by an elbow direction; the default direction
    /// is LEFT_RIGHT.
    /// </summary>
    public class ElbowLineConnectionFigure : RoundedPathLineConnectionFigure
    {
        private ElbowDirection direction;

        public ElbowLineConnectionFigure()
        {
            this.direction = ElbowDirection.LEFT_RIGHT;
        }

        public ElbowLineConnectionFigure(ElbowDirection aDirection)
        {
            this.direction = aDirection;
        }

        public ElbowDirection Direction
        {
            get { return this.direction; }
            set {
                ElbowDirection vOrig = this.direction;
                this.direction = value;
                // The route is recomputed and Changed is called before the undo edit is recorded.
                this.UpdateStartAndEndPoints();
                this.Changed();
                this.FireUndoableEditHappened(
                    new AnonymousElbowUndoActivity(this, delegate(ElbowLineConnectionFigure t) {
                                                             t.Direction = vOrig;
                    }, delegate(ElbowLineConnectionFigure t) {
                            t.Direction = value;
                    }));
            }
        }

        public override float StrokeSize
        {
            set {
                // End points are recomputed after the base setter records the new stroke size.
                base.StrokeSize = value;
                this.UpdateStartAndEndPoints();
            }
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            // The direction is stored under the shared Direction key; Read takes it back as
            // ElbowDirection.
            aOutput.Write(Constants.Direction, (int)this.direction);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            this.direction = (ElbowDirection)aInput.Int(Constants.Direction);
        }
    }
}
