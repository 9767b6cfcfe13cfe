/*
 * Keeps a drawing's figures in layers: the drawing's own children are Layer objects, and ordinary
 * figures are routed into the layer at activeLayer. Layer edits (adding, removing, moving, or
 * switching the active layer) go through FireStateChanged. That marks the figure changed and
 * raises a STATE_CHANGED event for DrawingFigureEventHandlers. Hit testing walks every layer's
 * figures from top to bottom, with the handles of selected figures taking priority over figure
 * bodies. Write and Read handle the unit, background, active layer and page size after the base
 * class has handled the children.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Units;

namespace IxdeRia.Figures
{
    /// <summary>
    /// The drawing of a document. Its children are its layers, bottom first; figures added to it
    /// go to the active layer, and the first one added to a drawing without layers makes one.
    /// </summary>
    public class StandardDrawing : CompositeFigure, LayeredDrawingFigure
    {
        /// <summary>
        /// This is an index into Layers; the ActiveLayer setter does not check its range, and
        /// AddFigure indexes Layers with it directly.
        /// </summary>
        private int activeLayer;
        private UnitOfMeasure units = Pixels.INSTANCE;
        private EWPaint backgroundColor = StandardColors.White;
        /// <summary>
        /// This is null until it is set or read; Write then leaves PAGESIZE out.
        /// </summary>
        private EWSize pageSize;

        public event DrawingFigureEventHandler DrawingFigureEventHandlers;

        public StandardDrawing()
        {
        }

        public UnitOfMeasure Units
        {
            get { return units; }
            set { units = value; }
        }

        public EWPaint BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public EWSize PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        public bool LimitStrokeScaling { get; set; }

        public IList<Layer> Layers
        {
            // A new list is built on every call, so edits to the returned list do not change the
            // drawing, and each call repeats the filtering.
            get { return Figures.OfType<Layer>().ToList(); }
        }

        public int ActiveLayer
        {
            get { return activeLayer; }
            set
            {
                activeLayer = value;
                FireStateChanged();
            }
        }

        public IEnumerable<Figure> AllFigures
        {
            // Figures come bottom layer first, in each layer's own order; FindSelectableItems
            // reverses this so the topmost figure is tested first.
            get { return Layers.SelectMany(_ => _.Figures); }
        }

        /// <summary>
        /// A layer (as when a drawing is read) is added as a layer; any other figure goes to the
        /// active layer.
        /// </summary>
        public override void AddFigure(Figure aFigure)
        {
            if (aFigure is Layer)
            {
                base.AddFigure(aFigure);
                return;
            }
            // An empty drawing gets a first layer here, so with activeLayer at 0 the figure lands
            // in it.
            if (Count == 0)
            {
                AddLayer("Layer 1");
            }
            Layers[activeLayer].AddFigure(aFigure);
        }

        public override void Remove(Figure aFigure)
        {
            if (aFigure is Layer)
            {
                base.Remove(aFigure);
                return;
            }
            // The figure is removed from every layer that holds it, not only the active one.
            foreach (Layer vLayer in Layers)
            {
                if (vLayer.Figures.Contains(aFigure))
                {
                    vLayer.Remove(aFigure);
                }
            }
        }

        public Layer AddLayer(string aName)
        {
            Layer vLayer = new Layer(aName);
            base.AddFigure(vLayer);
            FireStateChanged();
            return vLayer;
        }

        public void RemoveLayer(int aIndex)
        {
            base.Remove(Layers[aIndex]);
            // Keeps the active index within the remaining layers. With three layers and layer 2
            // active, any removal leaves two layers and clamps it to 1. With no layers left, min
            // gives −1 and max lifts it to 0.
            activeLayer = System.Math.Max(0, System.Math.Min(activeLayer, Count - 1));
            FireStateChanged();
        }

        public void MoveLayer(int aFrom, int aTo)
        {
            // aTo goes straight to SetIndex as an index among the drawing's children; since all of
            // them are layers, it matches the Layers index.
            SetIndex(Layers[aFrom], aTo);
            FireStateChanged();
        }

        public void AddBackgroundLayersTo(List<int> aIndexes)
        {
            IList<Layer> vLayers = Layers;
            for (int i = 0; i < vLayers.Count; i++)
            {
                if (vLayers[i].Background)
                {
                    aIndexes.Add(i);
                }
            }
        }

        public EWRectangle BoundingRectForList(IEnumerable<Figure> aFigures)
        {
            EWRectangle vBounds = null;
            foreach (Figure vFigure in aFigures)
            {
                // Starts from a clone of the first figure's bounds rather than that bounds object
                // itself; an empty sequence falls through to EWRectangle.Create().
                vBounds = vBounds == null ? vFigure.Bounds.Clone() : vBounds.Union(vFigure.Bounds);
            }
            return vBounds ?? EWRectangle.Create();
        }

        public void Draw(DrawingView aView, EWCanvas aCanvas, EWRectangle aRectangle)
        {
            Draw(aCanvas, aRectangle);
        }

        public void FindSelectableItems(EWImmutablePoint aPoint, float aZoom, out Figure aFigure, out Handle aHandle)
        {
            aFigure = null;
            aHandle = null;
            // The handle tolerance is in drawing units, so it stays the same size on screen; if
            // HANDLESIZE were 8, it would be 4 at zoom 2. A zoom of 0 or below counts as 1.
            float vTolerance = Handle.HANDLESIZE / (aZoom > 0 ? aZoom : 1);
            foreach (Figure vFigure in AllFigures.Reverse())
            {
                if (DrawingView != null && DrawingView.IsSelected(vFigure))
                {
                    foreach (Handle vHandle in DrawingView.HandlesOf(vFigure))
                    {
                        EWImmutablePoint vLocation = vHandle.Location;
                        if (System.Math.Abs(vLocation.x - aPoint.x) <= vTolerance && System.Math.Abs(vLocation.y - aPoint.y) <= vTolerance)
                        {
                            aFigure = vFigure;
                            aHandle = vHandle;
                            return;
                        }
                    }
                }
            }
            // This runs only when no handle matched: the topmost figure whose ContainsPoint is
            // true wins, and aHandle stays null.
            foreach (Figure vFigure in AllFigures.Reverse())
            {
                if (vFigure.ContainsPoint(aPoint))
                {
                    aFigure = vFigure;
                    return;
                }
            }
        }

        private void FireStateChanged()
        {
            Changed();
            if (DrawingFigureEventHandlers != null)
            {
                DrawingFigureEventHandlers(this, new DrawingFigureEvent(DrawingFigureEventType.STATE_CHANGED));
            }
        }

        public override void Write(PersistenceOutput aOutput)
        {
            // The base writes first here and Read reads the base first, so both orders must stay
            // the same.
            base.Write(aOutput);
            aOutput.WriteUnitOfMeasure(units);
            aOutput.Write("BACKGROUND", backgroundColor);
            aOutput.Write("ACTIVELAYER", activeLayer);
            if (pageSize != null)
            {
                aOutput.Write("PAGESIZE", pageSize);
            }
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            units = aInput.ReadUnitOfMeasure();
            backgroundColor = aInput.Paint("BACKGROUND");
            activeLayer = aInput.Int("ACTIVELAYER");
            // A file without PAGESIZE reads back the default null, so Write will skip it again.
            pageSize = aInput.Size("PAGESIZE");
        }
    }
}
