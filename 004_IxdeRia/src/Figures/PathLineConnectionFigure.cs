/*
 * Draws a polyline connection whose first and last path points can be attached to other figures
 * through the start and end ConnectionPoints, and which also carries text settings. Setting Start,
 * End or Parent makes the connection listen to the attached figure and moves the path ends to the
 * attached locations through UpdateStartAndEndPoints. When an attached figure fires an event,
 * HandleFigureEvent pulls the ends after it, and the inUpdate flag stops re-entry. Rotation,
 * centre of rotation, fill visibility, Move, SetPoint and RemovedDependency are overridden to do
 * nothing. Each text setting fires an undoable event that carries the old value.
 */
using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /**
     * A PathLineConnectionFigure is a connection that, like ShapeConnection, sticks to other figures 
     * and a polyline-shape that can also be edited by the handles.
     */
    public partial class PathLineConnectionFigure : PathLineFigure, Connection, Textual
    {
        private bool expandVariables;
        private EWColor fontColor;
        private string fontName;
        private float fontSize;
        private EWHorizontalAlignment horizontalAlignment;
        private float margin;
        private string text;
        private EWVerticalAlignment verticalAlignment;
        /// <summary>
        /// An end with a null Figure is free and is placed by the path point itself. Both ends
        /// start out as ConnectionPoint.Undefined.
        /// </summary>
        private ConnectionPoint end = ConnectionPoint.Undefined;
        /// <summary>
        /// Set while HandleFigureEvent moves the ends, so events raised by those moves do not start
        /// the update again.
        /// </summary>
        private bool inUpdate;
        private ConnectionPoint start = ConnectionPoint.Undefined;

        /// <summary>
        /// Drawings of the figure kept between paints; emptied when its shape changes.
        /// </summary>
        protected readonly System.Collections.Generic.Dictionary<string, object> canvasCache = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// The first point of the path: where the connection starts.
        /// </summary>
        protected EWImmutablePoint Point0
        {
            get
            {
                // An empty path gives EWPoint.Undefined instead of failing on index 0.
                return path.Count() > 0 ? path.GetPointAt(0) : EWPoint.Undefined;
            }
            set
            {
                // The point is changed in place and MovedOrResized refreshes the bounds and
                // repaints. No undo event is fired here; StartPoint records one.
                path.SetPointAt(value, 0);
                MovedOrResized();
            }
        }

        /// <summary>
        /// The last point of the path: where the connection ends.
        /// </summary>
        protected EWImmutablePoint Point3
        {
            get
            {
                return path.Count() > 0 ? path.GetPointAt(path.Count() - 1) : EWPoint.Undefined;
            }
            set
            {
                path.SetPointAt(value, path.Count() - 1);
                MovedOrResized();
            }
        }

        /// <summary>
        /// The ends as connection points: the points they are attached to, or the points where
        /// free ends are.
        /// </summary>
        private ConnectionPoint[] Points
        {
            get
            {
                // A new array with new wrappers is built on every read. Free ends are wrapped at
                // their path point, so callers read X and Y the same way for attached and free
                // ends.
                return new ConnectionPoint[] { start.Figure == null ? new CloneConnectionPoint(null, Point0) : start, end.Figure == null ? new CloneConnectionPoint(null, Point3) : end };
            }
        }

        /// <summary>
        /// Point 1 is the start, 2 the end: where an attached end's point is, else the path's end.
        /// </summary>
        public EWImmutablePoint GetPointFromNumber(int aNumber)
        {
            ConnectionPoint vPoint = this.GetConnectionPointFromNumber(aNumber);
            // Number 1 means the start and any other number the end. Example: 2 with a free end
            // gives Point3; with an attached end, it gives that point's Location.
            return vPoint.Figure == null ? (aNumber == 1 ? Point0 : Point3) : vPoint.Location;
        }

        public ConnectionPoint GetConnectionPointFromNumber(int aNumber)
        {
            return aNumber == 1 ? start : end;
        }

        /// <summary>
        /// The start changed: the connection listens to the figure it is attached to, and moves
        /// its end there.
        /// </summary>
        private void InvalidateStart()
        {
            this.Listen(start);
            this.UpdateStartAndEndPoints();
        }

        private void InvalidateEnd()
        {
            this.Listen(end);
            this.UpdateStartAndEndPoints();
        }

        private void Listen(ConnectionPoint aPoint)
        {
            // Null points and free ends are ignored. The handler is removed before it is added, so
            // calling Listen twice leaves one subscription.
            if (aPoint != null && aPoint.Figure != null)
            {
                aPoint.Figure.FigureEventHandlers -= this.HandleFigureEvent;
                aPoint.Figure.FigureEventHandlers += this.HandleFigureEvent;
            }
        }
        
        /**
         * path needs at least 2 points
         */
        public PathLineConnectionFigure(EWPath aPath): base(aPath)
        {
        }

        public PathLineConnectionFigure(): base()
        {
        }

        public override float Rotation
        {
            set
            {
            }
        }

        public override EWSize CenterOfRotationRatio
        {
            set
            {
            }
        }

        public override bool FillVisible
        {
            set
            {
            }
        }

        public override ParentFigure Parent
        {
            set
            {
                // After the parent changes, the connection listens to both attached figures again
                // and the ends are placed again.
                base.Parent = value;
                this.InvalidateStart();
                this.InvalidateEnd();
            }
        }

        private EWImmutablePoint Point1
        {
            set
            {
                value = Location.constrain(value, start.Figure, true, false);
                this.SetPoint(1, new EWPoint(value));
                this.InvalidateStart();
            }
        }

        private EWImmutablePoint Point2
        {
            set
            {
                value = Location.constrain(value, end.Figure, true, false);
                this.SetPoint(2, new EWPoint(value));
                this.InvalidateEnd();
            }
        }

        public ConnectionPoint Start
        {
            get
            {
                return start;
            }
            set
            {
                ConnectionPoint vOrig = start;
                // When both ends are the same object, the end is replaced by a copy first, so
                // giving the start a new value leaves the end where it was.
                if (start == end)
                {
                    end = new CloneConnectionPoint(start);
                }
                start = value;
                this.InvalidateStart();
                // The event carries the previous start so the change can be undone.
                this.FireEvent(new FigureEvent(FigureEvent.CONNECTION_STARTER_CHANGED, vOrig));
            }
        }

        public ConnectionPoint End
        {
            get
            {
                return end;
            }
            set
            {
                ConnectionPoint vOrig = end;

                // This is the same as in Start, but the other way round: a shared object is copied
                // into the start before the end changes.
                if (start == end)
                {
                    start = new CloneConnectionPoint(end);
                }

                end = value;
                this.InvalidateEnd();
                this.FireEvent(FigureEventCreator.CreateConnectionEndUndoableEvent(vOrig, this));
            }
        }

        public EWImmutablePoint StartPoint
        {
            get
            {
                return Point0;
            }
            set
            {
                // The point moves first, so when the start is set to Undefined,
                // UpdateStartAndEndPoints finds Point0 already in place. The undoable event
                // carries the new point.
                this.Point0 = value;
                this.Start = ConnectionPoint.Undefined;
                this.FireEvent(FigureEventCreator.CreateStartUndoableEvent(value, this));                
            }
        }

        public EWImmutablePoint EndPoint
        {
            get
            {
                return Point3;
            }
            set
            {
                // This follows the same order as StartPoint, for the last path point and the end.
                this.Point3 = value;
                this.End = ConnectionPoint.Undefined;
                this.FireEvent(FigureEventCreator.CreateEndUndoableEvent(value, this));
            }
        }

        public bool ExpandVariables
        {
            get
            {
                return expandVariables;
            }
            set
            {
                bool vUndo = expandVariables;
                expandVariables = value;
                this.FireEvent(FigureEventCreator.CreateExpandVariablesUndoableEvent(vUndo, this));
            }
        }
       
        public EWHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return horizontalAlignment;
            }
            set
            {
                EWHorizontalAlignment vUndo = horizontalAlignment;
                horizontalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateHorizontalAlignmentUndoableEvent(vUndo, this));
            }
        }

        public EWVerticalAlignment VerticalAlignment
        {
            get
            {
                return verticalAlignment;
            }
            set
            {
                EWVerticalAlignment vUndo = verticalAlignment;
                verticalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateVerticalAlignmentUndoableEvent(vUndo, this));
            }
        }

        public string TextContent
        {
            get
            {
                return text;
            }
            set
            {
                string vUndo = text;
                text = value;
                this.FireEvent(FigureEventCreator.CreateTextUndoableEvent(vUndo, this));
            }
        }

        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                string vUndo = fontName;
                fontName = value;
                this.FireEvent(FigureEventCreator.CreateFontNameUndoableEvent(vUndo, this));
            }
        }

        public float FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                float vUndo = fontSize;
                fontSize = value;
                this.FireEvent(FigureEventCreator.CreateFontSizeUndoableEvent(vUndo, this));
            }
        }

        public float Margin
        {
            get
            {
                return margin;
            }
            set
            {
                float vUndo = margin;
                margin = value;
                this.FireEvent(FigureEventCreator.CreateMarginUndoableEvent(vUndo, this));
            }
        }

        public EWColor TextFontColor
        {
            get
            {
                return fontColor;
            }
            set
            {
                EWColor vUndo = fontColor;
                fontColor = value;
                this.FireEvent(FigureEventCreator.CreateTextFontColorUndoableEvent(vUndo, this));
            }
        }

        public Locator TextLocator
        {
            get
            {
                return new TextLocator(this);
            }
        }

        private void HandleFigureEvent(Figure aFigure, FigureEvent aEventArgs)
        {
            // Moving the ends can raise events that come back here, so a call made during an
            // update returns at once.
            if (inUpdate)
            {
                return;
            }
            else
            {
                inUpdate = true;
            }

            foreach (var point in Points)
            {
                this.SetPoint(1 + Array.IndexOf(this.Points, point), new EWPoint(point.X, point.Y));
            }
            // An attached end takes its connection point's position. A free end takes its own path
            // point, which leaves it where it was.
            Point0 = new EWPoint(Points[0].X, Points[0].Y);
            Point3 = new EWPoint(Points[Points.Length - 1].X, Points[Points.Length - 1].Y);

            inUpdate = false;
        }

        protected virtual void UpdateStartAndEndPoints()
        {
            // Works out where each end belongs: an attached end at its connection point's Location
            // and a free end at its own path point.
            EWImmutablePoint startPoint = start.Figure == null ? Point0 : start.Location;
            EWImmutablePoint endPoint = end.Figure == null ? Point3 : end.Location;
            // When both ends already match, the method returns without calling Changed. Otherwise
            // only the ends that differ are set. Example: with the start attached at (50, 50),
            // Point0 at (40, 40) and a free end, only Point0 moves, to (50, 50).
            if (startPoint.Equals(Point0))
            {
                if (endPoint.Equals(Point3))
                {
                    return;
                }
                else
                {
                    Point3 = endPoint;
                }
            }
            else
            {
                Point0 = startPoint;

                if (!endPoint.Equals(Point3))
                {
                    Point3 = endPoint;
                }
            }

            this.Changed();
        }

        /// <summary>
        /// Move does nothing here. The ends follow attached figures, or are set through StartPoint
        /// and EndPoint.
        /// </summary>
        public override void Move(float x, float y)
        {
        }

        public override void SetPoint(int aIndex, EWImmutablePoint aPoint)
        {
        }


        public override void RemovedDependency(Figure aFigure)
        {
        }

        protected override void TransformPoints(EWAffineTransformStack aTransform)
        {
            Performer performer = delegate
            {
                EWPoint point = new EWPoint(Point0);
                aTransform.apply(point);

                // A free end is transformed as a point. An attached end keeps its figure: its X
                // and Y are transformed relative to that figure, and a new connection point is
                // made from the result.
                if (start == (ConnectionPoint.Undefined))
                {
                    Point0 = point;
                }
                else
                {
                    EWPoint rel = new EWPoint(start.X, start.Y);
                    aTransform.transformRelatively(rel);
                    start = ConnectionPoint.ConnectionPointWith(start, rel.x, rel.y);
                }

                point = new EWPoint(Point3);

                aTransform.apply(point);
                if (end == (ConnectionPoint.Undefined))
                {
                    Point3 = point;
                }
                else
                {
                    EWPoint rel = new EWPoint(end.X, end.Y);
                    aTransform.transformRelatively(rel);
                    end = ConnectionPoint.ConnectionPointWith(end, rel.x, rel.y);
                }

                // The inner points are free, so each is transformed as a point.
                for (int i = 1; i < path.Count() - 1; i++)
                {
                    EWPoint vInner = new EWPoint(path.GetPointAt(i));
                    aTransform.apply(vInner);
                    path.SetPointAt(vInner, i);
                }
            };
            // The performer runs inside TransformApply, so MovedOrResized refreshes the bounds
            // afterwards. Attached ends are then placed at their figure's new location.
            base.TransformApply(performer);

            this.UpdateStartAndEndPoints();
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write(Constants.ExpandVariables, expandVariables);
            // A null font name and null text are written as empty strings. Read takes the keys in
            // the same order.
            aOutput.Write(Constants.FontName, fontName ?? string.Empty);
            aOutput.Write(Constants.FontSize, fontSize);
            aOutput.Write(Constants.FontColor, fontColor);
            aOutput.Write(Constants.HorizontalAlignment, (int)horizontalAlignment);
            aOutput.Write(Constants.VerticalAlignment, (int)verticalAlignment);
            aOutput.Write(Constants.Margin, margin);
            aOutput.Write(Constants.Text, text ?? string.Empty);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            expandVariables = aInput.Boolean(Constants.ExpandVariables);
            fontName = aInput.String(Constants.FontName);
            fontSize = aInput.Float(Constants.FontSize);
            fontColor = aInput.Color(Constants.FontColor);
            horizontalAlignment = (EWHorizontalAlignment)aInput.Int(Constants.HorizontalAlignment);
            verticalAlignment = (EWVerticalAlignment)aInput.Int(Constants.VerticalAlignment);
            margin = aInput.Float(Constants.Margin);
            text = aInput.String(Constants.Text);
        }
    }
}
