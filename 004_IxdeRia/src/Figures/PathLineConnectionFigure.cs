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
        private ConnectionPoint end;
        private bool inUpdate;
        private ConnectionPoint start;
        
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

        /// <summary>
        /// A new parent changes coordinates, so both ends are recomputed.
        /// </summary>
        public override ParentFigure Parent
        {
            set
            {
                base.Parent = value;
                this.InvalidateStart();
                this.InvalidateEnd();
            }
        }

        /// <summary>
        /// The point is first constrained against the start figure, then stored at path index 1.
        /// </summary>
        private EWImmutablePoint Point1
        {
            set
            {
                value = Location.constrain(value, start.Figure, true, false);
                var point = new EWPoint(value);
                this.SetPoint(1, point);
                this.InvalidateStart();
            }
        }

        private EWImmutablePoint Point2
        {
            set
            {
                value = Location.constrain(value, end.Figure, true, false);
                var point = new EWPoint(value);
                this.SetPoint(2, point);
                this.InvalidateEnd();
            }
        }

        /// <summary>
        /// If start and end share one object, end gets its own clone first, so replacing start
        /// leaves the end attachment unchanged.
        /// </summary>
        public ConnectionPoint Start
        {
            set
            {
                ConnectionPoint vOrig = start;
                if (start == end)
                {
                    end = new CloneConnectionPoint(start);
                }
                start = value;
                this.InvalidateStart();
                FigureEvent figureEvent = new FigureEvent(FigureEvent.CONNECTION_STARTER_CHANGED, vOrig);
                this.FireEvent(figureEvent);
            }
        }

        /// <summary>
        /// Same sharing rule as Start, mirrored: start is cloned before end is replaced.
        /// </summary>
        public ConnectionPoint End
        {
            set
            {
                ConnectionPoint vOrig = end;

                if (start == end)
                {
                    start = new CloneConnectionPoint(end);
                }

                end = value;
                this.InvalidateEnd();
                this.FireEvent(FigureEventCreator.CreateConnectionEndUndoableEvent(vOrig, this));
            }
        }

        /// <summary>
        /// A fixed start point drops any attachment; two undoable events are fired, one for the
        /// attachment and one for the point.
        /// </summary>
        public EWImmutablePoint StartPoint
        {
            set
            {
                this.Point0 = value;
                this.Start = ConnectionPoint.Undefined;
                this.FireEvent(FigureEventCreator.CreateStartUndoableEvent(value, this));                
            }
        }

        public EWImmutablePoint EndPoint
        {
            set
            {
                this.Point3 = value;
                this.End = ConnectionPoint.Undefined;
                this.FireEvent(FigureEventCreator.CreateEndUndoableEvent(value, this));
            }
        }

        public bool ExpandVariables
        {
            set
            {
                bool vUndo = expandVariables;
                expandVariables = value;
                this.FireEvent(FigureEventCreator.CreateExpandVariablesUndoableEvent(vUndo, this));
            }
        }
       
        public EWHorizontalAlignment HorizontalAlignment
        {
            set
            {
                EWHorizontalAlignment vUndo = horizontalAlignment;
                horizontalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateHorizontalAlignmentUndoableEvent(vUndo, this));
            }
        }

        public EWVerticalAlignment VerticalAlignment
        {
            set
            {
                EWVerticalAlignment vUndo = verticalAlignment;
                verticalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateVerticalAlignmentUndoableEvent(vUndo, this));
            }
        }

        public string TextContent
        {
            set
            {
                string vUndo = text;
                text = value;
                this.FireEvent(FigureEventCreator.CreateTextUndoableEvent(vUndo, this));
            }
        }

        public string FontName
        {
            set
            {
                string vUndo = fontName;
                fontName = value;
                this.FireEvent(FigureEventCreator.CreateFontNameUndoableEvent(vUndo, this));
            }
        }

        public float FontSize
        {
            set
            {
                float vUndo = fontSize;
                fontSize = value;
                this.FireEvent(FigureEventCreator.CreateFontSizeUndoableEvent(vUndo, this));
            }
        }

        public float Margin
        {
            set
            {
                float vUndo = margin;
                margin = value;
                this.FireEvent(FigureEventCreator.CreateMarginUndoableEvent(vUndo, this));
            }
        }

        public EWColor TextFontColor
        {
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

        /// <summary>
        /// The inUpdate flag stops recursion, because SetPoint and the Point0/Point3 assignments
        /// fire events that can call back into this handler.
        /// </summary>
        private void HandleFigureEvent(Figure aFigure, FigureEvent aEventArgs)
        {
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
                point.RecalculatePoint();
                // Each connection point at array position n maps to path point n + 1, so index 0
                // stays reserved for the start.
                this.SetPoint(1 + Array.IndexOf(this.Points, point), new EWPoint(point.X, point.Y));
            }
            Point0 = new EWPoint(Points[0].X, Points[0].Y);
            Point3 = new EWPoint(Points[Points.Length - 1].X, Points[Points.Length - 1].Y);

            inUpdate = false;
        }

        /// <summary>
        /// Reads both attachment positions and writes only the ends that actually moved; when
        /// neither moved it returns before calling Changed.
        /// </summary>
        protected virtual void UpdateStartAndEndPoints()
        {
            // The start point is resolved with the end-decoration transform and the end with the
            // start one.
            EWImmutablePoint startPoint = start.OwnerPoint(base.EndDecorationTransformation);
            EWImmutablePoint endPoint = end.OwnerPoint(base.StartDecorationTransformation);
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

        public override void Move(float x, float y)
        {
        }

        public override void SetPoint(int aIndex, EWImmutablePoint aPoint)
        {
        }


        public override void RemovedDependency(Figure aFigure)
        {
        }

        /// <summary>
        /// Free ends are transformed as points; attached ends are transformed relative to their
        /// figure and stored as new connection points. Inner points follow the same rule.
        /// </summary>
        protected override void TransformPoints(EWAffineTransformStack aTransform)
        {
            Performer performer = delegate
            {
                EWPoint point = new EWPoint(Point0);
                aTransform.apply(point);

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

                PathSegment seg = new PathSegment();
                (new EWAffineTransformStack(Points)).copyTo(seg);
                int i = 0;
                int num = Points.Length;
                while (i < num)
                {
                    aTransform.apply(seg);

                    if (Points[1 + i].Connection == ConnectionPoint.Undefined)
                    {
                        SetPoint(i + 1, seg);
                    }
                    else
                    {
                        EWPoint rel = new EWPoint(Points[i + 1].X, Points[i + 1].Y);
                        aTransform.transformRelatively(rel);
                        Points[i + 1] = ConnectionPoint.ConnectionPointWith(Points[1 + i], rel.x, rel.y);
                    }
                    i++;
                    // Advances three times per loop, once for each of the three path points that
                    // make up a segment.
                    seg.next();
                    seg.next();
                    seg.next();
                };
            };
            base.TransformApply(performer);

            // Runs after the transform so attached ends snap back onto their figures.
            this.UpdateStartAndEndPoints();
        }

        /// <summary>
        /// Field order must match Read exactly.
        /// </summary>
        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            start.Write(aOutput);
            end.Write(aOutput);
            aOutput.AddBoolean(expandVariables);
            aOutput.AddString(fontName);
            aOutput.AddFloat(fontSize);
            aOutput.AddColor(fontColor);
            aOutput.AddEnum(horizontalAlignment);
            aOutput.AddEnum(verticalAlignment);
            aOutput.AddFloat(margin);
            aOutput.AddString(text);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            start = ConnectionPoint.Read(aInput);
            end = ConnectionPoint.Read(aInput);
            expandVariables = aInput.ReadBoolean();
            fontName = aInput.ReadString();
            fontSize = aInput.ReadFloat();
            fontColor = aInput.ReadColor();
            horizontalAlignment = aInput.ReadEnum<EWHorizontalAlignment>();
            verticalAlignment = aInput.ReadEnum<EWVerticalAlignment>();
            margin = aInput.ReadFloat();
            text = aInput.ReadString();
        }
    }
}
