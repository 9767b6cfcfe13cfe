using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;
using IxdeRia.IO;
using IxdeRia.Units;

namespace IxdeRia.IO.Visio
{
    /// <summary>
    /// A VirtualCanvas that builds a Visio 2003 XML document, with elements in the namespace given
    /// below. Visio measures in inches from the bottom left: a shape's position is taken in the
    /// frame of its group (of the page at the top), and its geometry in its own frame.
    /// </summary>
    public class VisioCanvas : VirtualCanvas
    {
        public static readonly XNamespace NAMESPACE = "http://schemas.microsoft.com/visio/2003/core";

        /// <summary>
        /// The lines a cubic curve is written as, since Visio rows hold no such curve.
        /// </summary>
        private const int curveSteps = 8;

        /// <summary>
        /// Maps a face name to its assigned id, so each font name is entered only once;
        /// facenameCount counts the entries.
        /// </summary>
        private readonly Dictionary<string, string> facenameIds;
        /// <summary>
        /// Maps each figure to its shape id, so connects can point at the shapes they join.
        /// </summary>
        private readonly Dictionary<Figure, string> figureIds;
        /// <summary>
        /// The groupHeight, xOffset and yOffset stacks are pushed and popped together for nested
        /// groups; GroupHeight, XOffset and YOffset expose their current top values.
        /// </summary>
        private readonly Stack<float> groupHeight;
        private readonly Stack<float> xOffset;
        private readonly Stack<float> yOffset;

        private float canvasHeight;
        private float canvasWidth;
        private XElement connects;
        private XElement currentElement;
        private XDocument document;
        private XElement faceNames;
        private int facenameCount;
        private int id;
        private int layerId;
        private XElement masters;
        private XElement page;
        private XElement pageSheet;
        private XElement pages;
        private XElement root;
        private int shapeId;
        private XElement shapes;
        private UnitOfMeasure units;

        /// <summary>
        /// A getter that yields a new id; reading it more than once gives different ids.
        /// </summary>
        public string NextId
        {
            get { return (++id).ToString(CultureInfo.InvariantCulture); }
        }

        public float GroupHeight
        {
            get { return groupHeight.Peek(); }
        }

        public float XOffset
        {
            get { return xOffset.Peek(); }
        }

        public float YOffset
        {
            get { return yOffset.Peek(); }
        }

