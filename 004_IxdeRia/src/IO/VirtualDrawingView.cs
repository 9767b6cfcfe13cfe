using System;
using System.Collections.Generic;

using IxdeRia.Graphics;
using IxdeRia.Core;
using IxdeRia.Decorations;
using IxdeRia.Figures;
using IxdeRia.Document;
using IxdeRia.Tools;

namespace IxdeRia.IO
{
    /// <summary>
    /// A DrawingView with no screen behind it. Exporters use it to supply the view that drawing
    /// code expects.
    /// </summary>
    public class VirtualDrawingView : DrawingView
    {
        private DrawingFigure drawing;
        private Figure figure;
        /// <summary>
        /// Readonly list, so the instance is fixed; the selection changes only through
        /// AddSelection, RemoveSelection, ToggleSelection and ClearSelection.
        /// </summary>
        private readonly List<Figure> selection;
        private Action<DrawingView, DrawingFigure> drawingAddedToView;
        private Action<DrawingView, DrawingFigure> drawingRemovedFromView;
        private Action<DrawingView> selectionChanged;
        private Action<DrawingView, float> zoomed;
        private Action<Core.Tool> toolActivated;
        private Action<Core.Tool> toolDeactivated;
        private DrawingViewEventHandler drawingViewEventHandlers;

        /// <summary>
        /// Events use explicit add and remove accessors backed by the private delegate fields
        /// declared above.
        /// </summary>
        public event Action<DrawingView, DrawingFigure> DrawingAddedToView
        {
            add
            {
            }

            remove
            {
            }
        }

        public event Action<DrawingView, DrawingFigure> DrawingRemovedFromView
        {
            add
            {
            }

            remove
            {
            }
        }

        public event Action<DrawingView> SelectionChanged
        {
            add
            {
            }

            remove
            {
            }
        }

        public event Action<DrawingView, float> Zoomed
        {
            add
            {
            }

            remove
            {
            }
        }

        public event Action<Core.Tool> ToolActivated
        {
            add
            {
            }

            remove
            {
            }
        }

        public event Action<Core.Tool> ToolDeactivated
        {
            add
            {
            }

            remove
            {
            }
        }

        public event DrawingViewEventHandler DrawingViewEventHandlers
        {
            add
            {
            }

            remove
            {
            }
        }

        public DrawingDocument Document
        {
            set
            {
            }
        }

        public DrawingFigure Drawing
        {
            set
            {
            }
        }

        public bool InPanOrZoom
        {
            set
            {
            }
        }

        public bool InMoveOrResize
        {
            set
            {
            }
        }

        /// <summary>
        /// SelectedFigures, SelectionBounds and SelectionCount are read-only views of the
        /// selection.
        /// </summary>
        public IEnumerable<Figure> SelectedFigures
        {
            get;
        }

        public EWRectangle SelectionBounds
        {
            get;
        }

        public int SelectionCount
        {
            get;
        }

        public EWRectangle ViewBounds
        {
            get;
        }

        public EWImmutablePoint ViewPosition
        {
            get;
        }

        public Figure Figure
        {
            set
            {
            }
        }

        public float Zoom
        {
            set
            {
            }
        }

        public VirtualDrawingView()
        {
        }

        public void AddDecoration(DrawingViewDecoration aDecoration)
        {
        }

        public void AddSelection(Figure aFigure)
        {
        }

        public void ClearSelection()
        {
        }

        public void RemoveDecoration(DrawingViewDecoration aDecoration)
        {
        }

        public void RemoveSelection(Figure aFigure)
        {
        }

        public void ScrollView(float dx, float dy)
        {
        }

        public void ShowTextEditorFor(Textual aTextual)
        {
        }

        public void ToggleSelection(Figure aFigure)
        {
        }

        public void ZoomToFit()
        {
        }
    }
}
