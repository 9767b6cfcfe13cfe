/*
 * Turns a VDX XML stream into a drawing on a worker task. Load first indexes the document's
 * masters, colours and font names into three dictionaries that the helpers share. It then reads
 * the first page's layers, its top-level shapes and, last, its connections. ReadShape recurses
 * into groups and records each figure by shape ID, so connections can be resolved only once every
 * shape is read. Cell lookups go through CellElement, which falls back to the master's shape, and
 * all lengths pass through Pixels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.IO.Visio;
using IxdeRia.Lines;
using IxdeRia.Persistence;

namespace IxdeRia.Loaders
{
    /// <summary>
    /// Loader that builds figures of type T, which needs a parameterless constructor. It reads the
    /// first page of a Visio 2003 XML (VDX) document: its layers, and each shape as the figure
    /// its geometry makes (an ellipse, a rectangle, a line, a path, a group or an image) with its
    /// line, fill, shadow, text and angle; connected lines are attached to their shapes.
    /// </summary>
    public class VDXFigureLoader<T> : FigureLoader where T : Figure, DrawingFigure, new()
    {
        /// <summary>
        /// Constant, so loading always takes the masters path: what a shape does not hold itself
        /// is taken from the shape of its master.
        /// </summary>
        private const bool useMasters = true;
        /// <summary>
        /// The Visio namespace that qualifies every element name; unqualified names would match
        /// nothing.
        /// </summary>
        private static readonly XNamespace ns = VisioCanvas.NAMESPACE;

        /// <summary>
        /// Maps a master ID to the first Shape under that master, or to null when it has none.
        /// </summary>
        private Dictionary<string, XElement> masters;
        /// <summary>
        /// Maps a colour index (IX) to its RGB string, for Color when a cell holds an index.
        /// </summary>
        private Dictionary<string, string> colors;
        /// <summary>
        /// Maps a font ID to its face name, for the Char Font cell.
        /// </summary>
        private Dictionary<string, string> faceNames;

        public VDXFigureLoader()
        {
        }

        public override Task<Figure> LoadFromStreamAsync(Stream aStream)
        {
            // XDocument.Load parses the whole stream on the worker task; a parse failure faults
            // the returned task.
            return Task.Run(() => Load(XDocument.Load(aStream)));
        }

        private Figure Load(XDocument aDocument)
        {
            XElement vRoot = aDocument.Root;
            // ToDictionary throws on a repeated or missing key, so a duplicate or absent master
            // ID, colour index or font ID stops the load.
            masters = vRoot.Elements(ns + "Masters").Elements(ns + "Master").ToDictionary(_ => (string)_.Attribute("ID"), _ => _.Descendants(ns + "Shape").FirstOrDefault());
            colors = vRoot.Elements(ns + "Colors").Elements(ns + "ColorEntry").ToDictionary(_ => (string)_.Attribute("IX"), _ => (string)_.Attribute("RGB"));
            faceNames = vRoot.Elements(ns + "FaceNames").Elements(ns + "FaceName").ToDictionary(_ => (string)_.Attribute("ID"), _ => (string)_.Attribute("Name"));
            T vDrawing = new T();
            // Only the first page is read; a document with no page gives an empty drawing.
            XElement vPage = vRoot.Elements(ns + "Pages").Elements(ns + "Page").FirstOrDefault();
            if (vPage == null)
            {
                return vDrawing;
            }
            XElement vPageSheet = vPage.Element(ns + "PageSheet");
            List<Layer> vLayers = new List<Layer>();
            LayeredDrawingFigure vLayered = vDrawing as LayeredDrawingFigure;
            // Layers are made only when T supports them and the page has a sheet; otherwise every
            // shape goes straight into the drawing.
            if (vLayered != null && vPageSheet != null)
            {
                foreach (XElement vRow in vPageSheet.Elements(ns + "Layer"))
                {
                    Layer vLayer = vLayered.AddLayer((string)vRow.Element(ns + "Name"));
                    // A missing Visible cell counts as visible and a missing Lock as unlocked,
                    // since the tests compare against "0" and "1".
                    vLayer.Visible = (string)vRow.Element(ns + "Visible") != "0";
                    vLayer.Locked = (string)vRow.Element(ns + "Lock") == "1";
                    vLayers.Add(vLayer);
                }
            }
            List<XElement> vConnects = vPage.Elements(ns + "Connects").Elements(ns + "Connect").ToList();
            // IDs of shapes that start a connection; ReadShape turns those 1-D shapes into
            // connection lines so they can be attached later.
            HashSet<string> vConnected = new HashSet<string>(vConnects.Select(_ => (string)_.Attribute("FromSheet")));
            Dictionary<string, Figure> vFigures = new Dictionary<string, Figure>();
            // Shapes are placed downward from this height; with no PageProps it is 0.
            float vPageHeight = Number(vPageSheet == null ? null : vPageSheet.Element(ns + "PageProps"), "PageHeight");
            foreach (XElement vShape in vPage.Elements(ns + "Shapes").Elements(ns + "Shape"))
            {
                Figure vFigure = ReadShape(vShape, 0, 0, vPageHeight, vConnected, vFigures);
                int vLayer;
                // LayerMember holds the layer index. A missing or non-numeric index, or one not
                // below the layer count, puts the figure on the drawing itself. Example: with two
                // layers, index 1 goes to the second layer and index 2 to the drawing.
                if (int.TryParse((string)vShape.Elements(ns + "LayerMem").Elements(ns + "LayerMember").FirstOrDefault(), out vLayer) && vLayer < vLayers.Count)
                {
                    vLayers[vLayer].AddFigure(vFigure);
                }
                else
                {
                    vDrawing.AddFigure(vFigure);
                }
            }
            // Connections are resolved after every shape exists, since a line may come before the
            // shape it joins.
            foreach (XElement vConnect in vConnects)
            {
                Figure vLine, vTarget;
                vFigures.TryGetValue((string)vConnect.Attribute("FromSheet"), out vLine);
                vFigures.TryGetValue((string)vConnect.Attribute("ToSheet"), out vTarget);
                LineConnectionFigure vConnection = vLine as LineConnectionFigure;
                Connectable vConnectable = vTarget as Connectable;
                // A Connect is skipped when its source is not a connection line or its target
                // cannot take connections.
                if (vConnection != null && vConnectable != null)
                {
                    // FromCell BeginX attaches the line's start; any other cell attaches its end.
                    bool vBegin = (string)vConnect.Attribute("FromCell") == "BeginX";
                    EWImmutablePoint vEnd = vConnection.PointAtIndex(vBegin ? 0 : 1);
                    // Picks the target's connection point nearest that line end; a target with no
                    // points sets the end to null.
                    ConnectionPoint vPoint = vConnectable.ConnectionPoints.OrderBy(_ => _.Location.GetDistanceTo(vEnd)).FirstOrDefault();
                    if (vBegin)
                    {
                        vConnection.Start = vPoint;
                    }
                    else
                    {
                        vConnection.End = vPoint;
                    }
                }
            }
            return vDrawing;
        }

        /// <summary>
        /// The figure of one shape. aLeft and aTop place the frame of its parent (the page, or its
        /// group) in the drawing, aParentHeight is the parent's height in inches: Visio measures
        /// upwards from the parent's bottom.
        /// </summary>
        private Figure ReadShape(XElement aShape, float aLeft, float aTop, float aParentHeight, HashSet<string> aConnected, Dictionary<string, Figure> aFigures)
        {
            // Sizes and pins are in inches: PinX, PinY place the pin in the parent, measured from
            // its bottom left, and LocPinX, LocPinY place it inside the shape.
            float vWidth = Cell(aShape, "XForm", "Width"), vHeight = Cell(aShape, "XForm", "Height");
            float vPinX = Cell(aShape, "XForm", "PinX"), vPinY = Cell(aShape, "XForm", "PinY");
            float x = aLeft + Pixels(vPinX - Cell(aShape, "XForm", "LocPinX"));
            // Turns Visio's upward y into the drawing's downward y. Example: parent height 11 in,
            // PinY 5, Height 2 and LocPinY 1 give a top of 11 - 5 - 2 + 1 = 5 in, then converted
            // to pixels.
            float y = aTop + Pixels(aParentHeight - vPinY - vHeight + Cell(aShape, "XForm", "LocPinY"));
            EWRectangle vBounds = new EWRectangle(x, y, Pixels(vWidth), Pixels(vHeight));
            // Radians converted to degrees and negated for the downward y. Example: an Angle of
            // π/2 gives -90.
            float vRotation = -Cell(aShape, "XForm", "Angle") * 180 / (float)Math.PI;
            EWImmutablePoint vPin = new EWImmutablePoint(aLeft + Pixels(vPinX), aTop + Pixels(aParentHeight - vPinY));
            string vType = (string)aShape.Attribute("Type");
            List<XElement> vGeoms = Geoms(aShape);
            // Only rows with an IX attribute are geometry rows; other children of Geom, such as
            // NoFill, are left out.
            List<XElement> vRows = vGeoms.SelectMany(_ => _.Elements()).Where(_ => _.Attribute("IX") != null).ToList();
            Figure vFigure;
            if (vType == "Group")
            {
                GroupFigure vGroup = new GroupFigure();
                foreach (XElement vChild in aShape.Elements(ns + "Shapes").Elements(ns + "Shape"))
                {
                    // Children are placed in the group's frame: its top-left x, y and its own
                    // height in inches.
                    vGroup.AddFigure(ReadShape(vChild, x, y, vHeight, aConnected, aFigures));
                }
                vFigure = vGroup;
            }
            else if (vType == "Foreign")
            {
                // The ForeignData text is decoded as base64; text that is not valid base64 throws
                // FormatException.
                ImageFigure vImage = new ImageFigure(Convert.FromBase64String(((string)aShape.Element(ns + "ForeignData") ?? string.Empty).Trim()));
                vImage.SetBounds(vBounds);
                vFigure = vImage;
            }
            else if (Section(aShape, "XForm1D") != null && vRows.Count <= 2)
            {
                Func<string, float> vX = _ => aLeft + Pixels(Cell(aShape, "XForm1D", _));
                Func<string, float> vY = _ => aTop + Pixels(aParentHeight - Cell(aShape, "XForm1D", _));
                // Shapes named in some Connect's FromSheet become connection lines, the others
                // plain lines.
                StandardLineFigure vLine = aConnected.Contains((string)aShape.Attribute("ID")) ? (StandardLineFigure)new LineConnectionFigure() : new LineFigure();
                vLine.SetPoints(vX("BeginX"), vY("BeginY"), vX("EndX"), vY("EndY"));
                vFigure = vLine;
            }
            else if (vRows.Any(_ => _.Name == ns + "Ellipse"))
            {
                // Any Ellipse row makes the shape an oval of its bounds, whatever other rows it
                // has.
                vFigure = new OvalFigure(x, y, vBounds.width, vBounds.height);
            }
            else
            {
                EWPath vPath = ReadPath(aShape, vGeoms, vBounds, 0, vPin);
                // A shape with no geometry counts as not closed.
                bool vClosed = vGeoms.Count > 0 && vPath.Closed;
                // No geometry rows, or one closed four-point subpath that lies on the corners of
                // the bounds, gives a rectangle, rounded when Rounding is above 0.
                if (vRows.Count == 0 || vClosed && vPath.Size == 1 && vPath.Count() == 4 && IsRectangle(vPath, vBounds))
                {
                    float vRounding = Cell(aShape, "Line", "Rounding");
                    vFigure = vRounding > 0 ? new RoundedRectangleFigure(x, y, vBounds.width, vBounds.height, Pixels(vRounding)) : new RectangleFigure(x, y, vBounds.width, vBounds.height);
                }
                else
                {
                    // A path is drawn as it lies, so it takes the angle into its points.
                    vPath = vRotation == 0 ? vPath : ReadPath(aShape, vGeoms, vBounds, vRotation, vPin);
                    // Closed paths become shape figures and open ones line figures.
                    vFigure = vClosed ? (Figure)new PathShapeFigure(vPath) : new PathLineFigure(vPath);
                }
            }
            // Only rotatable shape figures take the angle as a property; paths already hold it in
            // their points.
            if (vFigure is AbstractRotatableAndFlippableShapeFigure && vRotation != 0)
            {
                Rotatable vRotatable = (Rotatable)vFigure;
                // The centre of rotation as a fraction of the size, taken from the local pin with
                // y flipped. Example: LocPinX 1 of width 2 and LocPinY 0.5 of height 2 give (0.5,
                // 0.75); a zero size falls back to 0.5.
                vRotatable.CenterOfRotationRatio = new EWSize(vWidth == 0 ? 0.5f : Cell(aShape, "XForm", "LocPinX") / vWidth, vHeight == 0 ? 0.5f : 1 - Cell(aShape, "XForm", "LocPinY") / vHeight);
                vRotatable.Rotation = vRotation;
            }
            // All runs over the sections Geoms returned, so master sections count when the shape
            // has none of its own.
            ReadStyle(aShape, vFigure, vGeoms.All(_ => (string)_.Element(ns + "NoFill") == "1"), vGeoms.All(_ => (string)_.Element(ns + "NoLine") == "1"));
            // Shapes inside groups are recorded too, so connections can reach them; for a repeated
            // ID, the figure read last is kept.
            aFigures[(string)aShape.Attribute("ID") ?? string.Empty] = vFigure;
            return vFigure;
        }

        /// <summary>
        /// The outline of the geometry sections, one subpath each, in drawing coordinates turned
        /// about the pin by the shape's angle. A row other than a move or a line goes straight to
        /// its end point. The geometry of a master is stretched to the shape.
        /// </summary>
        private EWPath ReadPath(XElement aShape, List<XElement> aGeoms, EWRectangle aBounds, float aRotation, EWImmutablePoint aPin)
        {
            XElement vMaster = Master(aShape);
            // Master geometry is used only when the shape has no Geom of its own.
            bool vFromMaster = aShape.Elements(ns + "Geom").FirstOrDefault() == null && vMaster != null;
            // Per-axis scale from master units to pixels: the shape's size over the master's,
            // converted by Pixels. Example: a 4 in wide shape from a 2 in master gives Pixels(2).
            float vScaleX = vFromMaster && Cell(vMaster, "XForm", "Width") != 0 ? Pixels(Cell(aShape, "XForm", "Width") / Cell(vMaster, "XForm", "Width")) : Pixels(1);
            float vScaleY = vFromMaster && Cell(vMaster, "XForm", "Height") != 0 ? Pixels(Cell(aShape, "XForm", "Height") / Cell(vMaster, "XForm", "Height")) : Pixels(1);
            // aRotation comes in degrees, as ReadShape computes it; 0 leaves the points unrotated.
            double vRadians = aRotation * Math.PI / 180;
            float vCos = (float)Math.Cos(vRadians), vSin = (float)Math.Sin(vRadians);
            EWPath vPath = new EWPath();
            foreach (XElement vGeom in aGeoms)
            {
                // Each section starts a new subpath at its first row, whatever kind of row that
                // is.
                EWPoint vStart = null;
                foreach (XElement vRow in vGeom.Elements().Where(_ => _.Attribute("IX") != null))
                {
                    // Row X and Y are measured from the shape's bottom left, so y is flipped
                    // against the bottom of the bounds; both offsets are taken relative to the
                    // pin.
                    float vDx = aBounds.x + Number(vRow, "X") * vScaleX - aPin.x, vDy = aBounds.getMaxY() - Number(vRow, "Y") * vScaleY - aPin.y;
                    // A rotation about the pin; with aRotation 0, cos 1 and sin 0 leave the point
                    // unchanged.
                    EWPoint vPoint = new EWPoint(aPin.x + vDx * vCos - vDy * vSin, aPin.y + vDx * vSin + vDy * vCos);
                    if (vRow.Name == ns + "MoveTo" || vStart == null)
                    {
                        vPath.MoveTo(vPoint.x, vPoint.y);
                        vStart = vPoint;
                    }
                    else if (Math.Abs(vPoint.x - vStart.x) < 0.01f && Math.Abs(vPoint.y - vStart.y) < 0.01f)
                    {
                        // A row ending within 0.01 of the subpath's start closes the subpath
                        // instead of adding a line.
                        vPath.Close();
                    }
                    else
                    {
                        vPath.LineTo(vPoint.x, vPoint.y);
                    }
                }
            }
            return vPath;
        }

        private static bool IsRectangle(EWPath aPath, EWRectangle aBounds)
        {
            // Checks the first four points: each must lie within 0.01 of the left or right edge
            // and of the top or bottom edge.
            for (int i = 0; i < 4; i++)
            {
                EWPoint vPoint = aPath.GetPointAt(i);
                if (Math.Min(Math.Abs(vPoint.x - aBounds.x), Math.Abs(vPoint.x - aBounds.getMaxX())) > 0.01f
                    || Math.Min(Math.Abs(vPoint.y - aBounds.y), Math.Abs(vPoint.y - aBounds.getMaxY())) > 0.01f)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Line, fill, shadow and text of the shape, as the figure has them; a figure whose
        /// geometry is not filled or not lined (or that has none) has its fill or stroke off.
        /// </summary>
        private void ReadStyle(XElement aShape, Figure aFigure, bool aNoFill, bool aNoLine)
        {
            Stroked vStroked = aFigure as Stroked;
            // Line settings apply only when the shape or its master has a Line section.
            if (vStroked != null && Section(aShape, "Line") != null)
            {
                float vSize = Pixels(Cell(aShape, "Line", "LineWeight"));
                vStroked.StrokeSize = vSize;
                vStroked.StrokeColor = Color(aShape, "Line", "LineColor");
                int vPattern = (int)Cell(aShape, "Line", "LinePattern");
                // Pattern 0 hides the line, and so does every geometry section saying NoLine.
                vStroked.StrokeVisible = vPattern != 0 && !aNoLine;
                // Patterns above 1 get one dash pattern, with dash and gap each three line widths;
                // pattern 1 gets no dashes.
                vStroked.StrokeDashPattern = vPattern > 1 ? new[] { 3 * vSize, 3 * vSize } : null;
                int vCap = (int)Cell(aShape, "Line", "LineCap");
                // LineCap 0 maps to round, 1 to butt, and anything else to square.
                vStroked.LineCap = vCap == 0 ? EWLineCap.ROUND : vCap == 1 ? EWLineCap.BUTT : EWLineCap.SQUARE;
                Line vLine = aFigure as Line;
                if (vLine != null)
                {
                    // Arrow cells give decoration ids directly; a missing cell gives id 0.
                    vLine.StartDecoration = StandardLineDecorations.WithId((int)Cell(aShape, "Line", "BeginArrow"));
                    vLine.EndDecoration = StandardLineDecorations.WithId((int)Cell(aShape, "Line", "EndArrow"));
                }
            }
            else if (vStroked != null && aNoLine)
            {
                // Without a Line section the stroke stays as the figure has it, unless the
                // geometry says NoLine.
                vStroked.StrokeVisible = false;
            }
            Filled vFilled = aFigure as Filled;
            if (vFilled != null && Section(aShape, "Fill") != null)
            {
                int vPattern = (int)Cell(aShape, "Fill", "FillPattern");
                EWColor vForeground = Color(aShape, "Fill", "FillForegnd");
                EWColor vBackground = Color(aShape, "Fill", "FillBkgnd");
                // Fill patterns 25 to 40 become a two-stop gradient from foreground to background;
                // 40 is radial about the centre, and the others are linear.
                if (vPattern >= 25 && vPattern <= 40)
                {
                    bool vRadial = vPattern == 40;
                    vFilled.FillPaint = new EWGradientPaint(0, vForeground, GradientPaintStopType.EXTEND, 0, vRadial ? new EWPoint(0.5f, 0.5f) : new EWPoint(), vBackground,
                                                            GradientPaintStopType.EXTEND, vRadial ? 0.5f : 0, new[] { 0f, 1f }, new[] { vForeground, vBackground });
                }
                else if (vPattern != 0)
                {
                    // Any other non-zero pattern becomes a solid foreground colour.
                    vFilled.FillPaint = new EWColorPaint(vForeground);
                }
                // With pattern 0 the previous paint is kept but the fill is hidden.
                vFilled.FillVisible = vPattern != 0 && !aNoFill;
            }
            else if (vFilled != null && aNoFill)
            {
                vFilled.FillVisible = false;
            }
            Shadowed vShadowed = aFigure as Shadowed;
            // Any non-zero ShdwPattern shows a shadow; otherwise the shadow settings are left
            // untouched.
            if (vShadowed != null && Cell(aShape, "Fill", "ShdwPattern") != 0)
            {
                vShadowed.ShadowVisible = true;
                vShadowed.ShadowColor = Color(aShape, "Fill", "ShdwForegnd");
            }
            Textual vTextual = aFigure as Textual;
            XElement vText = aShape.Element(ns + "Text");
            if (vTextual != null && vText != null)
            {
                // Trailing newlines are dropped from the text.
                vTextual.TextContent = vText.Value.TrimEnd('\n');
                string vFont;
                // A font ID not found in faceNames keeps the figure's font.
                if (faceNames.TryGetValue((string)CellElement(aShape, "Char", "Font") ?? string.Empty, out vFont))
                {
                    vTextual.FontName = vFont;
                }
                if (Section(aShape, "Char") != null)
                {
                    vTextual.TextFontColor = Color(aShape, "Char", "Color");
                    vTextual.FontSize = Pixels(Cell(aShape, "Char", "Size"));
                }
                // Visio's alignment numbers are cast straight to the enums, so the two orders must
                // match.
                vTextual.HorizontalAlignment = (EWHorizontalAlignment)(int)Cell(aShape, "Para", "HorzAlign");
                vTextual.VerticalAlignment = (EWVerticalAlignment)(int)Cell(aShape, "TextBlock", "VerticalAlign");
                // Only LeftMargin is read, as the single margin value.
                vTextual.Margin = Pixels(Cell(aShape, "TextBlock", "LeftMargin"));
            }
        }

        /// <summary>
        /// The section of the shape, or of the shape of its master.
        /// </summary>
        private XElement Section(XElement aShape, string aSection)
        {
            XElement vMaster;
            // The shape's own section wins; the master's is used only when the shape has none.
            return aShape.Element(ns + aSection) ?? (useMasters && (vMaster = Master(aShape)) != null ? vMaster.Element(ns + aSection) : null);
        }

        private List<XElement> Geoms(XElement aShape)
        {
            XElement vMaster = Master(aShape);
            List<XElement> vGeoms = aShape.Elements(ns + "Geom").ToList();
            // Master geometry replaces the shape's only when the shape has no Geom at all, not
            // section by section.
            return vGeoms.Count == 0 && useMasters && vMaster != null ? vMaster.Elements(ns + "Geom").ToList() : vGeoms;
        }

        private XElement Master(XElement aShape)
        {
            XElement vMaster;
            // A shape whose Master ID is not among the masters has no master.
            return masters.TryGetValue((string)aShape.Attribute("Master") ?? string.Empty, out vMaster) ? vMaster : null;
        }

        /// <summary>
        /// A cell in a section of the shape, or of its master when the shape does not hold it.
        /// </summary>
        private XElement CellElement(XElement aShape, string aSection, string aCell)
        {
            XElement vCell = aShape.Elements(ns + aSection).Elements(ns + aCell).FirstOrDefault();
            XElement vMaster = Master(aShape);
            // The fallback works cell by cell, so a shape can override some cells of a section and
            // inherit the rest.
            return vCell == null && useMasters && vMaster != null ? vMaster.Elements(ns + aSection).Elements(ns + aCell).FirstOrDefault() : vCell;
        }

        /// <summary>
        /// The value of a cell in a section of the shape or its master; 0 when there is none.
        /// </summary>
        private float Cell(XElement aShape, string aSection, string aCell)
        {
            return Value(CellElement(aShape, aSection, aCell));
        }

        private static float Number(XElement aElement, string aCell)
        {
            return Value(aElement == null ? null : aElement.Element(ns + aCell));
        }

        private static float Value(XElement aCell)
        {
            float vValue;
            // Parsed with the invariant culture so a decimal point reads the same on any machine;
            // a missing or unparsable cell gives 0.
            return aCell != null && float.TryParse(aCell.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out vValue) ? vValue : 0;
        }

        /// <summary>
        /// A colour given as #RRGGBB or as an entry of the document's colours, with the
        /// transparency of its Trans cell; black when there is none.
        /// </summary>
        private EWColor Color(XElement aShape, string aSection, string aCell)
        {
            // A value not starting with # is tried as a colour index first.
            string vValue = (string)CellElement(aShape, aSection, aCell) ?? string.Empty;
            string vRgb;
            if (!vValue.StartsWith("#") && colors.TryGetValue(vValue, out vRgb))
            {
                vValue = vRgb;
            }
            int vArgb;
            if (!vValue.StartsWith("#") || !int.TryParse(vValue.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out vArgb))
            {
                // A value that is still not #RRGGBB falls back to white when it is "1" and to
                // black otherwise.
                vArgb = vValue == "1" ? 0xFFFFFF : 0;
            }
            // Alpha is (1 - Trans) × 255, so a missing Trans gives 255. Example: Trans 0.25 gives
            // round(0.75 × 255) = 191.
            int vAlpha = (int)Math.Round((1 - Cell(aShape, aSection, aCell + "Trans")) * 255);
            // The parsed number is split into red, green and blue bytes; bits above the low 24 are
            // ignored.
            return EWColor.FromArgb(vAlpha, (vArgb >> 16) & 0xFF, (vArgb >> 8) & 0xFF, vArgb & 0xFF);
        }

        private static float Pixels(float aInches)
        {
            // Converts inches, the unit of every length read here, to drawing pixels.
            return aInches * Units.Pixels.PX_PER_INCH;
        }
    }
}
