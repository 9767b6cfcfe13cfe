using System;
using System.Collections.Generic;
using Meltetix.Common.Support;
using IxdeRia;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Graphics;
using IxdeRia.Undo.Manager;
using Meltetix.Undo;

namespace IxdeRia.Figures {
	/// <summary>
	/// Holds the view state of one drawing: selection, zoom, pixel shift, decorations and active
	/// tool. Each pass draws the background, then the drawing, then the foreground.
	/// </summary>
	public class StandardDrawingViewDelegate : DrawingView, TouchAwareDrawingView, UndoAware {
        readonly NativeDrawingView nativeView;
        bool redrawBackgroundToWhiteForTransparentColors;
        DrawingFigure drawing;
        Figure figure;
        readonly List<DrawingViewDecoration> backgroundDecorations = new List<DrawingViewDecoration>();
        readonly List<DrawingViewDecoration> foregroundDecorations = new List<DrawingViewDecoration>();
		readonly List<Figure> selectedFigures = new List<Figure>();
		EWPoint viewPosition = new EWPoint();
		EWPoint[] touchPoints;
        Tool activeTool;
        Figure defaultHandleFigure;
        float tx;
        float ty;
		float zoom = 1;
        bool fillBackground;
        bool inMoveOrResize;
        bool inPanOrZoom;
        bool ignoreReset;
		UnitsAwareCanvas unitAwareCanvas;
        bool fastZoomEnabled;
        bool fastResizeEnabled;
        InputProvider inputProvider;

		/// <summary>
		/// Starts with no pixel shift.
		/// </summary>
		public StandardDrawingViewDelegate(NativeDrawingView aNativeView) : this(aNativeView, 0, 0) {
		}

		public StandardDrawingViewDelegate(NativeDrawingView aNativeView, float tx, float ty) {
            this.nativeView = aNativeView;
            this.tx = tx;
            this.ty = ty;
            // Starts with a point array sized for one touch.
            this.touchPoints = TouchHelper.AppropriatePointArrayForSize(1);
        }
        
        public bool ShouldFillBackground {
            set {
                this.fillBackground = value;
            }
        }
        
        public bool RedrawBackgroundToWhiteForTransparentColors {
			set {
                this.redrawBackgroundToWhiteForTransparentColors = value;
			}
		}

		public object NativeView {
			get {
				return this.nativeView.NativeView;
			}
		}
		
		public EWCanvas NativeCanvas {
			get {
				return this.nativeView.Canvas;
			}
		}

		protected EWRectangle NativeBounds {
			get {
				return new EWRectangle(this.NativeCanvas.Bounds);
			}
		}

        public bool FastZoomEnabled {
			set {
				this.fastZoomEnabled = value;
			}
        }

        public bool FastResizeEnabled {
			set {
				this.fastResizeEnabled = value;
			}
        }

		public virtual Tool ActiveTool {
			set {
				this.activeTool = value;
			}
		}
		
		/// <summary>
		/// Each read applies the current zoom and pixel shift to the shared canvas before returning
		/// it.
		/// </summary>
		public EWCanvas UnitAwareCanvas {
			get  {
                this.unitAwareCanvas.Scale = this.zoom;
                this.unitAwareCanvas.Translate = new EWPoint(this.tx, this.ty);
				return this.unitAwareCanvas;
			}
		}

        public Figure DefaultHandleFigure {
			set {
				this.defaultHandleFigure = value;
			}
		}
		
        public event Action<Tool> ToolActivated;
        public event Action<Tool> ToolDeactivated;
        public event Action<DrawingView, DrawingFigure> DrawingAddedToView;
        public event Action<DrawingView, DrawingFigure> DrawingRemovedFromView;
        public event Action<DrawingView> SelectionChanged;
        public event Action<DrawingView, float> Zoomed;
		
		public bool InPanOrZoom {
			set {
				this.inPanOrZoom = value;
			}
		}

