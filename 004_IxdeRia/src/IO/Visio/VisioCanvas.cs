using System.Collections.Generic;
using System.Xml.Linq;

using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.IO;

namespace IxdeRia.IO.Visio
{
    /// <summary>
    /// A VirtualCanvas that builds a Visio 2003 XML document, with elements in the namespace given
    /// below.
    /// </summary>
    public class VisioCanvas : VirtualCanvas
    {
        public static readonly XNamespace NAMESPACE = "http://schemas.microsoft.com/visio/2003/core";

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
            get;
        }

        public float GroupHeight
        {
            get;
        }

        public float XOffset
        {
            get;
        }

        public float YOffset
        {
            get;
        }

        public string LayerId
        {
            get;
        }

        public XDocument Document
        {
            get;
        }

        public VisioCanvas()
        {
        }

        /// <summary>
        /// Writing a shape takes several steps: StartFigure, then HandleFigureStep2 and
        /// HandleFigureStep3, with EndFigure closing it.
        /// </summary>
        public override void StartFigure(object aFigure)
        {
        }

        private void HandleFigureStep2(Figure aFigure, XElement vElement)
        {
        }

        public void CreateImageFigure(ImageFigure aFigure, XElement aElement)
        {
        }

        private void HandleFigureStep3(Figure aFigure, XElement vElement)
        {
        }

        public void WriteTextBlock(XElement aElement, Textual aTextual)
        {
        }

        public void WriteChar(XElement aElement, Textual aTextual)
        {
        }

        public void WritePara(XElement aElement, Textual aTextual)
        {
        }

        public void WriteText(XElement aElement, Textual aTextual)
        {
        }

        public void WriteLine(XElement aElement, Stroked aFigure)
        {
        }

        public void WriteFill(XElement aElement, Figure aFigure)
        {
        }

        public void WriteMisc(XElement aElement, Figure aFigure)
        {
        }

        /// <summary>
        /// There are overloads for StandardLineFigure and PathLineConnectionFigure, because
        /// one-dimensional shapes use XForm1D in place of XForm.
        /// </summary>
        public void WriteXForm1D(XElement aElement, StandardLineFigure aFigure)
        {
        }

        public void WriteXForm1D(XElement aElement, PathLineConnectionFigure aFigure)
        {
        }

        public void WriteLayout(XElement aElement, StandardLineFigure aFigure)
        {
        }

        public void WriteLayout(XElement aElement, PathLineConnectionFigure aFigure)
        {
        }

        public void WriteTextXForm(XElement aElement, Figure aFigure)
        {
        }

        public void WriteXForm(XElement aElement, Figure aFigure)
        {
        }

        /// <summary>
        /// Writes a cell with both a formula and a value; one overload also takes an id.
        /// </summary>
        private void SetFormula(XElement aElement, string aFormula, string aId, float aValue)
        {
        }

        private void SetFormula(XElement aElement, string aFormula, float aValue)
        {
        }

        public void WritePageProps(XElement aElement)
        {
        }

        public void CreateEllipse(XElement aElement, OvalFigure aOval)
        {
        }

        public void CreateTextFigure(XElement aElement, TextFigure aTextFigure)
        {
        }

        public void CreatePath(XElement aElement, ConvertableToPath aConvertable)
        {
        }

        public void CreatePath(XElement aElement, Figure aFigure, IxdeRia.Graphics.EWPath aPath)
        {
        }

        public void CreateLine(XElement aElement, StandardLineFigure aLineFigure)
        {
        }

        /// <summary>
        /// ix is the index of the point row. aAdjustYOnHeight selects whether y is measured against
        /// the group height.
        /// </summary>
        public void AddPoint(XElement aParent, string aName, int ix, EWImmutablePoint aPoint, Figure aFigure, bool aAdjustYOnHeight)
        {
        }

        public override void EndFigure()
        {
        }

        private void CreateDocument(StandardDrawing aDrawing)
        {
        }

        private void CreateLayer(Layer aLayer)
        {
        }

        public void SetAttribute(string aAttribute, float aValue)
        {
        }

        public void SetPercentAttribute(XElement aElement, string aAttribute, float aValue)
        {
        }

        public void SetAttribute(XElement aElement, string aAttribute, float aValue)
        {
        }

        public void SetAttribute(XElement aElement, string aAttribute, float aValue, UnitOfMeasure aUnits)
        {
        }

        public void SetAttribute(string aAttribute, string aValue)
        {
        }

        public void SetAttribute(XElement aElement, string aAttribute, string aValue)
        {
        }

        public void SetAttribute(string aAttribute, EWColor aValue)
        {
        }

        public void SetAttribute(XElement aElement, string aAttribute, EWColor aValue)
        {
        }
    }
}
