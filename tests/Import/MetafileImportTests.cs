/*
 * Builds small EMF and WMF byte streams in memory, runs them through the converters into a
 * GroupFigure, and checks the figures, bounds and colours that come out. Cat, Ints, Floats and
 * Shorts join values into raw bytes, and Emr and Meta wrap a body in the record header each format
 * needs. Emf() is shared with MetafileOpenTests, which writes the same bytes to a file and opens
 * it through the document service.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Import.EMF;
using Meltetix.Document;
using Xunit;

namespace Program.Tests.Import
{
    /// <summary>Metafiles built here byte by byte, imported into figures under a group.</summary>
    public class MetafileImportTests
    {
        /// <summary>
        /// Colours are laid out the metafile way, with red in the low byte and blue in the third,
        /// so RED is 0x0000FF; AssertColor reads them back in that order.
        /// </summary>
        private const int RED = 0x0000FF, GREEN = 0x00FF00, BLUE = 0xFF0000;

        private static byte[] Cat(params byte[][] aParts) => aParts.SelectMany(p => p).ToArray();

        /// <summary>
        /// BitConverter follows the machine's byte order, which must be little-endian for these
        /// records to read as the metafile formats expect.
        /// </summary>
        private static byte[] Ints(params int[] aValues) => aValues.SelectMany(BitConverter.GetBytes).ToArray();

        private static byte[] Floats(params float[] aValues) => aValues.SelectMany(BitConverter.GetBytes).ToArray();

        /// <summary>
        /// Each value is cut to 16 bits, so a 32-bit colour has to be passed as separate low and
        /// high words, as the WMF test does.
        /// </summary>
        private static byte[] Shorts(params int[] aValues) => aValues.SelectMany(v => BitConverter.GetBytes((short)v)).ToArray();

        /// <summary>
        /// An EMF record is a 32-bit type, then a 32-bit size that counts the 8 header bytes as
        /// well, then the body: Emr(37, Ints(1)) is 12 bytes and Emr(33) with no body is 8.
        /// </summary>
        private static byte[] Emr(int aType, params byte[][] aData)
        {
            byte[] vData = Cat(aData);
            return Cat(Ints(aType, 8 + vData.Length), vData);
        }

        /// <summary>A WMF record: its size in words, its function, its 16-bit parameters.</summary>
        private static byte[] Meta(int aFunction, params int[] aParams) => Cat(Ints(3 + aParams.Length), Shorts(aFunction), Shorts(aParams));

        /// <summary>
        /// Chooses the converter by format; either one reads records from the stream and adds the
        /// figures it builds to the new group, which is returned for inspection.
        /// </summary>
        private static GroupFigure Import(byte[] aBytes, bool aWmf)
        {
            var vGroup = new GroupFigure();
            using (var vStream = new MemoryStream(aBytes))
            {
                if (aWmf) new WMFConverter().Convert(vStream, vGroup);
                else new EMFConverter().Convert(vStream, vGroup);
            }
            return vGroup;
        }

        private static void AssertBounds(Figure aFigure, float x, float y, float aWidth, float aHeight)
        {
            EWRectangle vBounds = aFigure.Bounds;
            // Compares all four values at once so a failure shows the whole box. An EMF rectangle
            // gives corners, so 10, 20, 110, 70 is expected as 10, 20, 100, 50.
            Assert.Equal(new[] { x, y, aWidth, aHeight }, new[] { vBounds.x, vBounds.y, vBounds.width, vBounds.height });
        }

        private static void AssertColor(int aColorRef, EWColor aColor)
        {
            // Worked: GREEN 0x00FF00 gives R 0, G 255, B 0.
            Assert.Equal(new[] { aColorRef & 0xFF, (aColorRef >> 8) & 0xFF, aColorRef >> 16 }, new[] { aColor.R, aColor.G, aColor.B });
        }

        /// <summary>
        /// Traced: the red brush fills the rectangle while the null pen hides its stroke. The world
        /// transform x -&gt; 2x + 5 then maps the ellipse 0, 0, 10, 20 to 5, 5, 20, 40 and the
        /// green pen's width 3 to 6. The polyline (0,0), (10,0), (10,10) lands on 5, 5 to 25, 25.
        /// The first record's body is twenty zero words.
        /// </summary>
        internal static byte[] Emf()
        {
            return Cat(
                Emr(1, Ints(new int[20])),
                Emr(39, Ints(1, 0, RED, 0)),                      // brush 1: solid red
                Emr(37, Ints(1)),
                Emr(37, Ints(unchecked((int)0x80000008))),         // stock NULL_PEN
                Emr(43, Ints(10, 20, 110, 70)),                    // rectangle
                Emr(38, Ints(2, 0, 3, 0, GREEN)),                  // pen 2: green, 3 wide
                Emr(37, Ints(2)),
                Emr(36, Floats(2, 0, 0, 2, 5, 5), Ints(4)),        // world transform: scale 2, move 5, 5
                Emr(42, Ints(0, 0, 10, 20)),                       // ellipse
                Emr(87, Ints(0, 0, 0, 0, 3), Shorts(0, 0, 10, 0, 10, 10)), // polyline16
                Emr(14, Ints(0, 16, 20)));
        }

        [Fact]
        public void EmfBecomesFiguresWithItsGeometryPenAndBrush()
        {
            var vFigures = Import(Emf(), false).Figures;

            // Only three figures result: the records that create and select objects or set the
            // transform add none.
            Assert.Equal(3, vFigures.Count);
            var vRectangle = Assert.IsType<RectangleFigure>(vFigures[0]);
            AssertBounds(vRectangle, 10, 20, 100, 50);
            Assert.True(vRectangle.FillVisible);
            AssertColor(RED, vRectangle.FillPaint.Color);
            Assert.False(vRectangle.StrokeVisible);

            var vOval = Assert.IsType<OvalFigure>(vFigures[1]);
            AssertBounds(vOval, 5, 5, 20, 40);
            AssertColor(GREEN, vOval.StrokeColor);
            Assert.Equal(6, vOval.StrokeSize);

            var vLine = Assert.IsType<PathLineFigure>(vFigures[2]);
            AssertBounds(vLine, 5, 5, 20, 20);
            AssertColor(GREEN, vLine.StrokeColor);
            Assert.False(vLine.FillVisible);
        }

        [Fact]
        public void EmfPathBracketAndLinesFromTheCurrentPoint()
        {
            // The three point records inside the path bracket trace (0,0), (10,0), (10,10), moved
            // 100 to the right by the transform, and filling turns them into a closed shape.
            // Restoring the saved state drops the transform, so the same points after it stay at
            // the origin and, with no bracket, become an open line of three points.
            byte[] vBytes = Cat(
                Emr(1, Ints(new int[20])),
                Emr(33),                                           // save DC
                Emr(35, Floats(1, 0, 0, 1, 100, 0)),               // world transform: move 100 right
                Emr(59),                                           // begin path
                Emr(27, Ints(0, 0)), Emr(54, Ints(10, 0)), Emr(54, Ints(10, 10)),
                Emr(61), Emr(60),                                  // close figure, end path
                Emr(62, Ints(0, 0, 0, 0)),                         // fill path
                Emr(34, Ints(-1)),                                 // restore DC
                Emr(27, Ints(0, 0)), Emr(54, Ints(10, 0)), Emr(54, Ints(10, 10)),
                Emr(14, Ints(0, 16, 20)));

            var vFigures = Import(vBytes, false).Figures;

            Assert.Equal(2, vFigures.Count);
            var vShape = Assert.IsType<PathShapeFigure>(vFigures[0]);
            AssertBounds(vShape, 100, 0, 10, 10);
            Assert.True(vShape.FillVisible);
            Assert.False(vShape.StrokeVisible);
            var vLine = Assert.IsType<PathLineFigure>(vFigures[1]);
            AssertBounds(vLine, 0, 0, 10, 10);
            Assert.Equal(3, vLine.Path.Count());
        }

        [Fact]
        public void WmfBecomesFiguresThroughTheWindowMappingAndItsObjectTable()
        {
            // WMF parameters come in reverse order: Meta(0x020B, 50, 100) sets the origin to x
            // 100, y 50, and the rectangle's four values are bottom, right, top, left. With that
            // origin the rectangle maps to 0, 0, 100, 100 and the polyline (100,50), (150,100),
            // (200,50) maps to 0, 0, 100, 50. Once a window of 200 is shown in a viewport of 100,
            // the ellipse's 200 by 200 box, less the origin, halves to 0, 0, 100, 100. Deleting
            // the red pen frees slot 0, so the green pen takes that slot while the rectangle stays
            // red.
            byte[] vBytes = Cat(
                Shorts(1, 9, 0x300, 0, 0, 2, 0, 0, 0),
                Meta(0x02FA, 0, 2, 0, RED, 0),                     // pen -> slot 0
                Meta(0x02FC, 0, BLUE & 0xFFFF, BLUE >> 16, 0),     // brush -> slot 1
                Meta(0x012D, 0), Meta(0x012D, 1),
                Meta(0x020B, 50, 100),                             // window origin 100, 50
                Meta(0x041B, 150, 200, 50, 100),                   // rectangle 100, 50 - 200, 150
                Meta(0x01F0, 0),                                   // delete the pen: slot 0 is free
                Meta(0x02FA, 0, 1, 0, GREEN & 0xFFFF, 0),          // green pen -> slot 0
                Meta(0x012D, 0),
                Meta(0x0325, 3, 100, 50, 150, 100, 200, 50),       // polyline
                Meta(0x020C, 200, 200), Meta(0x020E, 100, 100),    // window 200 to viewport 100: half size
                Meta(0x0418, 250, 300, 50, 100),                   // ellipse 100, 50 - 300, 250
                Meta(0));

            var vFigures = Import(vBytes, true).Figures;

            Assert.Equal(3, vFigures.Count);
            var vRectangle = Assert.IsType<RectangleFigure>(vFigures[0]);
            AssertBounds(vRectangle, 0, 0, 100, 100);
            AssertColor(BLUE, vRectangle.FillPaint.Color);
            AssertColor(RED, vRectangle.StrokeColor);
            var vLine = Assert.IsType<PathLineFigure>(vFigures[1]);
            AssertBounds(vLine, 0, 0, 100, 50);
            AssertColor(GREEN, vLine.StrokeColor);
            AssertBounds(Assert.IsType<OvalFigure>(vFigures[2]), 0, 0, 100, 100);
        }

        [Fact]
        public void TruncatedMetafileEndsWithEndOfStream()
        {
            byte[] vBytes = Emf();
            // Cutting 30 bytes drops the 20-byte closing record and the last 10 bytes of the
            // 40-byte polyline16 record, so the reader runs out partway through a record and the
            // EndOfStreamException reaches the caller.
            Assert.Throws<EndOfStreamException>(() => Import(vBytes.Take(vBytes.Length - 30).ToArray(), false));
        }
    }

    /// <summary>In the started program, a metafile opens as a drawing through the document handlers of the start.</summary>
    [Collection("App")]
    public class MetafileOpenTests
    {
        [Fact]
        public async Task AnEmfFileOpensAsADrawingOfItsFigures()
        {
            using (var vFolder = new TempFolder())
            {
                // The file is named Plan.emf, and the drawing is expected to take its name without
                // the extension. The folder holds only this file, so Children.Single() is its
                // entry.
                File.WriteAllBytes(vFolder.Combine("Plan.emf"), MetafileImportTests.Emf());
                var vStorage = new VFSDocumentStorage(new LocalDirectory(new DirectoryInfo(vFolder.Path)).Children.Single());
                // The service chooses a loader for the stored file; the cast fails unless that
                // loader returns a DrawingDocument.
                var vDrawing = ((DrawingDocument)await new DocumentService().Open(vStorage)).DrawingRoot;

                Assert.Equal("Plan", ((Figure)vDrawing).Name);
                // Figures are expected in the order their records drew them.
                Assert.Equal(new[] { typeof(RectangleFigure), typeof(OvalFigure), typeof(PathLineFigure) }, vDrawing.AllFigures.Select(_ => _.GetType()));
            }
        }
    }
}