		/// <summary>
		/// Also tells a registered input provider to bypass drawing while set. Without a provider,
		/// only the flag changes.
		/// </summary>
		public bool InMoveOrResize {
			set {
				this.inMoveOrResize = value;
                if (this.inputProvider != null) {
                    this.inputProvider.BypassDrawing = value;
                }
			}
		}
		
        event DrawingViewEventHandler drawingViewEventHandlers;

        public event DrawingViewEventHandler DrawingViewEventHandlers {
			add {
				this.drawingViewEventHandlers += value;
			}
			remove {
				this.drawingViewEventHandlers -= value;
			}
		}
		
		/// <summary>
		/// value must not be null. Its root drawing replaces the current one, which also clears the
		/// decorations.
		/// </summary>
		public virtual DrawingDocument Document {
            set {
                this.Drawing = value.DrawingRoot;
            }
        }

		public virtual Figure Figure {
            set {
                this.figure = value;
            }
        }

		public virtual DrawingFigure Drawing {
            get {
                return this.drawing;
            }
            // Replacing the drawing drops all background and foreground decorations but leaves the
            // selection list as it was.
            set {
                this.drawing = value;
                this.backgroundDecorations.Clear();
                this.foregroundDecorations.Clear();
            }
        }

		public virtual float Zoom {
            set {
                this.zoom = value;
            }
        }

		public EWImmutablePoint ViewPosition {
			set {
				this.viewPosition = new EWPoint(value);
			}
		}

		public int SelectionCount {
			get {
				return this.selectedFigures.Count;
			}
		}
		
		public EWRectangle SelectionBounds {
			get {
				EWRectangle vBounds = this.Drawing.BoundingRectForList(this.selectedFigures);
				vBounds.Grow(5, 5);
				return vBounds;
			}
		}
		
		/// <summary>
		/// Returns the live list, not a snapshot. Enumerating it while the selection changes throws
		/// InvalidOperationException.
		/// </summary>
		public IEnumerable<Figure> SelectedFigures {
			get {
				return this.selectedFigures;
			}
		}
		
		public EWRectangle ViewBounds {
			get {
				return this.unitAwareCanvas.AdjustRectangleToView(new EWRectangle(this.nativeView.Bounds));
			}
		}

		public EWPoint[] TouchPoints {
			get {
				return this.touchPoints;
			}
		}
		
		/// <summary>
		/// Looked up from the factory on every read rather than cached.
		/// </summary>
		public UndoManager UndoManager {
			get {
				return DrawingFactories.UndoManagerFactory.ManagerFor(this);
			}
		}
		
        public void ZoomToFit()
        {
        }

        public void ScrollView(float dx, float dy) {
		}

        public void AddSelection(Figure aFigure) {
        }

        public void RemoveSelection(Figure aFigure) {
        }

        public void ToggleSelection(Figure aFigure) {
        }

        public void ClearSelection() {
        }
        
        public void AddDecoration(DrawingViewDecoration aDecoration) {
        }

        public void RemoveDecoration(DrawingViewDecoration aDecoration) {
        }

        public void ShowTextEditorFor(Textual aTextual) {
        }

        public void SetPixelShift(float aTx, float aTy) {
        }

        public void RegisterInputProvider(InputProvider aInputProvider) {
        }

        public void ZoomToFit(float paddingMultiplier) {}
        public void ZoomCentered(float aZoom, EWImmutablePoint aCenterPoint) {}
        public void ZoomCenteredOnDrawingPoint(float aZoom, EWImmutablePoint aCenterPoint) {}
        public void ZoomAndMaintainCenter(float aZoom) {}
        public void ZoomAndCenterDrawing(float aZoom) {}
		public void AddDecorationBefore(DrawingViewDecoration aDecoration, DrawingViewDecoration aCompareTo) {}
		public void Draw(EWRectangle aRectangle) {}

        public virtual void FillBackground(EWRectangle aRect, EWCanvas aNativeCanvas) {
        }

        public virtual void DrawBackground(EWRectangle vViewRect, EWCanvas vNativeCanvas, EWCanvas vUnitAwareCanvas, EWRectangle vDrawingRect) {
		}

