/*
 * Wraps SVG fragments in a 400 by 300 document, loads it with SvgFigureLoader into a
 * StandardDrawing, and checks the kinds, bounds, colours, paints and styles of the figures. Import
 * returns only the top-level figures, in element order, so a group's children are read from its
 * Figures. The first test covers one element of each kind. The second covers how transforms,
 * inherited attributes, style rules, gradient links and use elements combine. The third checks
 * that malformed XML surfaces as an XmlException.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Loaders;
using Xunit;

namespace Program.Tests.Svg
{
    public class SvgImportTests
    {
        /// <summary>
        /// Data for the image element; the test platform never decodes it.
        /// </summary>
        const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==";

        /// <summary>Takes any data as a 1 x 1 image, for when no platform decodes images.</summary>
        class TestPlatform : GraphicsPlatform
        {
            public EWImage CreateImage(byte[] aData) => new EWImage(aData, 1, 1, 1);
        }

        static SvgImportTests()
        {
            // Registers only if no platform is set, so one registered by another test class is
            // kept.
            if (GraphicsPlaformRegistry.Instance == null)
            {
                GraphicsPlaformRegistry.Register(new TestPlatform());
            }
        }

        static Figure[] Import(string aBody)
        {
            string vSvg = "<svg xmlns='http://www.w3.org/2000/svg' xmlns:xlink='http://www.w3.org/1999/xlink' "
                + "xmlns:v='http://schemas.microsoft.com/visio/2003/SVGExtensions/' width='400' height='300'>" + aBody + "</svg>";
            // GetAwaiter().GetResult() rethrows the loader's own exception rather than an
            // AggregateException, which lets the malformed-XML test expect an XmlException
            // directly.
            Figure vDrawing = new SvgFigureLoader<StandardDrawing>().LoadFromStreamAsync(new MemoryStream(Encoding.UTF8.GetBytes(vSvg))).GetAwaiter().GetResult();
            return ((StandardDrawing)vDrawing).AllFigures.ToArray();
        }

        static void AssertBounds(Figure aFigure, float x, float y, float aWidth, float aHeight)
        {
            EWRectangle vBounds = aFigure.Bounds;
            // Rounds to two decimal places so that small float errors from transforms and arcs do
            // not break exact comparisons.
            Assert.Equal(new[] { x, y, aWidth, aHeight }, new[] { vBounds.x, vBounds.y, vBounds.width, vBounds.height }.Select(_ => (float)System.Math.Round(_, 2)));
        }

        static void AssertColor(EWColor aColor, int aRed, int aGreen, int aBlue, int aAlpha = 255)
        {
            // Alpha defaults to 255, fully opaque.
            Assert.Equal(new[] { aRed, aGreen, aBlue, aAlpha }, new[] { aColor.R, aColor.G, aColor.B, aColor.A });
        }

        [Fact]
        public void EachElementKindBecomesItsFigure()
        {
            Figure[] vFigures = Import(
                "<rect x='10' y='20' width='30' height='40' fill='#ff0000' stroke='blue' stroke-width='2' stroke-dasharray='4,2'/>"
                + "<rect x='0' y='0' width='50' height='50' rx='5'/>"
                + "<circle cx='50' cy='50' r='10' fill='orange' opacity='0.5'/>"
                + "<ellipse cx='50' cy='50' rx='20' ry='10' fill='none'/>"
                + "<line x1='0' y1='0' x2='30' y2='40' stroke='black'/>"
                + "<polyline points='0,0 10,10 20,0' fill='url(#glow)'/>"
                + "<polygon points='0,0 10,10 20,0'/>"
                + "<path d='M 0 50 A 50 50 0 1 1 50 0 z'/>"
                + "<text x='10' y='100' font-size='20' fill='green'>Hi</text>"
                + "<image x='5' y='6' width='7' height='8' xlink:href='data:image/png;base64," + Png + "'/>"
                + "<g><v:textRect cx='50' cy='50' width='40' height='20'/><text>Visio</text></g>"
                + "<a><rect width='1' height='1'/></a><switch><rect width='1' height='1'/></switch>"
                + "<radialGradient id='glow' fx='0.25'><stop stop-color='red'/><stop offset='1' stop-color='blue'/></radialGradient>");
            // The gradient element adds no figure, text becomes a RectangleFigure, and g, a and
            // switch each become a group.
            Assert.Equal(new[] { typeof(RectangleFigure), typeof(RoundedRectangleFigure), typeof(OvalFigure), typeof(OvalFigure), typeof(LineFigure),
                typeof(PathLineFigure), typeof(PathShapeFigure), typeof(PathShapeFigure), typeof(RectangleFigure), typeof(ImageFigure),
                typeof(GroupFigure), typeof(GroupFigure), typeof(GroupFigure) }, vFigures.Select(_ => _.GetType()));

            RectangleFigure vRect = (RectangleFigure)vFigures[0];
            AssertBounds(vRect, 10, 20, 30, 40);
            AssertColor(vRect.FillPaint.Color, 255, 0, 0);
            Assert.True(vRect.StrokeVisible);
            AssertColor(vRect.StrokeColor, 0, 0, 255);
            Assert.Equal(2, vRect.StrokeSize);
            Assert.Equal(new float[] { 4, 2 }, vRect.StrokeDashPattern);
            Assert.Equal(5, ((RoundedRectangleFigure)vFigures[1]).CornerRadius);
            AssertColor(((OvalFigure)vFigures[2]).FillPaint.Color, 255, 165, 0);
            Assert.Equal(0.5f, ((OvalFigure)vFigures[2]).Opacity);
            // cx 50 with rx 20 spans x 30 to 70; cy 50 with ry 10 spans y 40 to 60.
            AssertBounds(vFigures[3], 30, 40, 40, 20);
            Assert.False(((OvalFigure)vFigures[3]).FillVisible);
            // A gradient defined after its use is found by its id.
            EWGradientPaint vRadial = Assert.IsType<EWGradientPaint>(((PathLineFigure)vFigures[5]).FillPaint);
            // fx 0.25 sets the focus x, while focus y and the radius stay at 0.5, the centre and
            // radius of the bounding box.
            Assert.Equal(new[] { 0.25f, 0.5f, 0.5f }, new[] { vRadial.StartPoint.x, vRadial.StartPoint.y, vRadial.EndRadius });
            AssertColor(vRadial.Colors[1], 0, 0, 255);
            // The large clockwise arc from (0, 50) to (50, 0) goes three quarters round (0, 0).
            AssertBounds(vFigures[7], -50, -50, 100, 100);
            Textual vText = (Textual)vFigures[8];
            Assert.Equal("Hi", vText.TextContent);
            Assert.Equal(20, vText.FontSize);
            // The named colour green is 0, 128, 0, not 0, 255, 0.
            AssertColor(vText.TextFontColor, 0, 128, 0);
            AssertBounds(vFigures[9], 5, 6, 7, 8);
            Figure vVisio = ((GroupFigure)vFigures[10]).Figures.Single();
            Assert.Equal("Visio", ((Textual)vVisio).TextContent);
            // The v:textRect gives the text its box: centre 50, 50 with size 40 by 20 yields 30,
            // 40, 40, 20.
            AssertBounds(vVisio, 30, 40, 40, 20);
        }

        [Fact]
        public void NestedGroupsTransformAndStyleTheirFigures()
        {
            Figure[] vFigures = Import(
                "<style>.a { fill: #00ff00 } g rect { stroke: blue } #c { stroke-width: 3 }</style>"
                + "<defs><linearGradient id='base'><stop offset='0' stop-color='white'/><stop offset='100%' style='stop-color:#000;stop-opacity:0.5'/></linearGradient>"
                + "<linearGradient id='down' xlink:href='#base' x2='0' y2='1'/><rect id='shared' width='10' height='10'/></defs>"
                + "<g transform='translate(10,20)' fill='red'><g transform='scale(2)'>"
                + "<rect class='a' x='1' y='2' width='3' height='4'/>"
                + "<circle id='c' cx='5' cy='5' r='5' stroke='black'/>"
                + "<path d='m 0 0 l 10 0 0 10 h -10 z' fill='url(#down)'/>"
                + "</g></g>"
                + "<use xlink:href='#shared' x='100' y='100' fill='yellow' transform='rotate(90 105 105)'/>");
            // The outer group translates by 10, 20 and the inner one scales by 2, so a point p
            // maps to 2p + (10, 20).
            GroupFigure vOuter = (GroupFigure)vFigures[0];
            Figure[] vInner = ((GroupFigure)vOuter.Figures.Single()).Figures.ToArray();

            RectangleFigure vRect = (RectangleFigure)vInner[0];
            // x 1, y 2, 3 by 4 doubles to 2, 4, 6, 8 and then shifts to 12, 24. The class rule's
            // green overrides the inherited red fill, and the default stroke width of 1 doubles to
            // 2.
            AssertBounds(vRect, 12, 24, 6, 8);
            AssertColor(vRect.FillPaint.Color, 0, 255, 0);
            AssertColor(vRect.StrokeColor, 0, 0, 255);
            Assert.Equal(2, vRect.StrokeSize);

            OvalFigure vCircle = (OvalFigure)vInner[1];
            // The circle spans 0 to 10, which maps to 10..30 by 20..40. The fill is the inherited
            // red. The "g rect" rule does not reach a circle, so the stroke stays black, and the
            // #c width of 3 doubles to 6.
            AssertBounds(vCircle, 10, 20, 20, 20);
            AssertColor(vCircle.FillPaint.Color, 255, 0, 0);
            AssertColor(vCircle.StrokeColor, 0, 0, 0);
            Assert.Equal(6, vCircle.StrokeSize);

            PathShapeFigure vPath = (PathShapeFigure)vInner[2];
            AssertBounds(vPath, 10, 20, 20, 20);
            EWGradientPaint vGradient = Assert.IsType<EWGradientPaint>(vPath.FillPaint);
            // down takes its stops from base through the link. Its x2 0 and y2 1 run top to
            // bottom, giving angle 90. The stop at 100% becomes offset 1, and stop-opacity 0.5
            // becomes alpha 128.
            Assert.Equal(90, vGradient.Angle);
            Assert.Equal(new float[] { 0, 1 }, vGradient.Offsets);
            AssertColor(vGradient.Colors[0], 255, 255, 255);
            AssertColor(vGradient.Colors[1], 0, 0, 0, 128);

            RectangleFigure vUsed = (RectangleFigure)vFigures[1];
            // use places the shared 10 by 10 rect at 100, 100. Rotating 90 about its centre 105,
            // 105 leaves the bounds unchanged and sets Rotation to 90. The yellow fill on use
            // applies because the shared rect sets no fill of its own.
            AssertBounds(vUsed, 100, 100, 10, 10);
            Assert.Equal(90, vUsed.Rotation, 3);
            AssertColor(vUsed.FillPaint.Color, 255, 255, 0);
        }

        [Fact]
        public void AnSvgThatIsNotWellFormedThrowsTheXmlError()
        {
            // The rect element is never closed.
            Assert.Throws<XmlException>(() => Import("<g><rect></g>"));
        }
    }
}
