/*
 * A line whose two ends can be attached to other figures through connection points. The
 * ConnectionHandler names the incoming and outgoing figures, and UpdateStartAndEndPoints derives
 * the start and end connection points from them. Most setters here call it after storing their
 * value. The free end positions live in startPoint and endPoint. Changes to them, like changes to
 * Start and End, record undo edits that set the old value back through the same setters. Flips,
 * moves, bounds and transforms all rewrite those two points.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class LineConnectionFigure : StandardLineFigure, Connection
    {
        private ConnectionPoint end;

        private bool inUpdate;

        private ConnectionPoint start;

        public override ParentFigure Parent
        {
            set {
                this.inUpdate = true;
                // The connection points are brought up to date before the base setter changes the
                // parent.
                this.UpdateStartAndEndPoints();
                this.inUpdate = false;
                base.Parent = value;
            }
        }

        public virtual ConnectionPoint Start
        {
            get { return this.start; }
            set {
                ConnectionPoint vOrig = this.start;
                this.start = value;
                // No Changed call is made here; the edit is recorded before the connection points
                // are recomputed.
                this.FireUndoableEditHappened(
                    new AnonymousConnectionUndoActivity(this, delegate(Connection t) {
                                                            t.Start = vOrig;
                    }, delegate(Connection t) {
                            t.Start = value;
                    }));
                // UpdateStartAndEndPoints then derives start again from the ConnectionHandler, so
                // with no incoming figure the value just set becomes null.
                this.UpdateStartAndEndPoints();
            }
        }

        public virtual ConnectionPoint End
        {
            get { return this.end; }
            set {
                ConnectionPoint vOrig = this.end;
                this.end = value;
                this.FireUndoableEditHappened(
                    new AnonymousConnectionUndoActivity(this, delegate(Connection t) {
                                                            t.End = vOrig;
                    }, delegate(Connection t) {
                            t.End = value;
                    }));
                this.UpdateStartAndEndPoints();
            }
        }

        public EWImmutablePoint StartPoint
        {
            get { return this.startPoint; }
            set {
                EWImmutablePoint vPoint = this.startPoint;
                this.startPoint = value;
                this.FireUndoableEditHappened(
                    new AnonymousConnectionUndoActivity(this, delegate(Connection t) {
                                                            t.StartPoint = vPoint;
                    }, delegate(Connection t) {
                            t.StartPoint = value;
                    }));
                this.UpdateStartAndEndPoints();
            }
        }

        public EWImmutablePoint EndPoint
        {
            get { return this.endPoint; }
            set {
                EWImmutablePoint vPoint = this.endPoint;
                this.endPoint = value;
                this.FireUndoableEditHappened(
                    new AnonymousConnectionUndoActivity(this, delegate(Connection t) {
                                                            t.EndPoint = vPoint;
                    }, delegate(Connection t) {
                            t.EndPoint = value;
                    }));
                this.UpdateStartAndEndPoints();
            }
        }

        public LineConnectionFigure()
        {
        }

        /// <summary>
        /// Point 1 is attached through Start, point 2 through End.
        /// </summary>
        public override ConnectionPoint GetConnectionPointFromNumber(int aNumber)
        {
            // Any number other than 1, such as 0 or 3, returns the end.
            return aNumber == 1 ? this.start : this.end;
        }

        protected virtual void UpdateStartAndEndPoints()
        {
            if (this.ConnectionHandler.IncommingConnectionFigure == null)
            {
                this.start = null;
            }
            else
            {
                ConnectionPoint temp = this.GetEndConnectionPointLocator(this.ConnectionHandler.IncommingConnectionFigure).ReferencePoint(this.ConnectionHandler.IncommingConnectionFigure, this.ConnectionHandler.FromPoint);
                // start is replaced only when the new point differs by Equals, so an equal
                // existing object is kept.
                if (!Equals(temp, this.start))
                {
                    this.start = temp;
                }
            }

            if (this.ConnectionHandler.OutgoingConnectionFigure == null)
            {
                this.end = null;
            }
            else
            {
                ConnectionPoint temp = this.GetEndConnectionPointLocator(this.ConnectionHandler.OutgoingConnectionFigure).ReferencePoint(this.ConnectionHandler.OutgoingConnectionFigure, this.ConnectionHandler.ToPoint);
                if (!Equals(temp, this.end))
                {
                    this.end = temp;
                }
            }
        }

        public override void Move(float x, float y)
        {
            // Both free points move by the offset; an attached end stays with its figure.
            this.StartPoint = this.startPoint.Translated(x, y);
            // Each setter records its own undo edit, so a single Move produces two edits.
            this.EndPoint = this.endPoint.Translated(x, y);
        }

        public override void FlipVertical()
        {
            // lockConnections stays true for the whole flip and is reset at the end.
            this.ConnectionHandler.lockConnections = true;
            EWPoint vPoint1 = new EWPoint(this.StartX, this.StartY);
            EWPoint vPoint2 = new EWPoint(this.EndX, this.EndY);
            this.UpdateStartAndEndPoints();
            // A vertical flip swaps only the y values. Example: start (0, 0) and end (10, 20)
            // become start (0, 20) and end (10, 0).
            this.SetPoints(vPoint1.x, vPoint2.y, vPoint2.x, vPoint1.y);
            this.UpdateStartAndEndPoints();
            this.ConnectionHandler.lockConnections = false;
        }

        public override void FlipHorizontal()
        {
            this.ConnectionHandler.lockConnections = true;
            EWPoint vPoint1 = new EWPoint(this.StartX, this.StartY);
            EWPoint vPoint2 = new EWPoint(this.EndX, this.EndY);
            this.UpdateStartAndEndPoints();
            // A horizontal flip swaps only the x values: start (0, 0) and end (10, 20) become
            // start (10, 0) and end (0, 20).
            this.SetPoints(vPoint2.x, vPoint1.y, vPoint1.x, vPoint2.y);
            this.UpdateStartAndEndPoints();
            this.ConnectionHandler.lockConnections = false;
        }

        public override void RemovedDependency(Figure aFigure)
        {
            // If one figure owns both points, both ends are cleared.
            if (this.start != null && aFigure == this.start.Owner)
            {
                this.start = null;
            }

            if (this.end != null && aFigure == this.end.Owner)
            {
                this.end = null;
            }

            base.RemovedDependency(aFigure);
        }

        public override void SetBounds(EWRectangle aRectangle)
        {
            this.FireMoveEvent();
            // Start becomes the top-left corner and end the bottom-right corner. Example:
            // rectangle (5, 5, 10, 20) gives start (5, 5) and end (15, 25), so a line drawn right
            // to left is turned around. No undo edit is recorded here.
            this.startPoint = new EWImmutablePoint(aRectangle.Location);
            this.endPoint = new EWImmutablePoint(aRectangle.x + aRectangle.width, aRectangle.y + aRectangle.height);
            this.cachedBounds = null;
            this.Changed();
        }

        public override void Transform(EWAffineTransformStack aTransform)
        {
            // The inverse is made before the points change, so undo can apply it to the
            // transformed line.
            EWAffineTransformStack vInverse = aTransform.CreateInverse();
            this.FireUndoableEditHappened(
                delegate {
                        this.Transform(vInverse);
                },
                delegate {
                        this.Transform(aTransform);
                });
            this.MoveImpl(
                -this.X,
                -this.Y);
            // The points are transformed as new points that replace the old ones.
            EWPoint vStart = new EWPoint(this.startPoint);
            EWPoint vEnd = new EWPoint(this.endPoint);
            aTransform.apply(vStart);
            aTransform.apply(vEnd);
            this.startPoint = vStart;
            this.endPoint = vEnd;
            this.MoveImpl(
                -this.X,
                -this.Y);
        }
    }
}