        /// <summary>
        /// The background fill is optional. The foreground is drawn in a finally block, so overlays
        /// still appear when the background or drawing throws; the exception then propagates.
        /// </summary>
        public void Draw(EWRectangle vViewRect, EWCanvas aNativeCanvas, EWCanvas aUnitAwareCanvas) {
			DrawingFigure vDrawing = this.Drawing;
			// The view rectangle is converted to drawing coordinates once, and the result is
			// shared by all layers.
			EWRectangle vDrawingRect = this.unitAwareCanvas.AdjustRectangleToDrawing(vViewRect);
			if (this.fillBackground) {
				this.FillBackground(vViewRect, aNativeCanvas);
			}

			try {
				this.DrawBackground(vViewRect, aNativeCanvas, aUnitAwareCanvas, vDrawingRect);
				this.DrawDrawing(vViewRect, aNativeCanvas, aUnitAwareCanvas, vDrawingRect);
			} finally {            
				this.DrawForeground(vViewRect, aNativeCanvas, aUnitAwareCanvas, vDrawingRect);
			}
        }

        public virtual void DrawDrawing(EWRectangle vViewRect, EWCanvas vNativeCanvas, EWCanvas vUnitAwareCanvas, EWRectangle vDrawingRect) {
			// The drawing is drawn on the native canvas, not the unit-aware one.
			this.drawing.Draw(this, vNativeCanvas, vDrawingRect);
		}

        public virtual void DrawForeground(EWRectangle vViewRect, EWCanvas vNativeCanvas, EWCanvas vUnitAwareCanvas, EWRectangle vDrawingRect) {
		}

        /// <summary>
        /// For restores that should empty the selection. ClearSelection runs after the drawing is
        /// replaced.
        /// </summary>
        public void RestoreDrawing(DrawingFigure aDrawing) {
            this.Drawing = aDrawing;
            this.ClearSelection();
            this.InvalidateAll();
        }

        /// <summary>
        /// Loads the saved selection straight into the list, bypassing AddSelection. It then
        /// redraws and sends a single selection notification.
        /// </summary>
        public void RestoreDrawing(DrawingFigure aDrawing, List<Figure> aSelection) {
            this.Drawing = aDrawing;
            this.selectedFigures.Clear();
            this.selectedFigures.AddRange(aSelection);
            this.InvalidateAll();
            this.NotifySelectionChanged();
        }

        /// <summary>
        /// inMoveOrResize is always cleared, even when ignoreReset keeps the selection.
        /// </summary>
        protected virtual void Reset() {
			this.inMoveOrResize = false;
            if (this.ignoreReset) {
                return;
            }

			this.selectedFigures.Clear();
        }
    
        void HandleDrawingEvent(DrawingFigure aDrawing, DrawingFigureEvent aEventArgs) {
        }
        
        public void ZoomToFitInViewOfSize(EWRectangle aViewBounds) {
        }

        public void ZoomToFitInViewOfSize(EWRectangle aViewBounds, float aMaxZoom, float aMargin) {
		}

        void DrawingViewDecorationEventHandler(DrawingViewDecoration aDecoration, DrawingViewDecorationEvent aEvent) {
        }

        void HandleFigureEvent(Figure aFigure, FigureEvent aEventArgs) {
        }

        public void InvalidateAll() {
		}
        
        public void InvalidateForeground() {
		}

        public void InvalidateDrawing() {
		}

        public void InvalidateBackground() {
		}

        void BroadcastEvent(DrawingViewEventType aEventType) {
        }

        void NotifySelectionChanged() {
        }
        
        public virtual void StartInteraction(EWPoint[] aViewPoints) {
        }
        
		public virtual void DragInteraction(EWPoint[] aViewPoints) {
        }
        
		public virtual void EndInteraction(EWPoint[] aViewPoints, int aCount, bool aFinal) {
        }
        
		public virtual void CancelInteraction() {
        }
    }
}
