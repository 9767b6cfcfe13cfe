using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.IO;
using IxdeRia.Figures;

namespace IxdeRia.IO.SVG
{
    /// <summary>
    /// A VirtualCanvas that builds an SVG XDocument. Elements are created in the SVG namespace, and
    /// xlink and inkscape are declared for links and layer annotations.
    /// </summary>
    public class SVGCanvas : VirtualCanvas
    {
        public static readonly XNamespace Namespace = "http://www.w3.org/2000/svg";
        public static readonly XNamespace XlinkNamespace = "http://www.w3.org/1999/xlink";
        public static readonly XNamespace InkscapeNamespace = "http://www.inkscape.org/namespaces/inkscape";

        /// <summary>
        /// Each id list runs in parallel with the state list beside it, so an id and its state
        /// share the same index; keep the two lists in step when adding entries.
        /// </summary>
        private readonly List<string> gradientStateIds;
        private readonly List<GradientState> gradientStates;
        private readonly List<string> markerIds;
        private readonly List<string> shadowStateIds;
        private readonly List<ShadowState> shadowStates;

        private int border;
        /// <summary>
        /// Counter for clip elements written so far.
        /// </summary>
        private int clipCount;
        private XElement currentElement;
        private XElement defs;
        private XDocument document;
        /// <summary>
        /// Gives InsertBeforeFirstFigure a fixed point, so definitions and similar elements can be
        /// placed ahead of all figure content.
        /// </summary>
        private XElement firstFigure;
        private XElement parentForText;
        private XElement root;
        private UnitOfMeasure units;
        private EWRectangle viewBox;
        private bool includeInkscapeAnnotations;
        /// <summary>
        /// Counter for layer groups written so far.
        /// </summary>
        private int layerCount;

        /// <summary>
        /// Set-only switch for adding inkscape-namespace annotations.
        /// </summary>
        public bool IncludeInkscapeAnnotations
        {
            set
            {
            }
        }

        public SVGCanvas()
        {
        }

        public XDocument Document
        {
            get;
        }

        public int Border
        {
            set
            {
            }
        }

        public override void StartFigure(object aFigure)
        {
        }

        public override void EndFigure()
        {
        }

        public void SetSize(XElement aElement, Figure aFigure)
        {
        }

        private void CreateDocument(StandardDrawing aDrawing)
        {
        }

        private void WriteRectAsSVGPath(StringWriter aStringWriter, EWRectangle aRectangle)
        {
        }

        private void Write(StringWriter aStringWriter, EWPoint aPoint)
        {
        }

        /// <summary>
        /// Writes a float as text to build path data; see WriteRectAsSVGPath.
        /// </summary>
        private void Write(StringWriter aStringWriter, float aValue)
        {
        }

        private void HandleTextual(XElement aParentElement, Textual aTextual)
        {
        }

        /// <summary>
        /// Public so it can be passed as a callback; it receives the position and font metrics
        /// (ascent, descent, leading) for each run of text.
        /// </summary>
        public void HandleTextualCallback(EWPoint aPoint, Textual aTextual, string aText, float aAscent, float aDescent, float aLeading)
        {
        }

        private void WritePoint(StringWriter aWriter, EWImmutablePoint aPoint, UnitOfMeasure aUnits)
        {
        }

        private void SetAttribute(string aAttribute, float aValue)
        {
        }

        /// <summary>
        /// Writes the value as a percentage instead of a plain number.
        /// </summary>
        private void SetPercentAttribute(XElement aElement, string aAttribute, float aValue)
        {
        }

        private void SetAttribute(XElement aElement, string aAttribute, float aValue)
        {
        }

        private void SetAttribute(XElement aElement, string aAttribute, float aValue, UnitOfMeasure aUnits)
        {
        }

        private void SetAttribute(string aAttribute, string aValue)
        {
        }

        private void SetAttribute(XElement aElement, string aAttribute, string aValue)
        {
        }

        private void SetAttribute(string aAttribute, EWColor aValue)
        {
        }

        private void SetAttribute(XElement aElement, string aAttribute, EWColor aValue)
        {
        }

        private void HandleStroked(Stroked aStroked)
        {
        }

        private void HandleFilled(Filled aFilled)
        {
        }

        private void HandleRotatable(Rotatable aRotatable)
        {
        }

        private void HandleOpaque(Opaque aOpaque)
        {
        }

        private void HandleShadow(Shadowed aShadow)
        {
        }

        private void InsertBeforeFirstFigure(XElement aElement)
        {
        }
    }
}
