/*
 * Round-trips one fixed drawing through the XML and binary persistence managers, an in-memory
 * copy, a document loader that writes to a folder, and truncated streams. NewContext supplies the
 * type-name mappings both formats need to recreate figures. NewDrawing builds the same drawing on
 * every call, so saved bytes can be compared. Describe flattens a figure tree into kind-and-bounds
 * strings so that trees made of different objects can be compared. The static constructor
 * registers a graphics platform before any image is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using GalviZo;
using GalviZo.Local;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Persistence;
using Meltetix.Collections;
using Meltetix.Document;
using Meltetix.TouchDraw;
using Meltetix.TouchDraw.Document;
using Meltetix.TouchDraw.Loaders;
using Xunit;

namespace Program.Tests.Persistence
{
    /// <summary>Drawings saved as XML and binary, in-memory copies, documents and their loaders.</summary>
    public class PersistenceTests
    {
        /// <summary>
        /// Image bytes carried through saving; TestPlatform never decodes them, and the round trip
        /// checks they come back byte for byte.
        /// </summary>
        private static readonly byte[] imageData = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        /// <summary>Takes any data as a 2 x 2 image, for when no platform decodes images.</summary>
        private class TestPlatform : GraphicsPlatform
        {
            public EWImage CreateImage(byte[] aData) => new EWImage(aData, 2, 2, 1);
        }

        static PersistenceTests()
        {
            // Registers only when no platform is set yet, so one registered earlier in the same
            // run is kept.
            if (GraphicsPlaformRegistry.Instance == null)
            {
                GraphicsPlaformRegistry.Register(new TestPlatform());
            }
        }

        private static TDAppContext NewContext()
        {
            var vContext = new TDAppContext();
            foreach (var vType in new[] { typeof(StandardDrawing), typeof(Layer), typeof(GroupFigure), typeof(RectangleFigure), typeof(OvalFigure), typeof(LineConnectionFigure), typeof(ImageFigure) })
            {
                // Keyed by the short class name, so "RectangleFigure" maps to
                // typeof(RectangleFigure).
                vContext.TypeMappings.Add(vType.Name, vType);
            }
            return vContext;
        }

        private static PersistenceManager<Figure> Manager(string aFormat)
        {
            var vMappings = NewContext().TypeMappings;
            // Any format other than "xml" gets the binary manager.
            return aFormat == "xml" ? new StreamingXmlPersistenceManager(vMappings) : (PersistenceManager<Figure>)new StreamingBinaryPersistenceManager(vMappings);
        }

        /// <summary>A group, a text box with a gradient fill, a line connected to it and an image.</summary>
        private static StandardDrawing NewDrawing()
        {
            var vDrawing = new StandardDrawing();
            vDrawing.AddLayer("Layer 1");
            var vGroup = new GroupFigure();
            vGroup.AddFigure(new RectangleFigure(10, 10, 20, 20));
            vGroup.AddFigure(new OvalFigure());
            vDrawing.AddFigure(vGroup);
            var vBox = new RectangleFigure(100, 50, 80, 40.5f);
            // A gradient with three stops and a half-transparent end colour, both of which the
            // round-trip test checks after reading.
            vBox.FillPaint = new EWGradientPaint(45, EWColor.FromArgb(255, 255, 0, 0), GradientPaintStopType.EXTEND, 0, new EWPoint(1.5f, 2), EWColor.FromArgb(128, 0, 0, 255), GradientPaintStopType.NONE, 0, new[] { 0f, 0.25f, 1f }, new[] { EWColor.FromArgb(255, 255, 0, 0), EWColor.FromArgb(255, 0, 255, 0), EWColor.FromArgb(128, 0, 0, 255) });
            vBox.TextContent = "Hello";
            vBox.FontSize = 14;
            vDrawing.AddFigure(vBox);
            var vLine = new LineConnectionFigure();
            // Tied to the box's second connection point, so reading back must resolve the link to
            // the very same box object.
            vLine.Start = vBox.ConnectionPoints.ElementAt(1);
            vLine.EndPoint = new EWPoint(300, 300);
            vDrawing.AddFigure(vLine);
            var vImage = new ImageFigure(imageData);
            vImage.SetBounds(new EWRectangle(200, 20, 30, 30));
            vDrawing.AddFigure(vImage);
            return vDrawing;
        }

        /// <summary>Each figure's kind and bounds, children after their parent.</summary>
        private static List<string> Describe(Figure aFigure)
        {
            var vResult = new List<string> { aFigure.GetType().Name + " " + aFigure.Bounds.x + " " + aFigure.Bounds.y + " " + aFigure.Bounds.width + " " + aFigure.Bounds.height };
            // A figure that is not a ParentFigure adds one line; a parent's children follow it,
            // depth first.
            foreach (var vChild in (aFigure as ParentFigure)?.Figures ?? new List<Figure>())
            {
                vResult.AddRange(Describe(vChild));
            }
            return vResult;
        }

        private static byte[] Save(PersistenceManager<Figure> aManager, Figure aFigure)
        {
            var vStream = new MemoryStream();
            aManager.Write(aFigure, vStream);
            // MemoryStream.ToArray still returns the bytes even if Write closed the stream.
            return vStream.ToArray();
        }

        [Theory]
        [InlineData("xml")]
        [InlineData("binary")]
        public void DrawingIsReadBackAsItWasWritten(string aFormat)
        {
            var vManager = Manager(aFormat);
            var vDrawing = NewDrawing();
            var vSaved = Save(vManager, vDrawing);

            var vRead = (StandardDrawing)vManager.Read(new MemoryStream(vSaved));

            Assert.Equal(Describe(vDrawing), Describe(vRead));
            // Saving the read drawing must give identical bytes, so nothing is lost or reordered
            // by a round trip.
            Assert.Equal(vSaved, Save(vManager, vRead));
            var vBox = vRead.AllFigures.OfType<RectangleFigure>().Single();
            Assert.Equal("Hello", vBox.TextContent);
            var vGradient = Assert.IsType<EWGradientPaint>(vBox.FillPaint);
            Assert.Equal(new[] { 0f, 0.25f, 1f }, vGradient.Offsets);
            Assert.Equal(new[] { 128, 0, 0, 255 }, new[] { vGradient.End.A, vGradient.End.R, vGradient.End.G, vGradient.End.B });
            // Assert.Same: the line must point to the read box object itself, not an equal copy of
            // it.
            Assert.Same(vBox, vRead.AllFigures.OfType<LineConnectionFigure>().Single().Start.Figure);
            Assert.Equal(imageData, vRead.AllFigures.OfType<ImageFigure>().Single().Image.ImageData);
        }

        [Fact]
        public void InMemoryCopyKeepsTheDrawingAsItWasAndIsRestored()
        {
            var vManager = Manager("binary");
            var vDrawing = NewDrawing();
            var vExpected = Save(vManager, vDrawing);

            // The copy is taken before the box moves by 7, 7, so writing the copy must give the
            // bytes of the unmoved drawing.
            var vCopy = new InMemoryPersistenceManager().Write(vDrawing);
            vDrawing.AllFigures.OfType<RectangleFigure>().Single().Move(7, 7);
            var vStream = new MemoryStream();
            vManager.Write(vCopy, vStream);

            Assert.Equal(vExpected, vStream.ToArray());
            Assert.Equal(Describe(vManager.Read(new MemoryStream(vExpected))), Describe(vManager.Read(new MemoryStream(vStream.ToArray()))));
        }

        [Fact]
        public async Task DocumentIsSavedToAFileAndOpenedByItsLoader()
        {
            using (var vFolder = new TempFolder())
            {
                var vContext = NewContext();
                var vLoader = new DrawingDocumentLoader(new XmlFigureLoader(vContext), new XmlFigureSaver(vContext), new VFSStorageService(new LocalDirectory(new DirectoryInfo(vFolder.Path))), "tdd");
                // Registered globally under the extension, so the DocumentService.Open call below
                // finds this loader.
                DocumentService.RegisterLoader("tdd", vLoader);
                var vDrawing = NewDrawing();

                // Loaded from a stream under the name "Plan.", saving writes Plan.tdd into the
                // folder, and the reopened drawing is named Plan.
                var vDocument = (DrawingDocument)await vLoader.Load(new DocumentCreateArguments { Name = "Plan.", Stream = new MemoryStream(Save(Manager("xml"), vDrawing)) });
                await vDocument.Save();
                var vOpened = (DrawingDocument)await new DocumentService().Open(vDocument.Storage);

                Assert.True(File.Exists(vFolder.Combine("Plan.tdd")));
                Assert.Equal("Plan", ((Figure)vOpened.DrawingRoot).Name);
                Assert.Equal(Describe(vDrawing), Describe((Figure)vOpened.DrawingRoot));
            }
        }

        [Fact]
        public async Task DamagedFileGivesTheReadersError()
        {
            var vContext = NewContext();
            var vBinary = Save(Manager("binary"), NewDrawing());
            var vXml = Save(Manager("xml"), NewDrawing());

            // Only half of each file is given: the binary loader runs out of data and the XML
            // loader meets unclosed elements.
            await Assert.ThrowsAsync<EndOfStreamException>(() => new BinaryFigureLoader(vContext).LoadFromStreamAsync(new MemoryStream(vBinary, 0, vBinary.Length / 2)));
            await Assert.ThrowsAsync<XmlException>(() => new XmlFigureLoader(vContext).LoadFromStreamAsync(new MemoryStream(vXml, 0, vXml.Length / 2)));
            Exception vError = null;
            // RetrieveAsync hands the error to the callback and returns null instead of throwing.
            Assert.Null(await Manager("binary").RetrieveAsync(new MemoryStream(vBinary, 0, vBinary.Length / 2), _ => vError = _));
            Assert.IsType<EndOfStreamException>(vError);
        }
    }
}
