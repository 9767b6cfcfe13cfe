/*
 * Implements a drawing view on top of a platform view. It holds the drawing, the selection,
 * background and foreground decorations, the active tool, the zoom, the scroll position and a
 * pixel shift. Draw paints the background fill and background decorations, then the drawing, then
 * the foreground decorations. Touches arrive as view points, are mapped into drawing coordinates
 * through rectTransformMapping and are passed to the active tool. Each change of zoom, view
 * position or pixel shift runs UpdateMappings before a redraw, and every invalidation asks the
 * native view to redraw in full.
 */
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
	public class StandardDrawingViewDelegate : DrawingView, TouchAwareDrawingView, UndoAware {
        readonly NativeDrawingView nativeView;
        /// <summary>
        /// When set, FillBackground paints white under a background colour that is not opaque.
        /// </summary>
        bool redrawBackgroundToWhiteForTransparentColors;
        DrawingFigure drawing;
        Figure figure;
        readonly List<DrawingViewDecoration> backgroundDecorations = new List<DrawingViewDecoration>();
        readonly List<DrawingViewDecoration> foregroundDecorations = new List<DrawingViewDecoration>();
		readonly List<Figure> selectedFigures = new List<Figure>();
		/// <summary>
		/// Scroll offset in view pixels, subtracted when drawing coordinates become view
		/// coordinates. ScrollView and the zoom methods move it in place.
		/// </summary>
		EWPoint viewPosition = new EWPoint();
		/// <summary>
		/// Drawing-coordinate points of the latest interaction, replaced on each touch call.
		/// </summary>
		EWPoint[] touchPoints;
        Tool activeTool;
        Figure defaultHandleFigure;
        /// <summary>
        /// tx and ty are a pixel shift added to view coordinates, after zoom and scroll.
        /// </summary>
        float tx;
        float ty;
		float zoom = 1;
        bool fillBackground;
        bool inMoveOrResize;
        bool inPanOrZoom;
        /// <summary>
        /// When set, Reset leaves the selection as it is.
        /// </summary>
        bool ignoreReset;
		/// <summary>
		/// Created on first use by UnitAwareCanvas and then reused.
		/// </summary>
		UnitsAwareCanvas unitAwareCanvas;
        bool fastZoomEnabled;
        bool fastResizeEnabled;
        InputProvider inputProvider;
        readonly TransformMapping rectTransformMapping = new TransformMapping();
        /// <summary>
        /// Holds only the pixel shift, at scale 1; zoom and scroll do not enter it.
        /// </summary>
        readonly TransformMapping scrollingViewTransformMapping = new TransformMapping();
        /// <summary>
        /// The first touch point of the latest interaction, updated in place.
        /// </summary>
        EWPoint mouseViewPos = new EWPoint();
        /// <summary>
        /// Null means the shared factory from DrawingFactories.
        /// </summary>
        FigureFactory figureFactory;

        /// <summary>
        /// How often a scroll-aware delegate repeats an edge scroll.
        /// </summary>
        protected const float kScrollCallbackSeconds = 0.05f;

		public StandardDrawingViewDelegate(NativeDrawingView aNativeView) : this(aNativeView, 0, 0) {
		}

		/// <summary>
		/// Mappings are set before any draw, for zoom 1, position (0,0) and the given shift.
		/// TouchPoints starts sized for one touch.
		/// </summary>
		public StandardDrawingViewDelegate(NativeDrawingView aNativeView, float tx, float ty) {
            this.nativeView = aNativeView;
            this.tx = tx;
            this.ty = ty;
            this.touchPoints = TouchHelper.AppropriatePointArrayForSize(1);
            this.UpdateMappings();
        }
        
        /// <summary>
        /// Draw fills the view rectangle first only when this is set.
        /// </summary>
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

		/// <summary>
		/// The old tool is deactivated before the new one is activated; listeners hear of both.
		/// </summary>
		public virtual Tool ActiveTool {
			get {
				return this.activeTool;
			}
			// Setting the same tool again deactivates and then reactivates it. A null value only
			// deactivates the old tool. The foreground is invalidated in every case.
			set {
				if (this.activeTool != null) {
					this.activeTool.Deactivate();
					this.ToolDeactivated?.Invoke(this.activeTool);
				}
				this.activeTool = value;
				if (value != null) {
					value.Activate();
					this.ToolActivated?.Invoke(value);
				}
				this.InvalidateForeground();
			}
		}
		
		public EWCanvas UnitAwareCanvas {
			get  {
                // The canvas takes the zoom from ScaleFactor; the pixel shift is flagged on it.
                if (this.unitAwareCanvas == null) {
                    // Built once, around the native canvas and this view.
                    this.unitAwareCanvas = new UnitsAwareCanvas(this.NativeCanvas, this);
                }
                // Refreshed on each get, because SetPixelShift can change tx and ty at any time.
                this.unitAwareCanvas.PixelShifted = this.tx != 0 || this.ty != 0;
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
		/// Also passed to the current input provider as BypassDrawing. A provider registered later
		/// does not hear of the current value.
		/// </summary>
		public bool InMoveOrResize {
			set {
				this.inMoveOrResize = value;
                if (this.inputProvider != null) {
                    this.inputProvider.BypassDrawing = value;
                }
			}
		}
		
        /// <summary>
        /// Private backing event behind the custom accessors below; BroadcastEvent raises it.
        /// </summary>
        event DrawingViewEventHandler drawingViewEventHandlers;

        public event DrawingViewEventHandler DrawingViewEventHandlers {
			add {
				this.drawingViewEventHandlers += value;
			}
			remove {
				this.drawingViewEventHandlers -= value;
			}
		}
		
		public virtual DrawingDocument Document {
            set {
                // value must not be null, since its DrawingRoot is read.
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
            set {
                // The old drawing's handlers are removed before the new drawing's are added, so
                // the view never hears from both drawings. The selection is kept here;
                // RestoreDrawing clears or replaces it.
                DrawingFigure vOldDrawing = this.drawing;
                if (vOldDrawing != null) {
                    vOldDrawing.DrawingFigureEventHandlers -= this.HandleDrawingEvent;
                    ((Figure)vOldDrawing).FigureEventHandlers -= this.HandleFigureEvent;
                    this.DrawingRemovedFromView?.Invoke(this, vOldDrawing);
                }
                this.drawing = value;
                // Decorations are dropped on every drawing change, even when the same drawing is
                // set again, and must be added anew.
                this.backgroundDecorations.Clear();
                this.foregroundDecorations.Clear();
                if (value != null) {
                    value.DrawingView = this;
                    value.DrawingFigureEventHandlers += this.HandleDrawingEvent;
                    ((Figure)value).FigureEventHandlers += this.HandleFigureEvent;
                    // The static activeView becomes this view whenever it gets a non-null drawing.
                    DrawingView.activeView = this;
                    this.DrawingAddedToView?.Invoke(this, value);
                }
                this.InvalidateAll();
            }
        }

		/// <summary>
		/// Zooms about the view's top-left corner. Listeners hear of it and the view redraws.
		/// </summary>
		public virtual float Zoom {
            get {
                return this.zoom;
            }
            set {
                // ViewChanged updates the mappings before Zoomed listeners run, so those listeners
                // see the new transform.
                this.zoom = value;
                this.ViewChanged();
                this.Zoomed?.Invoke(this, value);
                this.BroadcastEvent(DrawingViewEventType.SCALE_FACTOR_CHANGED);
            }
        }

		public EWImmutablePoint ViewPosition {
			get {
				return this.viewPosition;
			}
			set {
				// Only the mappings and the redraw follow; Zoomed listeners and
				// SCALE_FACTOR_CHANGED are not raised.
				this.viewPosition = new EWPoint(value);
				this.ViewChanged();
			}
		}

		public UnitOfMeasure Units {
			get {
				// A drawing must be set for Units to be read or written.
				return this.drawing.Units;
			}
			set {
				this.drawing.Units = value;
				this.InvalidateAll();
			}
		}

		/// <summary>
		/// The shared factory unless one is set for this view.
		/// </summary>
		public FigureFactory FigureFactory {
			get {
				return this.figureFactory ?? DrawingFactories.Figures;
			}
			set {
				this.figureFactory = value;
			}
		}

		public EWPoint MouseViewPos {
			get {
				return this.mouseViewPos;
			}
		}

		public TransformMapping RectTransformMapping {
			get {
				return this.rectTransformMapping;
			}
		}

		public TransformMapping ScrollingViewTransformMapping {
			get {
				return this.scrollingViewTransformMapping;
			}
		}


		public int SelectionCount {
			get {
				return this.selectedFigures.Count;
			}
		}
		
		public EWRectangle SelectionBounds {
			get {
				// Grown with Grow(5, 5) on each call, so the result is a margin wider than the
				// selected figures' bounds.
				EWRectangle vBounds = this.Drawing.BoundingRectForList(this.selectedFigures);
				vBounds.Grow(5, 5);
				return vBounds;
			}
		}
		
		public IEnumerable<Figure> SelectedFigures {
			get {
				// Returns the live list, so later selection changes show through to whoever holds
				// it.
				return this.selectedFigures;
			}
		}
		
		/// <summary>
		/// The part of the drawing the view shows, in drawing coordinates.
		/// </summary>
		public EWRectangle ViewBounds {
			get {
				return this.AdjustRectangleToDrawing(new EWRectangle(this.nativeView.Bounds));
			}
		}

		public EWPoint[] TouchPoints {
			get {
				return this.touchPoints;
			}
		}
		
		public UndoManager UndoManager {
			get {
				// Looked up from the factory on each get rather than kept.
				return DrawingFactories.UndoManagerFactory.ManagerFor(this);
			}
		}
		
        /// <summary>
        /// Zooms so the whole drawing fills the view, centred.
        /// </summary>
        public void ZoomToFit()
        {
            // A padding multiplier of 1 makes the drawing just fill the nearer pair of view edges.
            this.ZoomToFit(1);
        }

        /// <summary>
        /// Moves the content by (dx, dy) view pixels, the way a finger drags it.
        /// </summary>
        public void ScrollView(float dx, float dy) {
            // The view position moves against the drag. With view = drawing × zoom − position +
            // shift, a drag of dx = 10 lowers position.x by 10, and every drawing point appears 10
            // pixels further right.
            this.viewPosition.Move(-dx, -dy);
            this.ViewChanged();
		}

        public bool IsSelected(Figure aFigure) {
            return this.selectedFigures.Contains(aFigure);
        }

        /// <summary>
        /// A figure is selected at most once.
        /// </summary>
        public void AddSelection(Figure aFigure) {
            // A null figure or one already selected returns without notifying listeners.
            if (aFigure == null || this.selectedFigures.Contains(aFigure)) {
                return;
            }
            this.selectedFigures.Add(aFigure);
            this.NotifySelectionChanged();
        }

        public void RemoveSelection(Figure aFigure) {
            // Listeners hear only when the figure was actually in the selection.
            if (this.selectedFigures.Remove(aFigure)) {
                this.NotifySelectionChanged();
            }
        }

        public void ToggleSelection(Figure aFigure) {
            if (this.selectedFigures.Contains(aFigure)) {
                this.RemoveSelection(aFigure);
            }
            else {
                this.AddSelection(aFigure);
            }
        }

        public void ClearSelection() {
            // Clearing an empty selection notifies nobody.
            if (this.selectedFigures.Count == 0) {
                return;
            }
            this.selectedFigures.Clear();
            this.NotifySelectionChanged();
        }
        
        /// <summary>
        /// Goes to the background or foreground list by its level; its redraw requests reach the
        /// native view.
        /// </summary>
        public void AddDecoration(DrawingViewDecoration aDecoration) {
            // Duplicates are not checked. A decoration added twice is drawn twice and has its
            // handler hooked twice.
            this.DecorationsAt(aDecoration.Level).Add(aDecoration);
            aDecoration.DrawingViewDecorationEventHandlers += this.DrawingViewDecorationEventHandler;
            this.InvalidateAll();
        }

        public void RemoveDecoration(DrawingViewDecoration aDecoration) {
            // The list is chosen by the decoration's current Level, and the handler is unhooked
            // only when the decoration was found there.
            if (this.DecorationsAt(aDecoration.Level).Remove(aDecoration)) {
                aDecoration.DrawingViewDecorationEventHandlers -= this.DrawingViewDecorationEventHandler;
                this.InvalidateAll();
            }
        }

        public void ShowTextEditorFor(Textual aTextual) {
        }

        public void SetPixelShift(float aTx, float aTy) {
            // The shift is added to view coordinates after zoom and scroll; ViewChanged rebuilds
            // both mappings with it.
            this.tx = aTx;
            this.ty = aTy;
            this.ViewChanged();
        }

        /// <summary>
        /// A second provider is joined to the first through a CompoundInputProvider.
        /// </summary>
        public void RegisterInputProvider(InputProvider aInputProvider) {
            // Each further provider wraps the chain so far, so a third one joins a compound of the
            // first two.
            this.inputProvider = this.inputProvider == null ? aInputProvider : new CompoundInputProvider(this.inputProvider, aInputProvider);
        }

        /// <summary>
        /// paddingMultiplier above 1 leaves room around the drawing: 1.25 shows it at 80% of the
        /// fitting zoom.
        /// </summary>
        public void ZoomToFit(float paddingMultiplier) {
            EWRectangle vViewBounds = new EWRectangle(this.nativeView.Bounds);
            EWRectangle vBounds = this.DrawingBounds;
            // A drawing with no width or height leaves zoom and position unchanged.
            if (vBounds.width <= 0 || vBounds.height <= 0) {
                return;
            }
            // For a view of 800×600 and drawing bounds of 400×200, the fit is min(2, 3) = 2, and a
            // padding of 1.25 gives a zoom of 1.6.
            float vZoom = Math.Min(vViewBounds.width / vBounds.width, vViewBounds.height / vBounds.height) / paddingMultiplier;
            this.ZoomCenteredOnDrawingPoint(vZoom, new EWPoint(vBounds.x + vBounds.width / 2, vBounds.y + vBounds.height / 2));
        }
        public void ZoomCentered(float aZoom, EWImmutablePoint aCenterPoint) {}

        /// <summary>
        /// Zooms and scrolls so aCenterPoint, in drawing coordinates, is at the centre of the view.
        /// </summary>
        public void ZoomCenteredOnDrawingPoint(float aZoom, EWImmutablePoint aCenterPoint) {
            EWRectangle vViewBounds = new EWRectangle(this.nativeView.Bounds);
            // This puts the centre point mid-view. With zoom 2, centre (100,50), no shift and an
            // 800×600 view, the position becomes (−200,−200), and the centre maps to 100×2 + 200 =
            // 400, 50×2 + 200 = 300.
            this.viewPosition.SetLocation(aCenterPoint.x * aZoom + this.tx - vViewBounds.width / 2, aCenterPoint.y * aZoom + this.ty - vViewBounds.height / 2);
            // The zoom is set after the position, so the single ViewChanged it triggers builds the
            // mappings from both new values.
            this.Zoom = aZoom;
        }

        public void ZoomAndMaintainCenter(float aZoom) {}
        public void ZoomAndCenterDrawing(float aZoom) {}
		public void AddDecorationBefore(DrawingViewDecoration aDecoration, DrawingViewDecoration aCompareTo) {}

		/// <summary>
		/// Draws aRectangle of the view onto the native view's canvases.
		/// </summary>
		public void Draw(EWRectangle aRectangle) {
			// Draws onto the native canvas and the unit-aware canvas that this view owns.
			this.Draw(aRectangle, this.NativeCanvas, this.UnitAwareCanvas);
		}

        /// <summary>
        /// Fills with the drawing's background colour, over white when asked to and the colour is
        /// not opaque.
        /// </summary>
        public virtual void FillBackground(EWRectangle aRect, EWCanvas aNativeCanvas) {
            EWColor vColor = this.drawing.BackgroundColor.Color;
            // Painting white first keeps a translucent colour from blending with whatever the
            // canvas already held. aRect is in view coordinates.
            if (this.redrawBackgroundToWhiteForTransparentColors && vColor.A < 1) {
                aNativeCanvas.FillColor = new EWColor(1, 1, 1);
                aNativeCanvas.FillRectangle(aRect.x, aRect.y, aRect.width, aRect.height);
            }
            aNativeCanvas.FillColor = vColor;
            aNativeCanvas.FillRectangle(aRect.x, aRect.y, aRect.width, aRect.height);
        }

        public virtual void DrawBackground(EWRectangle vViewRect, EWCanvas vNativeCanvas, EWCanvas vUnitAwareCanvas, EWRectangle vDrawingRect) {
			this.Decorate(this.backgroundDecorations, vViewRect, vNativeCanvas, vUnitAwareCanvas, vDrawingRect);
		}

        public void Draw(EWRectangle vViewRect, EWCanvas aNativeCanvas, EWCanvas aUnitAwareCanvas) {
			DrawingFigure vDrawing = this.Drawing;
			// The view rectangle mapped into drawing coordinates, handed on so each layer can
			// limit its work to it.
			EWRectangle vDrawingRect = this.AdjustRectangleToDrawing(vViewRect);
			// The pan and move flags are copied to the canvas on each draw.
			aNativeCanvas.InPanOrZoom = this.inPanOrZoom;
			aNativeCanvas.InMoveOrResize = this.inMoveOrResize;
			if (this.fillBackground) {
				this.FillBackground(vViewRect, aNativeCanvas);
			}

			try {
				this.DrawBackground(vViewRect, aNativeCanvas, aUnitAwareCanvas, vDrawingRect);
				this.DrawDrawing(vViewRect, aNativeCanvas, aUnitAwareCanvas, vDrawingRect);
			} finally {            
				// The foreground is drawn in finally, so it appears even when the background or
				// the drawing throws; the exception still propagates.
				this.DrawForeground(vViewRect, aNativeCanvas, aUnitAwareCanvas, vDrawingRect);
			}
        }

        public virtual void DrawDrawing(EWRectangle vViewRect, EWCanvas vNativeCanvas, EWCanvas vUnitAwareCanvas, EWRectangle vDrawingRect) {
			// The drawing is drawn on the native canvas, not the unit-aware one, moved and scaled
			// to the view.
			vNativeCanvas.SaveState();
			// Translate, then scale, gives view = drawing × zoom + (tx − position), the same
			// transform UpdateMappings sets on rectTransformMapping.
			vNativeCanvas.Translate(this.tx - this.viewPosition.x, this.ty - this.viewPosition.y);
			vNativeCanvas.Scale(this.zoom, this.zoom);
			vNativeCanvas.LimitStrokeScaling = this.drawing.LimitStrokeScaling;
			this.drawing.Draw(this, vNativeCanvas, vDrawingRect);
			// Restoring the state keeps the translation and scale off the foreground decorations
			// drawn next.
			vNativeCanvas.RestoreState();
		}

        public virtual void DrawForeground(EWRectangle vViewRect, EWCanvas vNativeCanvas, EWCanvas vUnitAwareCanvas, EWRectangle vDrawingRect) {
			this.Decorate(this.foregroundDecorations, vViewRect, vNativeCanvas, vUnitAwareCanvas, vDrawingRect);
		}

        void Decorate(List<DrawingViewDecoration> aDecorations, EWRectangle aViewRect, EWCanvas aNativeCanvas, EWCanvas aUnitAwareCanvas, EWRectangle aDrawingRect) {
			// Decorations draw in the order they were added, so later ones paint over earlier
			// ones.
			foreach (DrawingViewDecoration vDecoration in aDecorations) {
				vDecoration.Decorate(this, aNativeCanvas, aUnitAwareCanvas, aViewRect, aDrawingRect);
			}
		}

        public void RestoreDrawing(DrawingFigure aDrawing) {
            this.Drawing = aDrawing;
            // Setting Drawing has already invalidated the view; the selection is cleared
            // afterwards.
            this.ClearSelection();
            this.InvalidateAll();
        }

        public void RestoreDrawing(DrawingFigure aDrawing, List<Figure> aSelection) {
            this.Drawing = aDrawing;
            // The selection is replaced as given, without null or duplicate checks, and listeners
            // hear of it once, after the redraw request.
            this.selectedFigures.Clear();
            this.selectedFigures.AddRange(aSelection);
            this.InvalidateAll();
            this.NotifySelectionChanged();
        }

        protected virtual void Reset() {
			// Cleared even when ignoreReset is set. The field is written directly, so an input
			// provider's BypassDrawing is left as it was.
			this.inMoveOrResize = false;
            if (this.ignoreReset) {
                return;
            }

			this.selectedFigures.Clear();
        }
    
        /// <summary>
        /// A change of the drawing's state is passed on to the view's listeners.
        /// </summary>
        void HandleDrawingEvent(DrawingFigure aDrawing, DrawingFigureEvent aEventArgs) {
            this.BroadcastEvent(DrawingViewEventType.FIGURE_STATE_CHANGED);
            this.InvalidateAll();
        }
        
        public void ZoomToFitInViewOfSize(EWRectangle aViewBounds) {
            // Passing float.MaxValue and a margin of 0 means there is no zoom cap and no margin.
            this.ZoomToFitInViewOfSize(aViewBounds, float.MaxValue, 0);
        }

        /// <summary>
        /// Fits the drawing inside aViewBounds less aMargin on each side, at most at aMaxZoom, and
        /// centres it there.
        /// </summary>
        public void ZoomToFitInViewOfSize(EWRectangle aViewBounds, float aMaxZoom, float aMargin) {
            EWRectangle vBounds = this.DrawingBounds;
            if (vBounds.width <= 0 || vBounds.height <= 0) {
                return;
            }
            // For example, bounds of 800×600 with margin 50 and a drawing of 350×100 give
            // min(700/350, 500/100) = 2, and aMaxZoom 1.5 lowers that to 1.5. A margin of half the
            // bounds or more gives a zoom of 0 or less.
            float vZoom = Math.Min(aMaxZoom, Math.Min((aViewBounds.width - 2 * aMargin) / vBounds.width, (aViewBounds.height - 2 * aMargin) / vBounds.height));
            // The drawing's centre is placed at the centre of aViewBounds, which need not be the
            // native view's centre.
            this.viewPosition.SetLocation(
                (vBounds.x + vBounds.width / 2) * vZoom + this.tx - (aViewBounds.x + aViewBounds.width / 2),
                (vBounds.y + vBounds.height / 2) * vZoom + this.ty - (aViewBounds.y + aViewBounds.height / 2));
            this.Zoom = vZoom;
		}

        void DrawingViewDecorationEventHandler(DrawingViewDecoration aDecoration, DrawingViewDecorationEvent aEvent) {
            // The redraw is routed by the decoration's level, though both routes ask for a full
            // redraw.
            if (aDecoration.Level == DrawingViewDecorationLevel.BACKGROUND) {
                this.InvalidateBackground();
            }
            else {
                this.InvalidateForeground();
            }
        }

        /// <summary>
        /// A removed figure leaves the selection; any change redraws.
        /// </summary>
        void HandleFigureEvent(Figure aFigure, FigureEvent aEventArgs) {
            if (aEventArgs.EventType == FigureEventType.REMOVED) {
                this.RemoveSelection(aFigure);
            }
            this.InvalidateDrawing();
        }

        /// <summary>
        /// The native view redraws as one layer, so each invalidation asks for a full redraw.
        /// </summary>
        public void InvalidateAll() {
            this.nativeView.SetNeedsDisplay();
		}
        
        public void InvalidateForeground() {
            this.nativeView.SetNeedsDisplay();
		}

        public void InvalidateDrawing() {
            this.nativeView.SetNeedsDisplay();
		}

        public void InvalidateBackground() {
            this.nativeView.SetNeedsDisplay();
		}

        void BroadcastEvent(DrawingViewEventType aEventType) {
            // With the null-conditional call, no event object is built when nobody listens.
            this.drawingViewEventHandlers?.Invoke(this, new DrawingViewEvent(aEventType));
        }

        void NotifySelectionChanged() {
            // Listeners run before the foreground is invalidated.
            this.SelectionChanged?.Invoke(this);
            this.InvalidateForeground();
        }
        
        /// <summary>
        /// The touches go to the active tool in view and drawing coordinates; the first one is
        /// kept as MouseViewPos.
        /// </summary>
        public virtual void StartInteraction(EWPoint[] aViewPoints) {
            // Mapping happens even with no active tool, so MouseViewPos and TouchPoints still
            // follow the touch.
            EWPoint[] vDrawingPoints = this.ToDrawingPoints(aViewPoints);
            if (this.activeTool != null) {
                this.activeTool.StartInteraction(aViewPoints, vDrawingPoints);
            }
        }
        
		public virtual void DragInteraction(EWPoint[] aViewPoints) {
            EWPoint[] vDrawingPoints = this.ToDrawingPoints(aViewPoints);
            if (this.activeTool != null) {
                this.activeTool.DragInteraction(aViewPoints, vDrawingPoints);
            }
        }
        
		public virtual void EndInteraction(EWPoint[] aViewPoints, int aCount, bool aFinal) {
            EWPoint[] vDrawingPoints = this.ToDrawingPoints(aViewPoints);
            if (this.activeTool != null) {
                // aCount and aFinal pass to the tool unchanged.
                this.activeTool.EndInteraction(aViewPoints, vDrawingPoints, aCount, aFinal);
            }
        }
        
		public virtual void CancelInteraction() {
            // No points are mapped, so MouseViewPos keeps the last touch.
            if (this.activeTool != null) {
                this.activeTool.CancelInteraction();
            }
        }

        /// <summary>
        /// Maps the view points into TouchPoints, sized anew for each touch count.
        /// </summary>
        EWPoint[] ToDrawingPoints(EWPoint[] aViewPoints) {
            // An empty touch array leaves MouseViewPos where it was.
            if (aViewPoints.Length > 0) {
                this.mouseViewPos.SetLocation(aViewPoints[0].x, aViewPoints[0].y);
            }
            this.touchPoints = TouchHelper.AppropriatePointArrayForSize(aViewPoints.Length);
            for (int i = 0; i < aViewPoints.Length; i++) {
                // This inverts view = drawing × zoom − position + shift. With zoom 2, position
                // (100,0) and no shift, the view point (300,40) maps to ((300 + 100) / 2, 40 / 2)
                // = (200,20).
                this.touchPoints[i] = this.rectTransformMapping.InverseTransformPoint(aViewPoints[i].x, aViewPoints[i].y);
            }
            return this.touchPoints;
        }

        /// <summary>
        /// Hands the last points to the active tool again, so what it drags follows the pointer
        /// while the view scrolls under it.
        /// </summary>
        protected void MoveMagnet(EWPoint[] aViewPoints) {
            this.DragInteraction(aViewPoints);
        }

        /// <summary>
        /// The platform view the delegate draws into.
        /// </summary>
        protected NativeDrawingView TDView() {
            return this.nativeView;
        }

        List<DrawingViewDecoration> DecorationsAt(DrawingViewDecorationLevel aLevel) {
            // Any level other than BACKGROUND goes to the foreground list.
            return aLevel == DrawingViewDecorationLevel.BACKGROUND ? this.backgroundDecorations : this.foregroundDecorations;
        }

        /// <summary>
        /// The bounds of all the figures of the drawing.
        /// </summary>
        EWRectangle DrawingBounds {
            get {
                // A drawing must be set.
                return this.drawing.BoundingRectForList(this.drawing.AllFigures);
            }
        }

        void ViewChanged() {
            this.UpdateMappings();
            this.InvalidateAll();
        }

        /// <summary>
        /// view = drawing * zoom - view position + pixel shift.
        /// </summary>
        void UpdateMappings() {
            // Scale zoom, then offset shift − position. With zoom 2, position (100,0) and shift
            // (10,0), drawing x = 50 lands at view x = 50×2 − 100 + 10 = 10.
            this.rectTransformMapping.SetTransform(this.zoom, this.tx - this.viewPosition.x, this.ty - this.viewPosition.y);
            // This mapping carries only the pixel shift, at scale 1.
            this.scrollingViewTransformMapping.SetTransform(1, this.tx, this.ty);
        }

        EWRectangle AdjustRectangleToDrawing(EWRectangle aViewRect) {
            // The origin goes through the inverse mapping and the size is divided by zoom, so an
            // 800×600 view rectangle at zoom 2 covers 400×300 drawing units.
            EWPoint vOrigin = this.rectTransformMapping.InverseTransformPoint(aViewRect.x, aViewRect.y);
            return new EWRectangle(vOrigin.x, vOrigin.y, aViewRect.width / this.zoom, aViewRect.height / this.zoom);
        }

        /// <summary>
        /// Forwards to the undo manager, which is looked up anew on each call.
        /// </summary>
        public void registerUndo<T>(T aTarget, Action<T> aSelector) {
            this.UndoManager.RegisterUndo(aTarget, aSelector);
        }
    }
}
