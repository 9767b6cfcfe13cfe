/*
 * Turns a walk over figures into an SVG XDocument. The caller's StartFigure and EndFigure calls
 * come in nested pairs, and elements are nested the same way. The first StartFigure builds the
 * root svg element. Each later figure gets an element under currentElement, which moves down on
 * start and back to the parent on end. Stroke, fill, opacity, shadow and rotation become
 * attributes, and text becomes a text element with one tspan per line. Gradients, shadow filters,
 * line markers and text clip paths go once into a defs element ahead of the first figure and are
 * referenced by url(#id). The drawing calls inherited from VirtualCanvas write nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;
using IxdeRia.IO;
using IxdeRia.Figures;
using IxdeRia.Lines;
using IxdeRia.Units;

namespace IxdeRia.IO.SVG
{
    public class SVGCanvas : VirtualCanvas
    {
        /// <summary>
        /// Elements go into Namespace; XlinkNamespace carries image hrefs and InkscapeNamespace the
        /// layer and label annotations.
        /// </summary>
        public static readonly XNamespace Namespace = "http://www.w3.org/2000/svg";
        public static readonly XNamespace XlinkNamespace = "http://www.w3.org/1999/xlink";
        public static readonly XNamespace InkscapeNamespace = "http://www.inkscape.org/namespaces/inkscape";

        /// <summary>
        /// The units SVG knows, which the size of the document can be given in.
        /// </summary>
        private static readonly string[] svgUnits = { "px", "pt", "pc", "in", "cm", "mm" };

        /// <summary>
        /// Parallel lists: the id at index i names the gradient whose state is at index i. Lookup
        /// uses GradientState.Equals, so one paint object gets one gradient.
        /// </summary>
        private readonly List<string> gradientStateIds;
        private readonly List<GradientState> gradientStates;
        /// <summary>
        /// The id is built from everything that shapes the marker, so the id itself tells whether a
        /// marker already exists.
        /// </summary>
        private readonly List<string> markerIds;
        /// <summary>
        /// Parallel to shadowStates, as the gradient lists are; equal shadows map to one filter id.
        /// </summary>
        private readonly List<string> shadowStateIds;
        private readonly List<ShadowState> shadowStates;

        /// <summary>
        /// Added around the viewBox. It must be set before the first StartFigure, because the
        /// document is sized then.
        /// </summary>
        private int border;
        /// <summary>
        /// Counts clip paths, so ids run clip1, clip2 and on; every text gets its own clip.
        /// </summary>
        private int clipCount;
        /// <summary>
        /// The element new children and the attribute helpers write to. During StartFigure it
        /// briefly points at the bare shape, then at the outer element.
        /// </summary>
        private XElement currentElement;
        /// <summary>
        /// Created only when the first definition comes, so a drawing without gradients, shadows,
        /// markers or text clips has no defs.
        /// </summary>
        private XElement defs;
        private XDocument document;
        /// <summary>
        /// The outer element of the first figure written; defs is inserted just before it so
        /// definitions come ahead of content.
        /// </summary>
        private XElement firstFigure;
        /// <summary>
        /// The text element being filled. HandleTextualCallback appends to it, so that method works
        /// only after HandleTextual has set it.
        /// </summary>
        private XElement parentForText;
        private XElement root;
        /// <summary>
        /// The drawing's units, or pixels without a drawing; used only for the root width and
        /// height.
        /// </summary>
        private UnitOfMeasure units;
        private EWRectangle viewBox;
        private bool includeInkscapeAnnotations;
        /// <summary>
        /// Counts layers for their ids: layer1, layer2 and on.
        /// </summary>
        private int layerCount;

        /// <summary>
        /// Set-only switch for adding inkscape-namespace annotations: layers become Inkscape layers
        /// and named figures carry their name as label.
        /// </summary>
        public bool IncludeInkscapeAnnotations
        {
            set
            {
                // Read while elements are made, so it must be set before the walk starts.
                includeInkscapeAnnotations = value;
            }
        }

        public SVGCanvas()
        {
            gradientStateIds = new List<string>();
            gradientStates = new List<GradientState>();
            markerIds = new List<string>();
            shadowStateIds = new List<string>();
            shadowStates = new List<ShadowState>();
        }

        /// <summary>
        /// The SVG document; null until a figure has been accepted.
        /// </summary>
        public XDocument Document
        {
            get { return document; }
        }

        /// <summary>
        /// Room left around the drawing, in drawing units.
        /// </summary>
        public int Border
        {
            set
            {
                border = value;
            }
        }

        /// <summary>
        /// The first figure makes the document (a drawing gives it its page or the bounds of its
        /// figures). Every other figure becomes its element in the element of its parent, wrapped
        /// in a group with its text when it has some.
        /// </summary>
        public override void StartFigure(object aFigure)
        {
            // Comes first: without a drawing, CreateDocument sizes the page from CurrentFigure,
            // which this push makes the new figure.
            base.StartFigure(aFigure);
            if (document == null)
            {
                // For a first figure that is not a StandardDrawing this passes null, and the page
                // is sized from that figure.
                CreateDocument(aFigure as StandardDrawing);
                if (aFigure is StandardDrawing)
                {
                    // The drawing gets no element of its own; its children go straight into the
                    // root.
                    return;
                }
            }
            Figure vFigure = aFigure as Figure;
            // For an object that is not a Figure, vFigure is null, every type test in
            // CreateElement fails, and the object becomes an empty g.
            XElement vShape = CreateElement(vFigure);
            Textual vTextual = aFigure as Textual;
            bool vHasText = vTextual != null && !string.IsNullOrEmpty(vTextual.TextContent);
            // With text, shape and text share a g, so opacity, shadow and rotation set on it later
            // cover both.
            XElement vElement = vHasText ? new XElement(Namespace + "g", vShape) : vShape;
            currentElement.Add(vElement);
            // Set before the handlers run, so defs made by any handler lands ahead of all figure
            // content.
            if (firstFigure == null)
            {
                firstFigure = vElement;
            }
            if (vFigure == null)
            {
                // An object that is not a Figure only becomes a container for its children, with
                // no styling.
                currentElement = vElement;
                return;
            }
            if (includeInkscapeAnnotations && vFigure.Name != null)
            {
                vElement.SetAttributeValue(InkscapeNamespace + "label", vFigure.Name);
            }
            // Stroke and fill go on the bare shape, not on the g, so the text inside the g is not
            // outlined or coloured by them.
            currentElement = vShape;
            if (aFigure is Stroked)
            {
                HandleStroked((Stroked)aFigure);
            }
            if (aFigure is Filled)
            {
                HandleFilled((Filled)aFigure);
            }
            else if (vShape.Name.LocalName != "g")
            {
                // SVG fills with black by default, so a shape that is not Filled gets fill none. A
                // g is skipped because its fill would pass to its children.
                SetAttribute("fill", "none");
            }
            // Opacity, filter and transform go on the outer element, so they act on shape and text
            // together.
            currentElement = vElement;
            if (aFigure is Opaque)
            {
                HandleOpaque((Opaque)aFigure);
            }
            if (aFigure is Shadowed)
            {
                HandleShadow((Shadowed)aFigure);
            }
            if (aFigure is AbstractRotatableAndFlippableShapeFigure)
            {
                // The rotate transform comes only for this figure type. The cast treats every such
                // figure as Rotatable.
                HandleRotatable((Rotatable)aFigure);
            }
            if (vHasText)
            {
                HandleTextual(vElement, vTextual);
            }
        }

        public override void EndFigure()
        {
            // Undoes the one level StartFigure went down. The drawing's own end moves to the
            // root's parent, which is null, when the walk finishes.
            currentElement = currentElement.Parent;
            base.EndFigure();
        }

        public void SetSize(XElement aElement, Figure aFigure)
        {
            // The bounds are written as they are, in drawing coordinates, which are also the
            // coordinates of the viewBox.
            EWRectangle vBounds = aFigure.Bounds;
            SetAttribute(aElement, "x", vBounds.x);
            SetAttribute(aElement, "y", vBounds.y);
            SetAttribute(aElement, "width", vBounds.width);
            SetAttribute(aElement, "height", vBounds.height);
        }

        /// <summary>
        /// The element of one figure, with its geometry: a group for a parent (a layer group for
        /// a layer) or a figure of no known shape.
        /// </summary>
        private XElement CreateElement(Figure aFigure)
        {
            XElement vElement;
            if (aFigure is ImageFigure)
            {
                // With preserveAspectRatio none the image is stretched to fill its bounds exactly.
                vElement = new XElement(Namespace + "image", new XAttribute("preserveAspectRatio", "none"));
                SetSize(vElement, aFigure);
                byte[] vData = ((ImageFigure)aFigure).Image.ImageData;
                if (vData != null)
                {
                    // Data that starts with FF D8 is marked image/jpeg; any other data is marked
                    // image/png without further checks.
                    string vType = vData.Length > 1 && vData[0] == 0xFF && vData[1] == 0xD8 ? "image/jpeg" : "image/png";
                    // Embedded as a base64 data URI, so the image travels inside the document.
                    vElement.SetAttributeValue(XlinkNamespace + "href", "data:" + vType + ";base64," + Convert.ToBase64String(vData));
                }
            }
            else if (aFigure is OvalFigure || aFigure is CircleFigure)
            {
                EWRectangle vBounds = aFigure.Bounds;
                vElement = new XElement(Namespace + "ellipse");
                SetAttribute(vElement, "cx", vBounds.CenterX);
                SetAttribute(vElement, "cy", vBounds.CenterY);
                // Radii are half the bounds: bounds 40 wide and 20 high give rx 20 and ry 10 about
                // the centre.
                SetAttribute(vElement, "rx", vBounds.width / 2);
                SetAttribute(vElement, "ry", vBounds.height / 2);
            }
            else if (aFigure is RectangleFigure)
            {
                vElement = new XElement(Namespace + "rect");
                SetSize(vElement, aFigure);
                if (aFigure is RoundedRectangleFigure)
                {
                    // The same corner radius is used on both axes.
                    SetAttribute(vElement, "rx", ((RoundedRectangleFigure)aFigure).CornerRadius);
                    SetAttribute(vElement, "ry", ((RoundedRectangleFigure)aFigure).CornerRadius);
                }
            }
            else if (aFigure is StandardLineFigure)
            {
                StandardLineFigure vLine = (StandardLineFigure)aFigure;
                vElement = new XElement(Namespace + "line");
                SetAttribute(vElement, "x1", vLine.StartX);
                SetAttribute(vElement, "y1", vLine.StartY);
                SetAttribute(vElement, "x2", vLine.EndX);
                SetAttribute(vElement, "y2", vLine.EndY);
            }
            else if (aFigure is ConvertableToPath)
            {
                // A PathFigure gives its own Path; any other ConvertableToPath gives ShapeAsPath.
                EWPath vPath = aFigure is PathFigure ? ((PathFigure)aFigure).Path : ((ConvertableToPath)aFigure).ShapeAsPath;
                vElement = new XElement(Namespace + "path");
                SetAttribute(vElement, "d", ToSVGPath(vPath));
            }
            else
            {
                // Anything else, parents and layers included, is a group that later StartFigure
                // calls fill with children.
                vElement = new XElement(Namespace + "g");
            }
            Layer vLayer = aFigure as Layer;
            if (vLayer != null)
            {
                // Pre-increment makes the first layer layer1.
                vElement.SetAttributeValue("id", "layer" + (++layerCount));
                if (!vLayer.Visible)
                {
                    // A hidden layer is still written but not displayed.
                    SetAttribute(vElement, "style", "display:none");
                }
                if (includeInkscapeAnnotations)
                {
                    // Marks the group as a layer for readers of InkscapeNamespace.
                    vElement.SetAttributeValue(InkscapeNamespace + "groupmode", "layer");
                }
            }
            return vElement;
        }

        /// <summary>
        /// The root svg element, sized to the page of the drawing, or to the bounds of its figures
        /// (of the first figure without a drawing) when it has no page, plus the border.
        /// </summary>
        private void CreateDocument(StandardDrawing aDrawing)
        {
            EWRectangle vBounds;
            if (aDrawing == null)
            {
                // Without a drawing, sizes are in pixels and the page is the first figure's
                // bounds.
                units = Pixels.INSTANCE;
                vBounds = CurrentFigure.Bounds;
            }
            else
            {
                units = aDrawing.Units;
                // A page size wins and starts at the origin; otherwise the bounds of all figures,
                // which need not start at the origin.
                vBounds = aDrawing.PageSize != null ? new EWRectangle(0, 0, aDrawing.PageSize.Width, aDrawing.PageSize.Height) : aDrawing.BoundingRectForList(aDrawing.AllFigures);
            }
            // Cloned, so growing it by the border leaves the rectangle it came from unchanged.
            viewBox = vBounds.Clone();
            viewBox.Grow(border, border);
            root = new XElement(Namespace + "svg",
                                new XAttribute(XNamespace.Xmlns + "xlink", XlinkNamespace),
                                new XAttribute(XNamespace.Xmlns + "inkscape", InkscapeNamespace),
                                new XAttribute("version", "1.1"));
            // Width and height can be in the drawing's units, while the viewBox stays in drawing
            // coordinates, so the same content maps to the physical size.
            SetAttribute(root, "width", viewBox.width, units);
            SetAttribute(root, "height", viewBox.height, units);
            // Four numbers, x y width height, each with up to three decimals.
            SetAttribute(root, "viewBox", string.Join(" ", new[] { viewBox.x, viewBox.y, viewBox.width, viewBox.height }.Select(Format)));
            document = new XDocument(root);
            // Top-level figures go straight into the root.
            currentElement = root;
        }

        /// <summary>
        /// Path data for the path: M, L, C and Z commands.
        /// </summary>
        private string ToSVGPath(EWPath aPath)
        {
            // Each segment writes its command letter and then its points as x,y pairs; the number
            // of points comes from EWPath.PointCount.
            StringWriter vWriter = new StringWriter();
            float[] vCoords = new float[6];
            for (PathIterator vIterator = aPath.GetPathIterator(); !vIterator.IsDone; vIterator.Next())
            {
                int vType = vIterator.GetCurrentSegment(vCoords);
                // Any segment type other than move, line and cubic is written as Z.
                vWriter.Write(vType == PathIterator.SEG_MOVETO ? "M " : vType == PathIterator.SEG_LINETO ? "L " : vType == PathIterator.SEG_CUBICTO ? "C " : "Z ");
                // A cubic gives three points from vCoords[0..5], for example C 1,2 3,4 5,6.
                for (int i = 0; i < EWPath.PointCount(vType); i++)
                {
                    Write(vWriter, new EWPoint(vCoords[2 * i], vCoords[2 * i + 1]));
                }
            }
            // Trim drops the space after the last point, giving for example M 0,0 L 10,0 Z.
            return vWriter.ToString().Trim();
        }

        private void WriteRectAsSVGPath(StringWriter aStringWriter, EWRectangle aRectangle)
        {
            // The four corners in order from the top left, then Z to close.
            aStringWriter.Write("M ");
            Write(aStringWriter, aRectangle.TopLeft);
            aStringWriter.Write("L ");
            Write(aStringWriter, aRectangle.TopRight);
            aStringWriter.Write("L ");
            Write(aStringWriter, aRectangle.BottomRight);
            aStringWriter.Write("L ");
            Write(aStringWriter, aRectangle.BottomLeft);
            aStringWriter.Write("Z");
        }

        private void Write(StringWriter aStringWriter, EWPoint aPoint)
        {
            // Each point is written as x,y with a trailing space that separates it from the next.
            Write(aStringWriter, aPoint.x);
            aStringWriter.Write(",");
            Write(aStringWriter, aPoint.y);
            aStringWriter.Write(" ");
        }

        private void Write(StringWriter aStringWriter, float aValue)
        {
            aStringWriter.Write(Format(aValue));
        }

        private static string Format(float aValue)
        {
            // Up to three decimals with a culture-independent point, trailing zeros dropped: 2f
            // gives 2, 1.5f gives 1.5, 0.12345f gives 0.123.
            return aValue.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the text as a text element in aParentElement, placed at its first line, one line
        /// below the other and aligned in the figure's bounds as it is drawn, clipped to them; the
        /// text of a line sits on its middle.
        /// </summary>
        private void HandleTextual(XElement aParentElement, Textual aTextual)
        {
            // The cast treats every Textual passed here as a Figure.
            Figure vFigure = (Figure)aTextual;
            EWRectangle vBounds = vFigure.Bounds;
            // Text on a line is always centred both ways, whatever the figure's alignment, and is
            // not clipped.
            bool vOnLine = aTextual is Line;
            EWHorizontalAlignment vHorizontal = vOnLine ? EWHorizontalAlignment.CENTER : aTextual.HorizontalAlignment;
            EWVerticalAlignment vVertical = vOnLine ? EWVerticalAlignment.MIDDLE : aTextual.VerticalAlignment;
            parentForText = new XElement(Namespace + "text");
            SetAttribute(parentForText, "font-family", aTextual.FontName);
            SetAttribute(parentForText, "font-size", aTextual.FontSize);
            SetAttribute(parentForText, "fill", aTextual.TextFontColor);
            // Left maps to start and right to end; any other alignment maps to middle.
            SetAttribute(parentForText, "text-anchor", vHorizontal == EWHorizontalAlignment.LEFT ? "start" : vHorizontal == EWHorizontalAlignment.RIGHT ? "end" : "middle");
            if (!vOnLine)
            {
                // The clip is the figure's bounds as a closed path.
                StringWriter vClip = new StringWriter();
                WriteRectAsSVGPath(vClip, vBounds);
                string vClipId = "clip" + (++clipCount);
                InsertBeforeFirstFigure(new XElement(Namespace + "clipPath", new XAttribute("id", vClipId),
                                                     new XElement(Namespace + "path", new XAttribute("d", vClip.ToString()))));
                SetAttribute(parentForText, "clip-path", "url(#" + vClipId + ")");
            }
            aParentElement.Add(parentForText);

            // Variables are expanded only when asked and only for an AbstractFigure, whose Drawing
            // supplies the values.
            string vText = aTextual.ExpandVariables && vFigure is AbstractFigure ? ExpandTextVariables.Expand(aTextual.TextContent, ((AbstractFigure)vFigure).Drawing) : aTextual.TextContent;
            string[] vLines = TextUtil.ToStringArray(vText);
            // The metrics are estimated, not measured: ascent 0.8 and descent 0.2 of the font size
            // with no leading, so each line is exactly FontSize high.
            float vAscent = aTextual.FontSize * 0.8f, vDescent = aTextual.FontSize * 0.2f, vLeading = 0;
            float vLineHeight = vAscent + vDescent + vLeading;
            // For example three lines at size 10 give a block 30 high.
            float vBlockHeight = vLines.Length * vLineHeight;
            float vMargin = aTextual.Margin;
            float x = vHorizontal == EWHorizontalAlignment.LEFT ? vBounds.x + vMargin : vHorizontal == EWHorizontalAlignment.RIGHT ? vBounds.getMaxX() - vMargin : vBounds.CenterX;
            // Middle alignment centres the block. Bounds from y 100 and 60 high have centre 130; a
            // block 30 high then starts at y 115.
            float y = vVertical == EWVerticalAlignment.TOP ? vBounds.y + vMargin : vVertical == EWVerticalAlignment.BOTTOM ? vBounds.getMaxY() - vMargin - vBlockHeight : vBounds.CenterY - vBlockHeight / 2;
            SetAttribute(parentForText, "x", x);
            // The first baseline is the top plus the ascent: 115 + 8 gives 123 at size 10. The
            // tspans set their own positions.
            SetAttribute(parentForText, "y", y + vAscent);
            for (int i = 0; i < vLines.Length; i++)
            {
                // Line i starts i line heights below the top of the block.
                HandleTextualCallback(new EWPoint(x, y + i * vLineHeight), aTextual, vLines[i], vAscent, vDescent, vLeading);
            }
        }

        /// <summary>
        /// Public so it can be passed as a callback; it receives the position and font metrics
        /// (ascent, descent, leading) for each run of text. aPoint is the top of the line, which
        /// is written on its baseline.
        /// </summary>
        public void HandleTextualCallback(EWPoint aPoint, Textual aTextual, string aText, float aAscent, float aDescent, float aLeading)
        {
            // Each tspan has its own x and baseline y, so the lines stack instead of running on
            // after one another.
            XElement vSpan = new XElement(Namespace + "tspan", aText);
            SetAttribute(vSpan, "x", aPoint.x);
            SetAttribute(vSpan, "y", aPoint.y + aAscent);
            parentForText.Add(vSpan);
        }

        private void WritePoint(StringWriter aWriter, EWImmutablePoint aPoint, UnitOfMeasure aUnits)
        {
        }

        private void SetAttribute(string aAttribute, float aValue)
        {
            // The overloads without an element write to currentElement, so they depend on where
            // StartFigure has pointed it.
            SetAttribute(currentElement, aAttribute, aValue);
        }

        private void SetPercentAttribute(XElement aElement, string aAttribute, float aValue)
        {
            // A fraction becomes a percentage: 0.25 gives 25%.
            aElement.SetAttributeValue(aAttribute, Format(aValue * 100) + "%");
        }

        private void SetAttribute(XElement aElement, string aAttribute, float aValue)
        {
            aElement.SetAttributeValue(aAttribute, Format(aValue));
        }

        /// <summary>
        /// Writes the value in the units, when SVG knows them; in user units otherwise.
        /// </summary>
        private void SetAttribute(XElement aElement, string aAttribute, float aValue, UnitOfMeasure aUnits)
        {
            // The abbreviation must be one of svgUnits. Then the value is divided by PixelsPerUnit
            // and the abbreviation appended; otherwise the bare number is read as user units.
            bool vKnown = svgUnits.Contains(aUnits.Abreviation);
            aElement.SetAttributeValue(aAttribute, vKnown ? Format(aValue / aUnits.PixelsPerUnit) + aUnits.Abreviation : Format(aValue));
        }

        private void SetAttribute(string aAttribute, string aValue)
        {
            SetAttribute(currentElement, aAttribute, aValue);
        }

        private void SetAttribute(XElement aElement, string aAttribute, string aValue)
        {
            aElement.SetAttributeValue(aAttribute, aValue);
        }

        private void SetAttribute(string aAttribute, EWColor aValue)
        {
            SetAttribute(currentElement, aAttribute, aValue);
        }

        /// <summary>
        /// Writes the colour as #rrggbb, and its alpha, when not opaque, as the matching opacity
        /// (fill-opacity for fill, stop-opacity for stop-color); no colour is none.
        /// </summary>
        private void SetAttribute(XElement aElement, string aAttribute, EWColor aValue)
        {
            if (aValue == null)
            {
                // A missing colour becomes none, which paints nothing.
                aElement.SetAttributeValue(aAttribute, "none");
                return;
            }
            // Two lower-case hex digits per channel: red 255, green 128, blue 0 give #ff8000.
            aElement.SetAttributeValue(aAttribute, "#" + aValue.R.ToString("x2") + aValue.G.ToString("x2") + aValue.B.ToString("x2"));
            if (aValue.A < 255)
            {
                // The opacity name comes from the colour attribute: fill gives fill-opacity,
                // stop-color gives stop-opacity, flood-color gives flood-opacity. Alpha 128 gives
                // 0.502.
                SetAttribute(aElement, aAttribute.Replace("-color", "") + "-opacity", aValue.A / 255f);
            }
        }

        /// <summary>
        /// The stroke settings, and the decorations of a line as markers at its ends.
        /// </summary>
        private void HandleStroked(Stroked aStroked)
        {
            if (!aStroked.StrokeVisible)
            {
                // An invisible stroke also skips the line's markers.
                SetAttribute("stroke", "none");
                return;
            }
            SetAttribute("stroke", aStroked.StrokeColor);
            SetAttribute("stroke-width", aStroked.StrokeSize);
            // Butt caps and miter joins are the SVG defaults, so only other values are written, as
            // the enum name in lower case.
            if (aStroked.LineCap != EWLineCap.BUTT)
            {
                SetAttribute("stroke-linecap", aStroked.LineCap.ToString().ToLowerInvariant());
            }
            if (aStroked.LineJoin != EWLineJoin.MITER)
            {
                SetAttribute("stroke-linejoin", aStroked.LineJoin.ToString().ToLowerInvariant());
            }
            else if (aStroked.MiterLimit >= 1)
            {
                SetAttribute("stroke-miterlimit", aStroked.MiterLimit);
            }
            if (aStroked.StrokeDashPattern != null && aStroked.StrokeDashPattern.Length > 0)
            {
                // Dash lengths are joined with commas, for example 4,2.
                SetAttribute("stroke-dasharray", string.Join(",", aStroked.StrokeDashPattern.Select(Format)));
            }
            Line vLine = aStroked as Line;
            if (vLine != null)
            {
                // The arrow size of an AbstractLineFigure, or the default size, is scaled
                // separately for each end.
                float vSize = aStroked is AbstractLineFigure ? ((AbstractLineFigure)aStroked).ArrowSize : DecorationToRender.DEFAULT_SIZE;
                // The side is 1 at the start and -1 at the end, so each decoration is drawn
                // pointing away from the line.
                HandleDecoration(aStroked, "marker-start", vLine.StartDecoration, vSize * vLine.StartDecorationScale, 1);
                HandleDecoration(aStroked, "marker-end", vLine.EndDecoration, vSize * vLine.EndDecorationScale, -1);
            }
        }

        /// <summary>
        /// Points the marker attribute at a marker that draws the decoration, made once for each
        /// decoration, end, size and stroke. The marker turns with the line, whose direction is
        /// its x axis: the decoration is drawn with its tip at the origin and the line lying
        /// towards aLineSide.
        /// </summary>
        private void HandleDecoration(Stroked aStroked, string aAttribute, LineDecoration aDecoration, float aSize, float aLineSide)
        {
            if (aDecoration == null || aDecoration.DecorationId() == LineDecoration.DECORATION_NONE)
            {
                // No decoration, or the none decoration, leaves the marker attribute unset.
                return;
            }
            EWColor vColor = aStroked.StrokeColor;
            // A colour is six hex digits of RGB and two of alpha. Decoration 3 at the start, size
            // 10, stroke 1.5 in opaque red gives marker-3-start-10-1.5-ff0000ff.
            string vId = string.Join("-", "marker", aDecoration.DecorationId(), aLineSide > 0 ? "start" : "end", Format(aSize), Format(aStroked.StrokeSize),
                                     vColor == null ? "none" : (vColor.R * 65536 + vColor.G * 256 + vColor.B).ToString("x6") + vColor.A.ToString("x2"));
            if (!markerIds.Contains(vId))
            {
                markerIds.Add(vId);
                MarkerCanvas vCanvas = new MarkerCanvas();
                // The decoration draws onto a recording canvas with its tip at the origin and the
                // line along the x axis towards aLineSide.
                aDecoration.Draw(vCanvas, new EWImmutablePoint(0, 0), new EWImmutablePoint(aLineSide, 0), aSize);
                // userSpaceOnUse keeps the marker in drawing units, not scaled by stroke width;
                // orient auto turns it with the line; overflow visible keeps it unclipped.
                XElement vMarker = new XElement(Namespace + "marker", new XAttribute("id", vId), new XAttribute("markerUnits", "userSpaceOnUse"),
                                                new XAttribute("orient", "auto"), new XAttribute("overflow", "visible"));
                foreach (EWPath vPath in vCanvas.Paths)
                {
                    XElement vElement = new XElement(Namespace + "path", new XAttribute("d", ToSVGPath(vPath)));
                    // Each path is filled or stroked in the stroke colour as the decoration drew
                    // it, and gets none for the other.
                    SetAttribute(vElement, "fill", vCanvas.Filled.Contains(vPath) ? vColor : null);
                    SetAttribute(vElement, "stroke", vCanvas.Stroked.Contains(vPath) ? vColor : null);
                    SetAttribute(vElement, "stroke-width", aStroked.StrokeSize);
                    vMarker.Add(vElement);
                }
                InsertBeforeFirstFigure(vMarker);
            }
            // This lands on the bare shape, since HandleStroked runs while currentElement points
            // at it.
            SetAttribute(aAttribute, "url(#" + vId + ")");
        }

        /// <summary>
        /// A colour, or a gradient defined once for each paint.
        /// </summary>
        private void HandleFilled(Filled aFilled)
        {
            EWPaint vPaint = aFilled.FillPaint;
            if (!aFilled.FillVisible || vPaint == null || vPaint.PaintType == EWPaintType.PAINT_TYPE_NULL)
            {
                // Fill none is written when the fill is hidden, missing or of the null paint type.
                SetAttribute("fill", "none");
                return;
            }
            if (vPaint.PaintType == EWPaintType.PAINT_TYPE_COLOR)
            {
                SetAttribute("fill", vPaint.Color);
                return;
            }
            // Made only for comparison. Equality is the same paint object, so figures sharing a
            // paint share one gradient.
            GradientState vState = new GradientState(vPaint);
            int vIndex = gradientStates.IndexOf(vState);
            if (vIndex < 0)
            {
                vIndex = gradientStates.Count;
                gradientStates.Add(vState);
                // Ids run gradient1, gradient2 and on, kept at the same index as the state.
                gradientStateIds.Add("gradient" + (vIndex + 1));
                EWGradientPaint vGradient = vPaint as EWGradientPaint;
                // A gradient paint with a positive end radius is radial; any other paint is
                // linear.
                bool vRadial = vGradient != null && vGradient.EndRadius > 0;
                XElement vElement = new XElement(Namespace + (vRadial ? "radialGradient" : "linearGradient"), new XAttribute("id", gradientStateIds[vIndex]));
                if (vRadial)
                {
                    // The focus is both centre and focal point. All values are fractions written
                    // as percentages, so they are relative to the figure's bounding box.
                    SetPercentAttribute(vElement, "cx", vPaint.FocusX);
                    SetPercentAttribute(vElement, "cy", vPaint.FocusY);
                    SetPercentAttribute(vElement, "fx", vPaint.FocusX);
                    SetPercentAttribute(vElement, "fy", vPaint.FocusY);
                    SetPercentAttribute(vElement, "r", vGradient.EndRadius);
                }
                else
                {
                    SetPercentAttribute(vElement, "x1", vPaint.X1);
                    SetPercentAttribute(vElement, "y1", vPaint.Y1);
                    SetPercentAttribute(vElement, "x2", vPaint.X2);
                    SetPercentAttribute(vElement, "y2", vPaint.Y2);
                }
                // Explicit stops, or else two stops from the paint's colour to its end colour.
                bool vHasStops = vGradient != null && vGradient.NumberOfStops > 0;
                float[] vOffsets = vHasStops ? vGradient.Offsets : new[] { 0f, 1f };
                EWColor[] vColors = vHasStops ? vGradient.Colors : new[] { vPaint.Color, vPaint.ColorGradientEndColor };
                for (int i = 0; i < vOffsets.Length; i++)
                {
                    XElement vStop = new XElement(Namespace + "stop");
                    // The offset is written as a plain fraction from 0 to 1.
                    SetAttribute(vStop, "offset", vOffsets[i]);
                    SetAttribute(vStop, "stop-color", vColors[i]);
                    vElement.Add(vStop);
                }
                InsertBeforeFirstFigure(vElement);
            }
            SetAttribute("fill", "url(#" + gradientStateIds[vIndex] + ")");
        }

        private void HandleRotatable(Rotatable aRotatable)
        {
            // Zero rotation writes no transform; otherwise the angle, in degrees, turns about the
            // centre of rotation.
            if (aRotatable.Rotation != 0)
            {
                EWImmutablePoint vCenter = aRotatable.CenterOfRotation;
                SetAttribute("transform", "rotate(" + Format(aRotatable.Rotation) + " " + Format(vCenter.x) + " " + Format(vCenter.y) + ")");
            }
        }

        private void HandleOpaque(Opaque aOpaque)
        {
            // Opacity of 1 or more writes nothing.
            if (aOpaque.Opacity < 1)
            {
                SetAttribute("opacity", aOpaque.Opacity);
            }
        }

        /// <summary>
        /// A drop shadow filter, defined once for each blur, colour and offset.
        /// </summary>
        private void HandleShadow(Shadowed aShadow)
        {
            // No filter is made for a hidden shadow, a missing or fully transparent colour, or a
            // missing offset.
            if (!aShadow.ShadowVisible || aShadow.ShadowColor == null || aShadow.ShadowColor.A == 0 || aShadow.ShadowOffset == null)
            {
                return;
            }
            // ShadowState compares blur, colour and offset, so figures with the same shadow share
            // one filter.
            ShadowState vState = new ShadowState(aShadow);
            int vIndex = shadowStates.IndexOf(vState);
            if (vIndex < 0)
            {
                vIndex = shadowStates.Count;
                shadowStates.Add(vState);
                shadowStateIds.Add("shadow" + (vIndex + 1));
                XElement vFlood = new XElement(Namespace + "feFlood");
                SetAttribute(vFlood, "flood-color", aShadow.ShadowColor);
                // The filter region extends 50% beyond each side, so the blurred and offset shadow
                // is not cut off.
                XElement vFilter = new XElement(Namespace + "filter", new XAttribute("id", shadowStateIds[vIndex]),
                                                new XAttribute("x", "-50%"), new XAttribute("y", "-50%"), new XAttribute("width", "200%"), new XAttribute("height", "200%"),
                                                new XElement(Namespace + "feGaussianBlur", new XAttribute("in", "SourceAlpha"), new XAttribute("stdDeviation", Format(aShadow.ShadowBlur / 2))),
                                                new XElement(Namespace + "feOffset", new XAttribute("dx", Format(aShadow.ShadowOffset.Width)), new XAttribute("dy", Format(aShadow.ShadowOffset.Height)), new XAttribute("result", "offsetblur")),
                                                vFlood,
                                                new XElement(Namespace + "feComposite", new XAttribute("in2", "offsetblur"), new XAttribute("operator", "in")),
                                                new XElement(Namespace + "feMerge", new XElement(Namespace + "feMergeNode"), new XElement(Namespace + "feMergeNode", new XAttribute("in", "SourceGraphic"))));
                InsertBeforeFirstFigure(vFilter);
            }
            SetAttribute("filter", "url(#" + shadowStateIds[vIndex] + ")");
        }

        /// <summary>
        /// Adds a definition to the defs element, which is made ahead of the first figure when
        /// the first definition comes.
        /// </summary>
        private void InsertBeforeFirstFigure(XElement aElement)
        {
            if (defs == null)
            {
                // Made lazily, so the first definition decides where defs goes.
                defs = new XElement(Namespace + "defs");
                if (firstFigure != null)
                {
                    firstFigure.AddBeforeSelf(defs);
                }
                else
                {
                    // Without a figure yet, defs is appended to the root.
                    root.Add(defs);
                }
            }
            defs.Add(aElement);
        }

        /// <summary>
        /// Takes down the outlines a line decoration draws, for its marker.
        /// </summary>
        private class MarkerCanvas : VirtualCanvas
        {
            /// <summary>
            /// Outlines in the order first recorded; Filled and Stroked mark how each was drawn,
            /// and a path can be in both.
            /// </summary>
            public readonly List<EWPath> Paths = new List<EWPath>();
            public readonly HashSet<EWPath> Filled = new HashSet<EWPath>();
            public readonly HashSet<EWPath> Stroked = new HashSet<EWPath>();

            /// <summary>
            /// Only paths and ovals are recorded; other drawing calls fall through to VirtualCanvas
            /// and are lost.
            /// </summary>
            public override void DrawPath(EWPath path)
            {
                Add(path, Stroked);
            }

            public override void FillPath(EWPath path)
            {
                Add(path, Filled);
            }

            public override void DrawOval(float x, float y, float width, float height)
            {
                // A stroked oval goes through DrawPath and is recorded as stroked.
                DrawPath(EWPath.Oval(x, y, width, height));
            }

            public override void FillOval(float x, float y, float width, float height)
            {
                Add(EWPath.Oval(x, y, width, height), Filled);
            }

            /// <summary>
            /// An oval filled and then stroked is one path, so it is taken down once.
            /// </summary>
            private void Add(EWPath aPath, HashSet<EWPath> aKind)
            {
                // A match is the same object or the same point list, so an oval filled and then
                // drawn as two separate paths counts once.
                EWPath vSame = Paths.FirstOrDefault(_ => _ == aPath || ToString(_) == ToString(aPath));
                if (vSame == null)
                {
                    Paths.Add(vSame = aPath);
                }
                aKind.Add(vSame);
            }

            private static string ToString(EWPath aPath)
            {
                // The path's points joined with commas, used only to compare paths.
                return string.Join(",", aPath.PointsArray);
            }
        }
    }
}
