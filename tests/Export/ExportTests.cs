/*
 * Checks the SVG and VDX output by running drawings through SVGCanvas and VisioCanvas as visitors
 * and reading back the XML they build. CreateDrawing supplies one figure of each main kind. The
 * SVG tests look up attributes by name and follow url(#id) references into the definitions. The
 * VDX tests save the document to a stream and load it again with VDXFigureLoader, then compare
 * figure types, rounded bounds, colours, decorations, groups and connections.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.IO.SVG;
using IxdeRia.IO.Visio;
using IxdeRia.Lines;
using IxdeRia.Loaders;
using Xunit;

namespace Program.Tests.Export
{
    public class ExportTests
    {
        /// <summary>
        /// SVG elements live in the canvas's namespace, so every element lookup is qualified with
        /// it; a bare name would find nothing.
        /// </summary>
        static readonly XNamespace Svg = SVGCanvas.Namespace;
        static readonly EWColor Red = EWColor.FromArgb(255, 0, 0), Blue = EWColor.FromArgb(0, 0, 255), Green = EWColor.FromArgb(0, 255, 0);

        /// <summary>A rectangle, an ellipse with a gradient, a closed path, a line with an arrow and a text.</summary>
        static StandardDrawing CreateDrawing()
        {
            StandardDrawing vDrawing = new StandardDrawing();
            RectangleFigure vRect = new RectangleFigure(10, 20, 100, 50);
            vRect.FillPaint = new EWColorPaint(Red);
            vRect.StrokeColor = Blue;
            vRect.StrokeSize = 2;
            OvalFigure vOval = new OvalFigure(150, 20, 80, 40);
            vOval.FillPaint = new EWGradientPaint(0, Red, GradientPaintStopType.EXTEND, 0, new EWPoint(), Blue, GradientPaintStopType.EXTEND, 0, new[] { 0f, 1f }, new[] { Red, Blue });
            EWPath vTriangle = new EWPath();
            vTriangle.MoveTo(10, 100);
            vTriangle.LineTo(90, 100);
            vTriangle.LineTo(50, 160);
            vTriangle.Close();
            PathShapeFigure vPath = new PathShapeFigure(vTriangle);
            vPath.FillVisible = true;
            LineFigure vLine = new LineFigure(10, 200, 200, 250);
            vLine.EndDecoration = StandardLineDecorations.ARROW;
            // A rectangle with fill and stroke hidden stands in as a plain text figure.
            RectangleFigure vText = new RectangleFigure(250, 100, 120, 30);
            vText.TextContent = "Hello";
            vText.TextFontColor = Green;
            vText.FillVisible = false;
            vText.StrokeVisible = false;
            // Figures are added in this order, and the tests index the exported elements and
            // loaded figures 0 to 4 by it.
            foreach (Figure vFigure in new Figure[] { vRect, vOval, vPath, vLine, vText })
            {
                vDrawing.AddFigure(vFigure);
            }
            return vDrawing;
        }

        static string[] Attributes(XElement aElement, params string[] aNames)
        {
            // A missing attribute comes back as null, so expected arrays can hold null where an
            // attribute must be absent.
            return aNames.Select(_ => (string)aElement.Attribute(_)).ToArray();
        }

        static XElement Definition(XElement aRoot, string aUrl)
        {
            // Finds the one element whose id matches a url(#id) reference; Single throws when none
            // or several match.
            return aRoot.Descendants().Single(_ => "url(#" + (string)_.Attribute("id") + ")" == aUrl);
        }

        [Fact]
        public void ADrawingIsExportedToSvg()
        {
            SVGCanvas vCanvas = new SVGCanvas();
            CreateDrawing().Accept(vCanvas);
            XElement vRoot = XDocument.Parse(vCanvas.Document.ToString()).Root;

            Assert.Equal(Svg + "svg", vRoot.Name);
            // The viewBox is the union of the figure bounds: x from 10 to 370 (the text's 250 +
            // 120) and y from 20 to 250 (the line's end), so 10 20 360 230.
            Assert.Equal("10 20 360 230", (string)vRoot.Attribute("viewBox"));
            XElement vLayer = vRoot.Element(Svg + "g");
            Assert.Equal("layer1", (string)vLayer.Attribute("id"));
            XElement[] vFigures = vLayer.Elements().ToArray();
            // The text figure comes out as a group holding its shape and its text.
            Assert.Equal(new[] { "rect", "ellipse", "path", "line", "g" }, vFigures.Select(_ => _.Name.LocalName));

            Assert.Equal(new[] { "10", "20", "100", "50", "#ff0000", "#0000ff", "2" }, Attributes(vFigures[0], "x", "y", "width", "height", "fill", "stroke", "stroke-width"));

            // The oval at 150,20 sized 80 by 40 becomes centre 190,40 with radii 40 and 20.
            Assert.Equal(new[] { "190", "40", "40", "20" }, Attributes(vFigures[1], "cx", "cy", "rx", "ry"));
            XElement vGradient = Definition(vRoot, (string)vFigures[1].Attribute("fill"));
            Assert.Equal(Svg + "linearGradient", vGradient.Name);
            // The gradient runs left to right across the vertical middle, with the red stop first
            // and the blue stop last.
            Assert.Equal(new[] { "0%", "50%", "100%", "50%" }, Attributes(vGradient, "x1", "y1", "x2", "y2"));
            Assert.Equal(new[] { "#ff0000", "#0000ff" }, vGradient.Elements(Svg + "stop").Select(_ => (string)_.Attribute("stop-color")));

            Assert.Equal("M 10,100 L 90,100 L 50,160 Z", (string)vFigures[2].Attribute("d"));
            // The closed path has no fill paint of its own; with FillVisible on it comes out
            // filled white.
            Assert.Equal("#ffffff", (string)vFigures[2].Attribute("fill"));

            // Having no start decoration means no marker-start attribute; only marker-end refers
            // to a definition.
            Assert.Equal(new[] { "10", "200", "200", "250", "none", null }, Attributes(vFigures[3], "x1", "y1", "x2", "y2", "fill", "marker-start"));
            XElement vMarker = Definition(vRoot, (string)vFigures[3].Attribute("marker-end"));
            Assert.Equal("auto", (string)vMarker.Attribute("orient"));
            // The filled arrow points along the x axis of the marker, its tip at the line's end.
            XElement vArrow = vMarker.Element(Svg + "path");
            Assert.Equal("#000000", (string)vArrow.Attribute("fill"));
            Assert.StartsWith("M 0,0 ", (string)vArrow.Attribute("d"));

            // The text goes with its shape, aligned in its bounds and clipped to them.
            XElement[] vText = vFigures[4].Elements().ToArray();
            Assert.Equal(new[] { "250", "100", "none", "none" }, Attributes(vText[0], "x", "y", "fill", "stroke"));
            Assert.Equal(new[] { "#00ff00", "start" }, Attributes(vText[1], "fill", "text-anchor"));
            XElement vSpan = vText[1].Element(Svg + "tspan");
            Assert.Equal(new[] { "Hello", "250", "109.6" }, new[] { vSpan.Value, (string)vSpan.Attribute("x"), (string)vSpan.Attribute("y") });
            // The clip path traces the text's bounds from 250,100 to 370,130.
            Assert.Equal("M 250,100 L 370,100 L 370,130 L 250,130 Z", (string)Definition(vRoot, (string)vText[1].Attribute("clip-path")).Element(Svg + "path").Attribute("d"));
        }

        [Fact]
        public void InkscapeLayersTransformsShadowsAndOpacityAreWrittenAndSharedDefinitionsWrittenOnce()
        {
            StandardDrawing vDrawing = new StandardDrawing();
            // The added layer Back is hidden; the test expects it to be the root's first group,
            // holding both rectangles.
            vDrawing.AddLayer("Back").Visible = false;
            vDrawing.PageSize = new EWSize(400, 300);
            // The two rectangles are identical, so their shadows can share one filter.
            for (int i = 0; i < 2; i++)
            {
                RectangleFigure vRect = new RectangleFigure(10, 10, 40, 20);
                vRect.Rotation = 90;
                vRect.Opacity = 0.5f;
                vRect.ShadowVisible = true;
                vRect.ShadowColor = EWColor.FromArgb(128, 0, 0, 0);
                vDrawing.AddFigure(vRect);
            }
            SVGCanvas vCanvas = new SVGCanvas();
            vCanvas.IncludeInkscapeAnnotations = true;
            vDrawing.Accept(vCanvas);
            XElement vRoot = vCanvas.Document.Root;

            Assert.Equal(new[] { "400px", "300px", "0 0 400 300" }, Attributes(vRoot, "width", "height", "viewBox"));
            XElement vLayer = vRoot.Element(Svg + "g");
            Assert.Equal(new[] { "layer", "Back", "display:none" }, new[] { (string)vLayer.Attribute(SVGCanvas.InkscapeNamespace + "groupmode"), (string)vLayer.Attribute(SVGCanvas.InkscapeNamespace + "label"), (string)vLayer.Attribute("style") });
            XElement[] vRects = vLayer.Elements(Svg + "rect").ToArray();
            // A 90 degree turn about the centre of the 40 by 20 rectangle at 10,10, which is
            // 30,20.
            Assert.Equal(new[] { "rotate(90 30 20)", "0.5" }, Attributes(vRects[0], "transform", "opacity"));
            XElement vShadow = Definition(vRoot, (string)vRects[0].Attribute("filter"));
            // The shadow's alpha of 128 out of 255 is written as an opacity of 0.502.
            Assert.Equal(new[] { "#000000", "0.502" }, Attributes(vShadow.Element(Svg + "feFlood"), "flood-color", "flood-opacity"));
            Assert.Equal((string)vRects[0].Attribute("filter"), (string)vRects[1].Attribute("filter"));
            // Both rectangles refer to the same filter and defs holds only that one, so equal
            // definitions are written once.
            Assert.Single(vRoot.Element(Svg + "defs").Elements());

            // A new canvas without IncludeInkscapeAnnotations leaves the layer's group mode out.
            vCanvas = new SVGCanvas();
            vDrawing.Accept(vCanvas);
            Assert.Null(vCanvas.Document.Root.Element(Svg + "g").Attribute(SVGCanvas.InkscapeNamespace + "groupmode"));
        }

        [Fact]
        public void ADrawingExportedToVisioLoadsBackWithTheSameFigures()
        {
            StandardDrawing vDrawing = CreateDrawing();
            VisioCanvas vCanvas = new VisioCanvas();
            vDrawing.Accept(vCanvas);
            XNamespace vVisio = VisioCanvas.NAMESPACE;
            // Each of the five figures becomes one Shape with an XForm, in drawing order, so the
            // text is the fifth.
            XElement[] vShapes = vCanvas.Document.Descendants(vVisio + "Shape").ToArray();
            Assert.Equal(5, vShapes.Length);
            Assert.All(vShapes, _ => Assert.NotNull(_.Element(vVisio + "XForm")));
            Assert.Equal("Hello", (string)vShapes[4].Element(vVisio + "Text"));

            MemoryStream vStream = new MemoryStream();
            vCanvas.Document.Save(vStream);
            // The stream is rewound after saving; otherwise the loader would start reading at its
            // end.
            vStream.Position = 0;
            StandardDrawing vLoaded = (StandardDrawing)new VDXFigureLoader<StandardDrawing>().LoadFromStreamAsync(vStream).GetAwaiter().GetResult();

            Figure[] vExpected = vDrawing.AllFigures.ToArray(), vActual = vLoaded.AllFigures.ToArray();
            Assert.Equal(vExpected.Select(_ => _.GetType()), vActual.Select(_ => _.GetType()));
            Assert.Equal(vExpected.Select(_ => Round(_.Bounds)), vActual.Select(_ => Round(_.Bounds)));
            Assert.Equal(LayerNames(vDrawing), LayerNames(vLoaded));

            RectangleFigure vRect = (RectangleFigure)vActual[0];
            Assert.Equal(new[] { 255, 0, 0 }, new[] { vRect.FillPaint.Color.R, vRect.FillPaint.Color.G, vRect.FillPaint.Color.B });
            Assert.Equal(2, vRect.StrokeSize, 3);
            EWGradientPaint vGradient = Assert.IsType<EWGradientPaint>(((OvalFigure)vActual[1]).FillPaint);
            Assert.Equal(new[] { 255, 0, 0, 255 }, new[] { vGradient.Start.R, vGradient.Start.B, vGradient.End.R, vGradient.End.B });
            // The loader returns the shared ARROW instance itself, so reference equality holds.
            Assert.Same(StandardLineDecorations.ARROW, ((LineFigure)vActual[3]).EndDecoration);
            Assert.Null(((LineFigure)vActual[3]).StartDecoration);
            RectangleFigure vText = (RectangleFigure)vActual[4];
            Assert.Equal("Hello", vText.TextContent);
            Assert.Equal(new[] { false, false }, new[] { vText.FillVisible, vText.StrokeVisible });
            Assert.Equal(new[] { 0, 255, 0 }, new[] { vText.TextFontColor.R, vText.TextFontColor.G, vText.TextFontColor.B });
        }

        [Fact]
        public void GroupsTurnedShapesAndConnectionsKeepTheirPlacesThroughVisio()
        {
            StandardDrawing vDrawing = new StandardDrawing();
            GroupFigure vGroup = new GroupFigure();
            vGroup.AddFigure(new RectangleFigure(20, 30, 10, 10));
            vGroup.AddFigure(new OvalFigure(50, 60, 20, 10));
            RectangleFigure vTurned = new RectangleFigure(100, 100, 40, 20);
            vTurned.Rotation = 30;
            LineConnectionFigure vConnection = new LineConnectionFigure();
            vConnection.SetPoints(140, 110, 200, 110);
            RectangleFigure vTarget = new RectangleFigure(200, 100, 20, 20);
            foreach (Figure vFigure in new Figure[] { vGroup, vTurned, vConnection, vTarget })
            {
                vDrawing.AddFigure(vFigure);
            }
            // The connection's end is attached to the target's leftmost connection point, on the
            // edge at x 200 where the line ends; its start stays free.
            vConnection.End = vTarget.ConnectionPoints.OrderBy(_ => _.Location.x).First();
            VisioCanvas vCanvas = new VisioCanvas();
            vDrawing.Accept(vCanvas);
            XNamespace vVisio = VisioCanvas.NAMESPACE;
            XElement vConnect = vCanvas.Document.Descendants(vVisio + "Connect").Single();
            // Only the attached end is written as a Connect, from the EndX cell.
            Assert.Equal(new[] { "EndX", "6" }, new[] { (string)vConnect.Attribute("FromCell"), (string)vConnect.Attribute("ToSheet") });

            MemoryStream vStream = new MemoryStream();
            vCanvas.Document.Save(vStream);
            vStream.Position = 0;
            // The loaded drawing, seen as a composite, has a single layer as its only child, and
            // that layer's figures are taken in order.
            Figure[] vLoaded = new VDXFigureLoader<StandardDrawing>().LoadFromStreamAsync(vStream).GetAwaiter().GetResult().AsComposite().Figures.Cast<Layer>().Single().Figures.ToArray();

            Figure[] vChildren = ((GroupFigure)vLoaded[0]).Figures.ToArray();
            Assert.Equal(new[] { "20 30 10 10", "50 60 20 10" }, vChildren.Select(_ => Round(_.Bounds)));
            Assert.Equal(new[] { typeof(RectangleFigure), typeof(OvalFigure) }, vChildren.Select(_ => _.GetType()));
            Assert.Equal("100 100 40 20", Round(vLoaded[1].Bounds));
            Assert.Equal(30, ((RectangleFigure)vLoaded[1]).Rotation, 3);
            LineConnectionFigure vLine = Assert.IsType<LineConnectionFigure>(vLoaded[2]);
            // The loaded connection is reattached to the loaded target, so End.Figure is the same
            // object as the fourth figure.
            Assert.Same(vLoaded[3], vLine.End.Figure);
            Assert.Null(vLine.Start);
        }

        static string LayerNames(StandardDrawing aDrawing)
        {
            return string.Join(",", aDrawing.Layers.Select(_ => _.Name));
        }

        static string Round(EWRectangle aBounds)
        {
            // Rounds x, y, width and height to two decimals and joins them with spaces, giving
            // strings such as 100 100 40 20.
            return string.Join(" ", new[] { aBounds.x, aBounds.y, aBounds.width, aBounds.height }.Select(_ => Math.Round(_, 2)));
        }
    }
}
