using System;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Handles;
using IxdeRia.Lines;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Base for straight lines from a start point (point 1) to an end point (point 2), each end
    /// with an optional decoration. A line that is a Connection takes each attached end from the
    /// connection point it is attached to, so it follows the figure the point lies on.
    /// </summary>
    public abstract class AbstractLineFigure : AbstractStrokedFigure, Line
    {
        private LineDecoration startDecoration;
        private LineDecoration endDecoration;
        private float startDecorationScale = 1;
        private float endDecorationScale = 1;
        private float arrowSize = DecorationToRender.DEFAULT_SIZE;
        private float requestedStrokeSize = 1;
        private LineConnectionHandler connectionHandler;

        protected EWImmutablePoint startPoint = EWPoint.Undefined;
        protected EWImmutablePoint endPoint = EWPoint.Undefined;

        /// <summary>
        /// Bounds kept by subclasses between changes; null when they must be worked out again.
        /// </summary>
        protected EWRectangle cachedBounds;

        protected AbstractLineFigure()
        {
            TextSize = new EWSize(0, 0);
        }

        public virtual EWImmutablePoint Point1
        {
            get { return startPoint; }
            set
            {
                startPoint = value;
                Changed();
            }
        }

        public virtual EWImmutablePoint Point2
        {
            get { return endPoint; }
            set
            {
                endPoint = value;
                Changed();
            }
        }

        /// <summary>
        /// The line as a polyline through its two points; setting it takes the first and last
        /// point of the polyline.
        /// </summary>
        protected AreaBasedPolyline shape
        {
            get { return new AreaBasedPolyline(CreateCoordinates(new[] { startPoint, endPoint }), ArrowSize, true); }
            set
            {
                startPoint = value.Points[0];
                endPoint = value.Points[value.Points.Length - 1];
                Changed();
            }
        }

        public virtual LineDecoration StartDecoration
        {
            get { return startDecoration; }
            set
            {
                LineDecoration vOrig = startDecoration;
                startDecoration = value;
                DoWithUndo("SetStartDecoration", this, _ => _.StartDecoration = vOrig);
                Changed();
            }
        }

        public virtual LineDecoration EndDecoration
        {
            get { return endDecoration; }
            set
            {
                LineDecoration vOrig = endDecoration;
                endDecoration = value;
                DoWithUndo("SetEndDecoration", this, _ => _.EndDecoration = vOrig);
                Changed();
            }
        }

        public virtual float StartDecorationScale
        {
            get { return startDecorationScale; }
            set
            {
                float vOrig = startDecorationScale;
                startDecorationScale = value;
                DoWithUndo("SetStartDecorationScale", this, _ => _.StartDecorationScale = vOrig);
                Changed();
            }
        }

        public virtual float EndDecorationScale
        {
            get { return endDecorationScale; }
            set
            {
                float vOrig = endDecorationScale;
                endDecorationScale = value;
                DoWithUndo("SetEndDecorationScale", this, _ => _.EndDecorationScale = vOrig);
                Changed();
            }
        }

        /// <summary>
        /// The size of the decorations at scale 1.
        /// </summary>
        public float ArrowSize
        {
            get { return arrowSize; }
            set
            {
                arrowSize = value;
                Changed();
            }
        }

        /// <summary>
        /// The room the line's text takes.
        /// </summary>
        public EWSize TextSize { get; set; }

        /// <summary>
        /// Keeps the connection ends of the line; see LineConnectionHandler.
        /// </summary>
        public LineConnectionHandler ConnectionHandler
        {
            get { return connectionHandler ?? (connectionHandler = new LineConnectionHandler(this)); }
        }

        /// <summary>
        /// The stroke size the user asked for, which the line draws with while its stroke is on.
        /// </summary>
        protected float SizeForUnits
        {
            get { return requestedStrokeSize; }
        }

        /// <summary>
        /// Notes the stroke size the user asked for; see SizeForUnits.
        /// </summary>
        protected void UpdateStrokeEnabled(float aStrokeSize)
        {
            requestedStrokeSize = aStrokeSize;
        }

        /// <summary>
        /// Sets the drawn stroke size without going through the StrokeSize overrides.
        /// </summary>
        protected void SetStrokeSize(float aStrokeSize)
        {
            base.StrokeSize = aStrokeSize;
        }

        public float StartX
        {
            get { return GetPointFromNumber(1).x; }
        }

        public float StartY
        {
            get { return GetPointFromNumber(1).y; }
        }

        public float EndX
        {
            get { return GetPointFromNumber(2).x; }
        }

        public float EndY
        {
            get { return GetPointFromNumber(2).y; }
        }

        /// <summary>
        /// Point 1 is the start, 2 the end. An end attached to a connection point is where that
        /// point is now, unless the connections are locked.
        /// </summary>
        public EWImmutablePoint GetPointFromNumber(int aNumber)
        {
            ConnectionPoint vConnectionPoint = ConnectionHandler.lockConnections ? null : GetConnectionPointFromNumber(aNumber);
            if (vConnectionPoint != null && vConnectionPoint.Location != null)
            {
                return vConnectionPoint.Location;
            }
            return aNumber == 1 ? startPoint : endPoint;
        }

        /// <summary>
        /// The point at index 0 (the start) or 1 (the end).
        /// </summary>
        public EWImmutablePoint PointAtIndex(int aIndex)
        {
            return GetPointFromNumber(aIndex + 1);
        }

        /// <summary>
        /// The connection point end aNumber is attached to, or null.
        /// </summary>
        public virtual ConnectionPoint GetConnectionPointFromNumber(int aNumber)
        {
            return null;
        }

        public abstract void SetPoint(int aPointNumber, EWImmutablePoint aPoint);

        public void SetPoints(float x1, float y1, float x2, float y2)
        {
            startPoint = new EWImmutablePoint(x1, y1);
            endPoint = new EWImmutablePoint(x2, y2);
            cachedBounds = null;
            MovedOrResized();
        }

        /// <summary>
        /// The coordinates of the points, x and y in turn.
        /// </summary>
        protected float[] CreateCoordinates(EWImmutablePoint[] aPoints)
        {
            return aPoints.SelectMany(_ => new[] { _.x, _.y }).ToArray();
        }

        /// <summary>
        /// Finds where an end of this line is, for the connection point made from aPoint.
        /// </summary>
        public EndPointLocator GetEndConnectionPointLocator(EWImmutablePoint aPoint)
        {
            return new EndPointLocator(aPoint.Equals(GetPointFromNumber(1)) ? 1 : 2);
        }

        /// <summary>
        /// Finds the connection point of aFigure an end of this line attaches to.
        /// </summary>
        public EndPointLocator GetEndConnectionPointLocator(Figure aFigure)
        {
            return new EndPointLocator(0);
        }

        /// <summary>
        /// Scales the line about aOrigin.
        /// </summary>
        protected void ScaleImpl(float aFactor, EWImmutablePoint aOrigin)
        {
            startPoint = new EWImmutablePoint(aOrigin.x + (startPoint.x - aOrigin.x) * aFactor, aOrigin.y + (startPoint.y - aOrigin.y) * aFactor);
            endPoint = new EWImmutablePoint(aOrigin.x + (endPoint.x - aOrigin.x) * aFactor, aOrigin.y + (endPoint.y - aOrigin.y) * aFactor);
            MovedOrResized();
        }

        /// <summary>
        /// The line as it is drawn: between the current places of its ends.
        /// </summary>
        protected EWLine CalculateAdjustedLine()
        {
            EWImmutablePoint vStart = GetPointFromNumber(1), vEnd = GetPointFromNumber(2);
            return new EWLine(vStart.x, vStart.y, vEnd.x, vEnd.y);
        }

        /// <summary>
        /// Strokes the line and draws the decorations at its ends, pointing away from the line.
        /// </summary>
        protected void DrawAll(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            if (!StrokeVisible)
            {
                return;
            }
            EWLine vLine = CalculateAdjustedLine();
            ApplyStroke(aCanvas);
            aCanvas.DrawLine(vLine.x1, vLine.y1, vLine.x2, vLine.y2);
            EWImmutablePoint vStart = new EWImmutablePoint(vLine.x1, vLine.y1), vEnd = new EWImmutablePoint(vLine.x2, vLine.y2);
            if (startDecoration != null)
            {
                startDecoration.Draw(aCanvas, vStart, vEnd, arrowSize * startDecorationScale);
            }
            if (endDecoration != null)
            {
                endDecoration.Draw(aCanvas, vEnd, vStart, arrowSize * endDecorationScale);
            }
        }

        protected virtual bool Highlighted
        {
            get { return false; }
        }

        /// <summary>
        /// A highlighted line gets a wide translucent band drawn over it.
        /// </summary>
        protected void MaybeDrawHighlight(EWCanvas aCanvas, EWLine aLine, AreaBasedPolyline aShape)
        {
            if (Highlighted && aLine != null)
            {
                aCanvas.StrokeColor = new EWColor(0f, 0.5f, 1f, 0.5f);
                aCanvas.StrokeSize = StrokeSize + 4;
                aCanvas.DrawLine(aLine.x1, aLine.y1, aLine.x2, aLine.y2);
            }
        }

        /// <summary>
        /// Writes the text of a textual line centred on its middle.
        /// </summary>
        protected void MaybeDrawText(Textual aTextual, EWCanvas aCanvas, EWRectangle aRectangle, UnitOfMeasure aUnits)
        {
            if (aTextual == null || string.IsNullOrEmpty(aTextual.TextContent))
            {
                return;
            }
            EWLine vLine = CalculateAdjustedLine();
            aCanvas.FontName = aTextual.FontName;
            aCanvas.FontSize = aTextual.FontSize;
            aCanvas.FillColor = aTextual.TextFontColor;
            aCanvas.DrawString(aTextual.TextContent, (vLine.x1 + vLine.x2) / 2f, (vLine.y1 + vLine.y2) / 2f, EWHorizontalAlignment.CENTER);
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            DrawAll(aCanvas, aRectangle);
        }

        /// <summary>
        /// Near the line: within half the stroke width plus a few units.
        /// </summary>
        public override bool ContainsPoint(EWImmutablePoint aPoint)
        {
            EWLine vLine = CalculateAdjustedLine();
            float vDx = vLine.x2 - vLine.x1, vDy = vLine.y2 - vLine.y1;
            float vLengthSquared = vDx * vDx + vDy * vDy;
            float vT = vLengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((aPoint.x - vLine.x1) * vDx + (aPoint.y - vLine.y1) * vDy) / vLengthSquared));
            float vNearX = vLine.x1 + vT * vDx - aPoint.x, vNearY = vLine.y1 + vT * vDy - aPoint.y;
            float vTolerance = StrokeSize / 2f + 4;
            return vNearX * vNearX + vNearY * vNearY <= vTolerance * vTolerance;
        }

        /// <summary>
        /// A handle on each end.
        /// </summary>
        protected override Handle[] CreateHandles()
        {
            return new Handle[] { new LineHandle(this, 1), new LineHandle(this, 2) };
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write("START", startPoint);
            aOutput.Write("END", endPoint);
            aOutput.Write("STARTDECORATION", startDecoration == null ? LineDecoration.DECORATION_NONE : startDecoration.DecorationId());
            aOutput.Write("ENDDECORATION", endDecoration == null ? LineDecoration.DECORATION_NONE : endDecoration.DecorationId());
            aOutput.Write("STARTDECORATIONSCALE", startDecorationScale);
            aOutput.Write("ENDDECORATIONSCALE", endDecorationScale);
            aOutput.Write("ARROWSIZE", arrowSize);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            startPoint = aInput.Point("START");
            endPoint = aInput.Point("END");
            startDecoration = StandardLineDecorations.WithId(aInput.Int("STARTDECORATION"));
            endDecoration = StandardLineDecorations.WithId(aInput.Int("ENDDECORATION"));
            startDecorationScale = aInput.Float("STARTDECORATIONSCALE");
            endDecorationScale = aInput.Float("ENDDECORATIONSCALE");
            arrowSize = aInput.Float("ARROWSIZE");
            requestedStrokeSize = StrokeSize;
        }
    }
}