        public string LayerId
        {
            get { return layerId.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The VDX document; null until a figure has been accepted.
        /// </summary>
        public XDocument Document
        {
            get { return document; }
        }

        public VisioCanvas()
        {
            facenameIds = new Dictionary<string, string>();
            figureIds = new Dictionary<Figure, string>();
            groupHeight = new Stack<float>();
            xOffset = new Stack<float>();
            yOffset = new Stack<float>();
        }

        /// <summary>
        /// Writing a shape takes several steps: StartFigure, then WriteShapeSettings and
        /// WriteShapeGeometry, with EndFigure closing it. The first figure makes the document, a
        /// layer a layer of the page; the shapes of a group go into the group.
        /// </summary>
        public override void StartFigure(object aFigure)
        {
            base.StartFigure(aFigure);
            if (document == null)
            {
                CreateDocument(aFigure as StandardDrawing);
                if (aFigure is StandardDrawing)
                {
                    return;
                }
            }
            if (aFigure is Layer)
            {
                CreateLayer((Layer)aFigure);
                return;
            }
            Figure vFigure = aFigure as Figure;
            if (vFigure == null)
            {
                return;
            }
            string vId = NextId;
            figureIds[vFigure] = vId;
            currentElement = new XElement(NAMESPACE + "Shape", new XAttribute("ID", vId),
                                          new XAttribute("Type", vFigure is ParentFigure ? "Group" : vFigure is ImageFigure ? "Foreign" : "Shape"));
            if (vFigure.Name != null)
            {
                currentElement.SetAttributeValue("NameU", vFigure.Name);
            }
            shapes.Add(currentElement);
            WriteShapeSettings(vFigure, currentElement);
            WriteShapeGeometry(vFigure, currentElement);
            if (vFigure is ParentFigure)
            {
                groupHeight.Push(vFigure.Height);
                xOffset.Push(vFigure.X);
                yOffset.Push(vFigure.Y);
                shapes = new XElement(NAMESPACE + "Shapes");
                currentElement.Add(shapes);
            }
        }

        /// <summary>
        /// Position, style and text settings of the shape.
        /// </summary>
        private void WriteShapeSettings(Figure aFigure, XElement vElement)
        {
            WriteXForm(vElement, aFigure);
            if (aFigure is StandardLineFigure)
            {
                WriteXForm1D(vElement, (StandardLineFigure)aFigure);
            }
            else if (aFigure is PathLineConnectionFigure)
            {
                WriteXForm1D(vElement, (PathLineConnectionFigure)aFigure);
            }
            if (pageSheet.Elements(NAMESPACE + "Layer").Any())
            {
                vElement.Add(new XElement(NAMESPACE + "LayerMem", new XElement(NAMESPACE + "LayerMember", LayerId)));
            }
            if (aFigure is Stroked)
            {
                WriteLine(vElement, (Stroked)aFigure);
            }
            WriteFill(vElement, aFigure);
            Textual vTextual = aFigure as Textual;
            bool vHasText = vTextual != null && !string.IsNullOrEmpty(vTextual.TextContent);
            if (vHasText)
            {
                WriteTextBlock(vElement, vTextual);
                WriteTextXForm(vElement, aFigure);
            }
            WriteMisc(vElement, aFigure);
            if (aFigure is StandardLineFigure)
            {
                WriteLayout(vElement, (StandardLineFigure)aFigure);
            }
            else if (aFigure is PathLineConnectionFigure)
            {
                WriteLayout(vElement, (PathLineConnectionFigure)aFigure);
            }
            if (vHasText)
            {
                WriteChar(vElement, vTextual);
                WritePara(vElement, vTextual);
            }
        }

        /// <summary>
        /// The image as foreign data, with a placeholder of no size when it has none.
        /// </summary>
        public void CreateImageFigure(ImageFigure aFigure, XElement aElement)
        {
            byte[] vData = aFigure.Image.ImageData;
            if (vData == null)
            {
                return;
            }
            bool vJpeg = vData.Length > 1 && vData[0] == 0xFF && vData[1] == 0xD8;
            XElement vForeign = new XElement(NAMESPACE + "Foreign");
            SetFormula(vForeign, "Width*0", "ImgOffsetX", 0);
            SetFormula(vForeign, "Height*0", "ImgOffsetY", 0);
            SetFormula(vForeign, "Width*1", "ImgWidth", Inches(aFigure.Width));
            SetFormula(vForeign, "Height*1", "ImgHeight", Inches(aFigure.Height));
            aElement.Add(vForeign, new XElement(NAMESPACE + "ForeignData", new XAttribute("ForeignType", "Bitmap"),
                                                new XAttribute("CompressionType", vJpeg ? "JPEG" : "PNG"), Convert.ToBase64String(vData)));
        }

        /// <summary>
        /// The geometry of the shape and its text.
        /// </summary>
        private void WriteShapeGeometry(Figure aFigure, XElement vElement)
        {
            if (aFigure is ImageFigure)
            {
                CreateImageFigure((ImageFigure)aFigure, vElement);
            }
            else if (aFigure is OvalFigure)
            {
                CreateEllipse(vElement, (OvalFigure)aFigure);
            }
            else if (aFigure is StandardLineFigure)
            {
                CreateLine(vElement, (StandardLineFigure)aFigure);
            }
            else if (aFigure is ConvertableToPath)
            {
                CreatePath(vElement, (ConvertableToPath)aFigure);
            }
            else if (aFigure is Textual)
            {
                CreateTextFigure(vElement, (Textual)aFigure);
            }
            Textual vTextual = aFigure as Textual;
            if (vTextual != null && !string.IsNullOrEmpty(vTextual.TextContent))
            {
                WriteText(vElement, vTextual);
            }
        }

        /// <summary>
        /// Margins and vertical alignment; the alignments count as Visio does, from top or left.
        /// </summary>
        public void WriteTextBlock(XElement aElement, Textual aTextual)
        {
            XElement vBlock = new XElement(NAMESPACE + "TextBlock");
            SetAttribute(vBlock, "LeftMargin", Inches(aTextual.Margin));
            SetAttribute(vBlock, "RightMargin", Inches(aTextual.Margin));
            SetAttribute(vBlock, "TopMargin", Inches(aTextual.Margin));
            SetAttribute(vBlock, "BottomMargin", Inches(aTextual.Margin));
            SetAttribute(vBlock, "VerticalAlign", (int)aTextual.VerticalAlignment);
            aElement.Add(vBlock);
        }

        /// <summary>
        /// Font, colour and size of the text; the font is entered in the face names once.
        /// </summary>
        public void WriteChar(XElement aElement, Textual aTextual)
        {
            XElement vChar = new XElement(NAMESPACE + "Char", new XAttribute("IX", 0));
            if (aTextual.FontName != null)
            {
                string vFaceId;
                if (!facenameIds.TryGetValue(aTextual.FontName, out vFaceId))
                {
                    vFaceId = (++facenameCount).ToString(CultureInfo.InvariantCulture);
                    facenameIds.Add(aTextual.FontName, vFaceId);
                    faceNames.Add(new XElement(NAMESPACE + "FaceName", new XAttribute("ID", vFaceId), new XAttribute("Name", aTextual.FontName)));
                }
                SetAttribute(vChar, "Font", vFaceId);
            }
            SetAttribute(vChar, "Color", aTextual.TextFontColor);
            SetAttribute(vChar, "Size", Inches(aTextual.FontSize));
            aElement.Add(vChar);
        }

        public void WritePara(XElement aElement, Textual aTextual)
        {
            XElement vPara = new XElement(NAMESPACE + "Para", new XAttribute("IX", 0));
            SetAttribute(vPara, "HorzAlign", (int)aTextual.HorizontalAlignment);
            aElement.Add(vPara);
        }

        public void WriteText(XElement aElement, Textual aTextual)
        {
            aElement.Add(new XElement(NAMESPACE + "Text", aTextual.TextContent));
        }

        /// <summary>
        /// Weight, colour, pattern (none, solid or dashed), corner rounding, end caps and the
        /// decorations of a line, whose ids are kept as arrow numbers.
        /// </summary>
        public void WriteLine(XElement aElement, Stroked aFigure)
        {
            XElement vLine = new XElement(NAMESPACE + "Line");
            SetAttribute(vLine, "LineWeight", Inches(aFigure.StrokeSize));
            SetAttribute(vLine, "LineColor", aFigure.StrokeColor);
            bool vDashed = aFigure.StrokeDashPattern != null && aFigure.StrokeDashPattern.Length > 0;
            SetAttribute(vLine, "LinePattern", !aFigure.StrokeVisible ? 0 : vDashed ? 2 : 1);
            if (aFigure is RoundedCorner)
            {
                SetAttribute(vLine, "Rounding", Inches(((RoundedCorner)aFigure).CornerRadius));
            }
            Line vLineFigure = aFigure as Line;
            if (vLineFigure != null)
            {
                SetAttribute(vLine, "BeginArrow", vLineFigure.StartDecoration == null ? 0 : vLineFigure.StartDecoration.DecorationId());
                SetAttribute(vLine, "EndArrow", vLineFigure.EndDecoration == null ? 0 : vLineFigure.EndDecoration.DecorationId());
            }
            SetAttribute(vLine, "LineCap", aFigure.LineCap == EWLineCap.ROUND ? 0 : aFigure.LineCap == EWLineCap.BUTT ? 1 : 2);
            aElement.Add(vLine);
        }

        /// <summary>
        /// The fill (none, solid, or a gradient from its start to its end colour, linear or
        /// radial) and the shadow colour.
        /// </summary>
        public void WriteFill(XElement aElement, Figure aFigure)
        {
            XElement vFill = new XElement(NAMESPACE + "Fill");
            Filled vFilled = aFigure as Filled;
            if (vFilled != null)
            {
                EWPaint vPaint = vFilled.FillPaint;
                bool vVisible = vFilled.FillVisible && vPaint != null && vPaint.PaintType != EWPaintType.PAINT_TYPE_NULL;
                bool vGradient = vVisible && vPaint.PaintType == EWPaintType.PAINT_TYPE_GRADIENT;
                if (vVisible)
                {
                    SetAttribute(vFill, "FillForegnd", vPaint.Color);
                }
                if (vGradient)
                {
                    SetAttribute(vFill, "FillBkgnd", vPaint.ColorGradientEndColor);
                }
                bool vRadial = vGradient && vPaint is EWGradientPaint && ((EWGradientPaint)vPaint).EndRadius > 0;
                SetAttribute(vFill, "FillPattern", !vVisible ? 0 : !vGradient ? 1 : vRadial ? 40 : 25);
            }
            Shadowed vShadowed = aFigure as Shadowed;
            if (vShadowed != null && vShadowed.ShadowVisible && vShadowed.ShadowColor != null)
            {
                SetAttribute(vFill, "ShdwForegnd", vShadowed.ShadowColor);
                SetAttribute(vFill, "ShdwPattern", 1);
            }
            if (vFill.HasElements)
            {
                aElement.Add(vFill);
            }
        }

        /// <summary>
        /// A connection is routable, every other shape placeable.
        /// </summary>
        public void WriteMisc(XElement aElement, Figure aFigure)
        {
            XElement vMisc = new XElement(NAMESPACE + "Misc");
            SetAttribute(vMisc, "ObjType", aFigure is Connection ? 2 : 1);
            aElement.Add(vMisc);
        }

        /// <summary>
        /// There are overloads for StandardLineFigure and PathLineConnectionFigure, because
        /// one-dimensional shapes use XForm1D in place of XForm.
        /// </summary>
        public void WriteXForm1D(XElement aElement, StandardLineFigure aFigure)
        {
            WriteXForm1D(aElement, aFigure.PointAtIndex(0), aFigure.PointAtIndex(1));
        }

        public void WriteXForm1D(XElement aElement, PathLineConnectionFigure aFigure)
        {
            EWPath vPath = aFigure.Path;
            WriteXForm1D(aElement, vPath.GetPointAt(0), vPath.GetPointAt(vPath.Count() - 1));
        }

        private void WriteXForm1D(XElement aElement, EWImmutablePoint aBegin, EWImmutablePoint aEnd)
        {
            XElement vXForm = new XElement(NAMESPACE + "XForm1D");
            SetAttribute(vXForm, "BeginX", ToX(aBegin.x), units);
            SetAttribute(vXForm, "BeginY", ToY(aBegin.y), units);
            SetAttribute(vXForm, "EndX", ToX(aEnd.x), units);
            SetAttribute(vXForm, "EndY", ToY(aEnd.y), units);
            aElement.Add(vXForm);
        }

        /// <summary>
        /// A straight line is routed straight.
        /// </summary>
        public void WriteLayout(XElement aElement, StandardLineFigure aFigure)
        {
            aElement.Add(new XElement(NAMESPACE + "Layout", new XElement(NAMESPACE + "ShapeRouteStyle", 2)));
        }

        /// <summary>
        /// A path connection with corners is routed at right angles, any other straight.
        /// </summary>
        public void WriteLayout(XElement aElement, PathLineConnectionFigure aFigure)
        {
            aElement.Add(new XElement(NAMESPACE + "Layout", new XElement(NAMESPACE + "ShapeRouteStyle", aFigure is RoundedPathLineConnectionFigure ? 1 : 2)));
        }

        /// <summary>
        /// The text fills the shape.
        /// </summary>
        public void WriteTextXForm(XElement aElement, Figure aFigure)
        {
            XElement vXForm = new XElement(NAMESPACE + "TextXForm");
            float vWidth = aFigure is StandardLineFigure ? Inches(((StandardLineFigure)aFigure).Length) : Inches(aFigure.Width);
            float vHeight = aFigure is StandardLineFigure ? 0 : Inches(aFigure.Height);
            SetFormula(vXForm, "Width*0.5", "TxtPinX", vWidth / 2);
            SetFormula(vXForm, "Height*0.5", "TxtPinY", vHeight / 2);
            SetFormula(vXForm, "Width*1", "TxtWidth", vWidth);
            SetFormula(vXForm, "Height*1", "TxtHeight", vHeight);
            SetFormula(vXForm, "TxtWidth*0.5", "TxtLocPinX", vWidth / 2);
            SetFormula(vXForm, "TxtHeight*0.5", "TxtLocPinY", vHeight / 2);
            aElement.Add(vXForm);
        }

        /// <summary>
        /// Pin, size and angle. A line lies along its local x axis, turned to its direction; a
        /// shape that turns turns about its centre of rotation, any other shape has its pin in its
        /// middle.
        /// </summary>
        public void WriteXForm(XElement aElement, Figure aFigure)
        {
            EWImmutablePoint vPin = aFigure.Bounds.CenterPoint;
            float vWidth = aFigure.Width, vHeight = aFigure.Height;
            float vRatioX = 0.5f, vRatioY = 0.5f;
            double vAngle = 0;
            StandardLineFigure vLine = aFigure as StandardLineFigure;
            Rotatable vRotatable = aFigure as Rotatable;
            if (vLine != null)
            {
                EWImmutablePoint vStart = vLine.PointAtIndex(0), vEnd = vLine.PointAtIndex(1);
                vPin = new EWImmutablePoint((vStart.x + vEnd.x) / 2, (vStart.y + vEnd.y) / 2);
                vWidth = vLine.Length;
                vHeight = 0;
                vAngle = Math.Atan2(vStart.y - vEnd.y, vEnd.x - vStart.x);
            }
            else if (aFigure is AbstractRotatableAndFlippableShapeFigure)
            {
                vPin = vRotatable.CenterOfRotation;
                vRatioX = vRotatable.CenterOfRotationRatio.Width;
                vRatioY = vRotatable.CenterOfRotationRatio.Height;
                vAngle = -vRotatable.Rotation * Math.PI / 180;
            }
            XElement vXForm = new XElement(NAMESPACE + "XForm");
            SetAttribute(vXForm, "PinX", ToX(vPin.x), units);
            SetAttribute(vXForm, "PinY", ToY(vPin.y), units);
            SetAttribute(vXForm, "Width", Inches(vWidth), units);
            SetAttribute(vXForm, "Height", Inches(vHeight), units);
            SetFormula(vXForm, "Width*" + Format(vRatioX), "LocPinX", Inches(vWidth) * vRatioX);
            SetFormula(vXForm, "Height*" + Format(1 - vRatioY), "LocPinY", Inches(vHeight) * (1 - vRatioY));
            SetAttribute(vXForm, "Angle", (float)vAngle);
            aElement.Add(vXForm);
        }

        /// <summary>
        /// Writes a cell with both a formula and a value; one overload also takes an id, the name
        /// of the cell it adds to aElement.
        /// </summary>
        private void SetFormula(XElement aElement, string aFormula, string aId, float aValue)
        {
            XElement vCell = new XElement(NAMESPACE + aId);
            SetFormula(vCell, aFormula, aValue);
            aElement.Add(vCell);
        }

        private void SetFormula(XElement aElement, string aFormula, float aValue)
        {
            aElement.SetAttributeValue("F", aFormula);
            aElement.Value = Format(aValue);
        }

        /// <summary>
        /// The size of the page at a scale of one to one.
        /// </summary>
        public void WritePageProps(XElement aElement)
        {
            XElement vProps = new XElement(NAMESPACE + "PageProps");
            SetAttribute(vProps, "PageWidth", Inches(canvasWidth), units);
            SetAttribute(vProps, "PageHeight", Inches(canvasHeight), units);
            SetAttribute(vProps, "PageScale", 1, units);
            SetAttribute(vProps, "DrawingScale", 1, units);
            aElement.Add(vProps);
        }

        public void CreateEllipse(XElement aElement, OvalFigure aOval)
        {
            XElement vEllipse = new XElement(NAMESPACE + "Ellipse", new XAttribute("IX", 1));
            float vWidth = Inches(aOval.Width), vHeight = Inches(aOval.Height);
            SetFormula(vEllipse, "Width*0.5", "X", vWidth / 2);
            SetFormula(vEllipse, "Height*0.5", "Y", vHeight / 2);
            SetFormula(vEllipse, "Width*1", "A", vWidth);
            SetFormula(vEllipse, "Height*0.5", "B", vHeight / 2);
            SetFormula(vEllipse, "Width*0.5", "C", vWidth / 2);
            SetFormula(vEllipse, "Height*1", "D", vHeight);
            CreateGeom(aElement, aOval, true).Add(vEllipse);
        }

        /// <summary>
        /// A figure that is only its text has the outline of its bounds.
        /// </summary>
        public void CreateTextFigure(XElement aElement, Textual aTextFigure)
        {
            CreatePath(aElement, (Figure)aTextFigure, ((Figure)aTextFigure).BoundsAsPath);
        }

        public void CreatePath(XElement aElement, ConvertableToPath aConvertable)
        {
            CreatePath(aElement, (Figure)aConvertable, aConvertable is PathFigure ? ((PathFigure)aConvertable).Path : aConvertable.ShapeAsPath);
        }

        /// <summary>
        /// One geometry section for each subpath. A closed subpath ends on its start; a curve is
        /// written as lines.
        /// </summary>
        public void CreatePath(XElement aElement, Figure aFigure, IxdeRia.Graphics.EWPath aPath)
        {
            XElement vGeom = null;
            int vRow = 0;
            EWPoint vStart = null, vLast = null;
            float[] vCoords = new float[6];
            for (PathIterator vIterator = aPath.GetPathIterator(); !vIterator.IsDone; vIterator.Next())
            {
                int vType = vIterator.GetCurrentSegment(vCoords);
                EWPoint vPoint = new EWPoint(vCoords[0], vCoords[1]);
                if (vType == PathIterator.SEG_MOVETO)
                {
                    vGeom = CreateGeom(aElement, aFigure, false);
                    vRow = 0;
                    AddPoint(vGeom, "MoveTo", ++vRow, vStart = vPoint, aFigure, true);
                }
                else if (vType == PathIterator.SEG_CUBICTO)
                {
                    for (int i = 1; i <= curveSteps; i++)
                    {
                        float t = i / (float)curveSteps, u = 1 - t;
                        float a = u * u * u, b = 3 * u * u * t, c = 3 * u * t * t, d = t * t * t;
                        vPoint = new EWPoint(a * vLast.x + b * vCoords[0] + c * vCoords[2] + d * vCoords[4],
                                             a * vLast.y + b * vCoords[1] + c * vCoords[3] + d * vCoords[5]);
                        AddPoint(vGeom, "LineTo", ++vRow, vPoint, aFigure, true);
                    }
                }
                else
                {
                    if (vType == PathIterator.SEG_CLOSE)
                    {
                        vPoint = vStart;
                        vGeom.Element(NAMESPACE + "NoFill").Value = aFigure is Filled && ((Filled)aFigure).FillVisible ? "0" : "1";
                    }
                    AddPoint(vGeom, "LineTo", ++vRow, vPoint, aFigure, true);
                }
                vLast = vPoint;
            }
        }

        /// <summary>
        /// A geometry section, filled when aClosed and the figure is filled, lined when the
        /// figure is stroked.
        /// </summary>
        private XElement CreateGeom(XElement aElement, Figure aFigure, bool aClosed)
        {
            XElement vGeom = new XElement(NAMESPACE + "Geom", new XAttribute("IX", aElement.Elements(NAMESPACE + "Geom").Count()));
            SetAttribute(vGeom, "NoFill", aClosed && aFigure is Filled && ((Filled)aFigure).FillVisible ? 0 : 1);
            SetAttribute(vGeom, "NoLine", aFigure is Stroked && ((Stroked)aFigure).StrokeVisible ? 0 : 1);
            aElement.Add(vGeom);
            return vGeom;
        }

        /// <summary>
        /// A line goes along the x axis of its own frame, from its begin to its end.
        /// </summary>
        public void CreateLine(XElement aElement, StandardLineFigure aLineFigure)
        {
            XElement vGeom = CreateGeom(aElement, aLineFigure, false);
            XElement vMove = new XElement(NAMESPACE + "MoveTo", new XAttribute("IX", 1));
            SetFormula(vMove, "Width*0", "X", 0);
            SetFormula(vMove, "Height*0.5", "Y", 0);
            XElement vLine = new XElement(NAMESPACE + "LineTo", new XAttribute("IX", 2));
            SetFormula(vLine, "Width*1", "X", Inches(aLineFigure.Length));
            SetFormula(vLine, "Height*0.5", "Y", 0);
            vGeom.Add(vMove, vLine);
        }

        /// <summary>
        /// ix is the index of the point row. aAdjustYOnHeight selects whether y is measured against
        /// the height of the figure, upwards from its bottom as Visio does, or downwards from its
        /// top.
        /// </summary>
        public void AddPoint(XElement aParent, string aName, int ix, EWImmutablePoint aPoint, Figure aFigure, bool aAdjustYOnHeight)
        {
            XElement vRow = new XElement(NAMESPACE + aName, new XAttribute("IX", ix));
            SetAttribute(vRow, "X", Inches(aPoint.x - aFigure.X));
            SetAttribute(vRow, "Y", Inches(aAdjustYOnHeight ? aFigure.Height - (aPoint.y - aFigure.Y) : aPoint.y - aFigure.Y));
            aParent.Add(vRow);
        }

        /// <summary>
        /// Closes a group, or, for the drawing, adds the connects of its connections to the shapes
        /// they are attached to.
        /// </summary>
        public override void EndFigure()
        {
            Figure vFigure = CurrentFigure;
            if (vFigure is StandardDrawing)
            {
                foreach (KeyValuePair<Figure, string> vEntry in figureIds)
                {
                    Connection vConnection = vEntry.Key as Connection;
                    if (vConnection != null)
                    {
                        AddConnect(vEntry.Value, "BeginX", 9, vConnection.Start);
                        AddConnect(vEntry.Value, "EndX", 12, vConnection.End);
                    }
                }
                if (!faceNames.HasElements)
                {
                    faceNames.Remove();
                }
            }
            else if (vFigure is ParentFigure && !(vFigure is Layer))
            {
                groupHeight.Pop();
                xOffset.Pop();
                yOffset.Pop();
                shapes = shapes.Parent.Parent;
            }
            base.EndFigure();
        }

        private void AddConnect(string aFromSheet, string aFromCell, int aFromPart, ConnectionPoint aPoint)
        {
            string vToSheet;
            if (aPoint == null || aPoint.Figure == null || !figureIds.TryGetValue(aPoint.Figure, out vToSheet))
            {
                return;
            }
            if (connects == null)
            {
                page.Add(connects = new XElement(NAMESPACE + "Connects"));
            }
            connects.Add(new XElement(NAMESPACE + "Connect", new XAttribute("FromSheet", aFromSheet), new XAttribute("FromCell", aFromCell),
                                      new XAttribute("FromPart", aFromPart), new XAttribute("ToSheet", vToSheet),
                                      new XAttribute("ToCell", "PinX"), new XAttribute("ToPart", 3)));
        }

        /// <summary>
        /// One page, as large as the drawing's page or as reaches its figures (the first figure
        /// without a drawing).
        /// </summary>
        private void CreateDocument(StandardDrawing aDrawing)
        {
            EWRectangle vBounds = aDrawing == null ? CurrentFigure.Bounds : aDrawing.BoundingRectForList(aDrawing.AllFigures);
            units = aDrawing == null ? Pixels.INSTANCE : aDrawing.Units;
            canvasWidth = aDrawing != null && aDrawing.PageSize != null ? aDrawing.PageSize.Width : vBounds.getMaxX();
            canvasHeight = aDrawing != null && aDrawing.PageSize != null ? aDrawing.PageSize.Height : vBounds.getMaxY();
            groupHeight.Push(canvasHeight);
            xOffset.Push(0);
            yOffset.Push(0);
            faceNames = new XElement(NAMESPACE + "FaceNames");
            pageSheet = new XElement(NAMESPACE + "PageSheet");
            WritePageProps(pageSheet);
            shapes = new XElement(NAMESPACE + "Shapes");
            page = new XElement(NAMESPACE + "Page", new XAttribute("ID", 0), new XAttribute("NameU", "Page-1"), pageSheet, shapes);
            pages = new XElement(NAMESPACE + "Pages", page);
            root = new XElement(NAMESPACE + "VisioDocument", faceNames, pages);
            document = new XDocument(root);
        }

        /// <summary>
        /// A layer of the page; the shapes that follow are its members.
        /// </summary>
        private void CreateLayer(Layer aLayer)
        {
            layerId = pageSheet.Elements(NAMESPACE + "Layer").Count();
            XElement vLayer = new XElement(NAMESPACE + "Layer", new XAttribute("IX", layerId));
            SetAttribute(vLayer, "Name", aLayer.Name ?? string.Empty);
            SetAttribute(vLayer, "Visible", aLayer.Visible ? 1 : 0);
            SetAttribute(vLayer, "Print", 1);
            SetAttribute(vLayer, "Lock", aLayer.Locked ? 1 : 0);
            pageSheet.Add(vLayer);
        }

        private static float Inches(float aPixels)
        {
            return aPixels / Pixels.PX_PER_INCH;
        }

        /// <summary>
        /// x in inches in the frame of the current group.
        /// </summary>
        private float ToX(float x)
        {
            return Inches(x - XOffset);
        }

        /// <summary>
        /// y in inches upwards from the bottom of the current group.
        /// </summary>
        private float ToY(float y)
        {
            return Inches(GroupHeight - (y - YOffset));
        }

        /// <summary>
        /// Up to six decimals; minus zero is written as zero.
        /// </summary>
        private static string Format(float aValue)
        {
            return (aValue == 0 ? 0 : aValue).ToString("0.######", CultureInfo.InvariantCulture);
        }

        public void SetAttribute(string aAttribute, float aValue)
        {
            SetAttribute(currentElement, aAttribute, aValue);
        }

        /// <summary>
        /// A percentage cell, kept as a fraction.
        /// </summary>
        public void SetPercentAttribute(XElement aElement, string aAttribute, float aValue)
        {
            aElement.Add(new XElement(NAMESPACE + aAttribute, new XAttribute("Unit", "PER"), Format(aValue)));
        }

        /// <summary>
        /// Each SetAttribute adds a cell, an element named aAttribute holding the value.
        /// </summary>
        public void SetAttribute(XElement aElement, string aAttribute, float aValue)
        {
            aElement.Add(new XElement(NAMESPACE + aAttribute, Format(aValue)));
        }

        /// <summary>
        /// A length in inches, shown in millimetres or inches as the drawing's units are metric
        /// or not.
        /// </summary>
        public void SetAttribute(XElement aElement, string aAttribute, float aValue, UnitOfMeasure aUnits)
        {
            aElement.Add(new XElement(NAMESPACE + aAttribute, new XAttribute("Unit", aUnits.IsMetric ? "MM" : "IN"), Format(aValue)));
        }

        public void SetAttribute(string aAttribute, string aValue)
        {
            SetAttribute(currentElement, aAttribute, aValue);
        }

        public void SetAttribute(XElement aElement, string aAttribute, string aValue)
        {
            aElement.Add(new XElement(NAMESPACE + aAttribute, aValue));
        }

        public void SetAttribute(string aAttribute, EWColor aValue)
        {
            SetAttribute(currentElement, aAttribute, aValue);
        }

        /// <summary>
        /// A colour as #RRGGBB, followed, when not opaque, by its transparency in the cell of the
        /// same name ending in Trans.
        /// </summary>
        public void SetAttribute(XElement aElement, string aAttribute, EWColor aValue)
        {
            if (aValue == null)
            {
                return;
            }
            SetAttribute(aElement, aAttribute, "#" + aValue.R.ToString("X2") + aValue.G.ToString("X2") + aValue.B.ToString("X2"));
            if (aValue.A < 255)
            {
                SetPercentAttribute(aElement, aAttribute + "Trans", 1 - aValue.A / 255f);
            }
        }
    }
}
