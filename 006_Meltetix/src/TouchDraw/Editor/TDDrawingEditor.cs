/*
 * Lays out the drawing editor's screen: a top toolbar whose buttons call into the editor
 * controller, a side toolbar on the left (or on the right for right-handed use), a ruler corner,
 * and the drawing view filling the rest. When a drawing is shown, the editor listens to that
 * drawing's figure and drawing events and marks itself dirty on real changes. Once per batch of
 * changes it refreshes, on the main thread, the undo buttons and the value overlays, and tells the
 * controller, which autosaves. Selection changes decide which value overlays show, and the
 * controller reads Dirty to know whether to save.
 */
using System;
using System.Linq;
using System.Drawing;

using MonoTouch.Foundation;
using MonoTouch.UIKit;

using IxdeRia;
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Persistence;
using IxdeRia.Tools;
using Meltetix.Menus;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Menus;
using Meltetix.MonoTouch.Overlays;
using Meltetix.MonoTouch.Views;
using Meltetix.Pen;
using Meltetix.TouchDraw.Editor.Layers;
using Meltetix.TouchDraw.Editor.Overlays;
using Meltetix.TouchDraw.Editor.Popovers;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Library;
using Meltetix.TouchDraw.Editor.Toolbar;
using Meltetix.TouchDraw.Util;
using GalviZo;

namespace Meltetix.TouchDraw.Editor
{
	public class TDDrawingEditor : MTOrientationAwareView, InputProvider
	{
		/// <summary>
		/// Side length of the ruler corner square; the drawing view starts this far right of and
		/// below the corner where the two toolbars meet.
		/// </summary>
		private const int RULER_SIZE = 16;

		private readonly UIBarButtonItem adjustmentButton;

		private readonly UIBarButtonItem arrangementButton;

		private readonly UIBarButtonItem deleteShapeButton;

		private readonly TDDrawingEditorController controller;

		private readonly UIBarButtonItem infoButton;

		private readonly UIBarButtonItem layersButton;

		private readonly MTRulerCornerView rulerCornerView;

		private readonly TDMTToolbarView sideToolbar;

		private readonly MTTitledToolbar toolbar;

		private readonly UIBarButtonItem[] toolbarItems;

		private readonly UIBarButtonItem toolsButton;

		private readonly UIBarButtonItem exportButton;

		private readonly PenAdapter penAdapter;

		private readonly TDDrawingView drawingView;

		private readonly UIBarButtonItem drawingsButton;

		private readonly UIBarButtonItem undoButton;

		private readonly UIBarButtonItem redoButton;

		private readonly UIBarButtonItem strokeButton;

		private readonly UIBarButtonItem fillButton;

		private readonly UIBarButtonItem textButton;

		private readonly UIBarButtonItem fontButton;

		private readonly UIBarButtonItem imageButton;

		/// <summary>
		/// The shown drawing when it is a TDDrawing, else null; only in that case are its drawing
		/// events, such as renames, followed.
		/// </summary>
		private TDDrawing drawing;

		private bool showOverlays = true;

		/// <summary>
		/// Set while a main-thread update for a batch of figure events is queued, so further events
		/// in the batch queue nothing more.
		/// </summary>
		private bool changePending;

		/// <summary>
		/// How many figures, counted over AllFigures, the drawing held when it was shown.
		/// </summary>
		private int childrenAtStart;

		private ConnectorTypeOverlay connectorTypeOverlay;

		private IncrementSingleFloatValueOverlay cornerSizeOverlay;

		private DrawingDocument document;

		private bool firstView;

		private bool isRightHanded;

		private IncrementSingleIntegerValueOverlay polygonSidesOverlay;

		private IncrementSingleIntegerValueOverlay starPointsOverlay;

		private MTGradientView toolbarShadow;

		private OverlayManager overlayManager;

		/// <summary>
		/// True once the shown drawing changes; Show and DrawingSaved reset it, and the controller
		/// reads it as NeedsToSave.
		/// </summary>
		private bool dirty;

		/// <summary>
		/// The top toolbar carries the drawings (back), layers, info, arrangement, tools, export,
		/// adjustment, undo, redo and delete buttons; the side toolbar the tools; the pen draws on
		/// the drawing view as a finger does.
		/// </summary>
		public TDDrawingEditor(RectangleF aFrame, TDDrawingEditorController aController) : base(aFrame)
		{
			controller = aController;
			// Made at the full frame; LayoutSubviews gives it its real place beside the toolbars
			// and the ruler corner.
			drawingView = new TDDrawingView(new RectangleF(0, 0, aFrame.Width, aFrame.Height)) { Controller = aController };
			drawingView.DrawingView.RegisterInputProvider(this);
			// Drawing view events refresh the undo buttons.
			drawingView.DrawingView.DrawingViewEventHandlers += HandleDrawingViewEvent;
			AddSubview(drawingView);

			drawingsButton = new UIBarButtonItem("Drawings", UIBarButtonItemStyle.Plain, aController.HandleBack);
			layersButton = new UIBarButtonItem("Layers", UIBarButtonItemStyle.Plain, aController.HandleLayers);
			infoButton = new UIBarButtonItem("Info", UIBarButtonItemStyle.Plain, HandleInfo);
			arrangementButton = new UIBarButtonItem("Arrange", UIBarButtonItemStyle.Plain, aController.HandleArrangement);
			toolsButton = new UIBarButtonItem("Tools", UIBarButtonItemStyle.Plain, aController.HandleTools);
			exportButton = new UIBarButtonItem("Export", UIBarButtonItemStyle.Plain, aController.HandleExport);
			adjustmentButton = new UIBarButtonItem("Adjust", UIBarButtonItemStyle.Plain, aController.HandleAdjustment);
			undoButton = new UIBarButtonItem("Undo", UIBarButtonItemStyle.Plain, aController.HandleUndo) { Enabled = false };
			redoButton = new UIBarButtonItem("Redo", UIBarButtonItemStyle.Plain, aController.HandleRedo) { Enabled = false };
			deleteShapeButton = new UIBarButtonItem("Delete", UIBarButtonItemStyle.Plain, aController.HandleDeleteSelection) { Enabled = false };
			strokeButton = new UIBarButtonItem("Stroke", UIBarButtonItemStyle.Plain, aController.HandleStrokeTouched);
			fillButton = new UIBarButtonItem("Fill", UIBarButtonItemStyle.Plain, aController.HandleFillTouched);
			textButton = new UIBarButtonItem("Text", UIBarButtonItemStyle.Plain, (aSender, aArgs) => aController.HandleEditButtonPressed(null));
			fontButton = new UIBarButtonItem("Font", UIBarButtonItemStyle.Plain, (aSender, aArgs) => aController.HandleFontButtonPressed(null));
			imageButton = new UIBarButtonItem("Image", UIBarButtonItemStyle.Plain, (aSender, aArgs) => aController.InsertImageButtonPressed(null));
			// The top toolbar shows the buttons in this order.
			toolbarItems = new[] { drawingsButton, layersButton, infoButton, arrangementButton, toolsButton, exportButton, adjustmentButton, undoButton, redoButton, deleteShapeButton, strokeButton, fillButton, textButton, fontButton, imageButton };
			// The toolbar is 44 points high; LayoutSubviews keeps this height and only stretches
			// the width.
			toolbar = new MTTitledToolbar(new RectangleF(0, 0, aFrame.Width, 44));
			toolbar.Items = toolbarItems;
			AddSubview(toolbar);

			// Starts with an empty frame until LayoutSubviews places it.
			sideToolbar = new TDMTToolbarView(RectangleF.Empty);
			AddSubview(sideToolbar);
			rulerCornerView = new MTRulerCornerView(new RectangleF(0, 0, RULER_SIZE, RULER_SIZE));
			AddSubview(rulerCornerView);

			overlayManager = new OverlayManager(this);
			// The three value overlays share one frame and step by 1 per press;
			// HandleSelectionChanged decides which of them show.
			polygonSidesOverlay = new IncrementSingleIntegerValueOverlay(new RectangleF(10, 60, 180, 64), "Polygon", "Sides", new SetPolygonSidesAction(), () => 1, IncrementType.ADD);
			starPointsOverlay = new IncrementSingleIntegerValueOverlay(new RectangleF(10, 60, 180, 64), "Star", "Points", new SetStarPointsAction(), () => 1, IncrementType.ADD);
			cornerSizeOverlay = new IncrementSingleFloatValueOverlay(new RectangleF(10, 60, 180, 64), "Rounded Rectangle", "Corner Radius", new SetRoundedCornerAction(), () => 1, IncrementType.ADD);
			// Both this view and the controller listen to selection changes: this view for the
			// overlays, the controller for the Delete button.
			drawingView.DrawingView.SelectionChanged += HandleSelectionChanged;
			penAdapter = new PenAdapter(drawingView, new TDPenEventHandler(drawingView.DrawingView));
		}

		public TDDrawingView TouchDrawView {
			get { return this.drawingView; }
		}

		/// <summary>
		/// Whether the adjustment overlays show for the selection.
		/// </summary>
		public bool ShowOverlays {
			set {
				// The selection check runs again right away, so the overlays appear or go at once.
				this.showOverlays = value;
				HandleSelectionChanged(this.drawingView.DrawingView);
			}
		}

		public OverlayManager OverlayManager {
			get { return this.overlayManager; }
			private set { this.overlayManager = value; }
		}

		public PenAdapter PenAdapter {
			get { return this.penAdapter; }
		}

		/// <summary>
		/// A get-only auto-property that is never assigned here, so it reads false; the same holds
		/// for the next two.
		/// </summary>
		public bool MetaInputEnabled {
			get;
		}

		public bool MetaInput2Enabled {
			get;
		}

		public bool MetaInput3Enabled {
			get;
		}

		public bool Dirty {
			get { return this.dirty; }
			protected set { this.dirty = value; }
		}

		/// <summary>
		/// The drawing as shown was saved: nothing is left to save.
		/// </summary>
		public void DrawingSaved()
		{
			this.Dirty = false;
		}

		public string Title {
			// Null while no drawing is shown.
			get { return this.drawingView.DrawingView.Drawing == null ? null : ((Figure)this.drawingView.DrawingView.Drawing).Name; }
		}

		public TDDrawingEditorController Controller {
			get { return this.controller; }
		}

		public MTTitledToolbar TopToolbar {
			get { return this.toolbar; }
		}

		public TDMTToolbarView SideToolbar {
			get { return this.sideToolbar; }
		}

		public TDDrawing Drawing {
			set {
				// Shows the drawing without keeping a document, unlike the Document setter.
				Show(value);
			}
		}

		/// <summary>
		/// The document's drawing is the one shown.
		/// </summary>
		public DrawingDocument Document {
			set {
				this.document = value;
				Show(value.DrawingRoot);
			}
		}

		/// <summary>
		/// Listens to the drawing shown, which starts with nothing to save.
		/// </summary>
		private void Show(DrawingFigure aDrawing)
		{
			// The previous drawing's handlers come off first, so its events can no longer mark
			// this editor dirty or reach the controller.
			Figure vOld = (Figure)this.drawingView.DrawingView.Drawing;
			if (vOld != null) {
				vOld.FigureEventHandlers -= this.HandleDrawingFigureEvent;
			}
			if (this.drawing != null) {
				this.drawing.DrawingEventHandlers -= this.HandleDrawingEvent;
			}
			// Null when the drawing isn't a TDDrawing; drawing events are then not followed and
			// the title doesn't track renames.
			this.drawing = aDrawing as TDDrawing;
			this.drawingView.DrawingView.Drawing = aDrawing;
			this.childrenAtStart = aDrawing.AllFigures.Count();
			// Reset after the view takes the drawing and before listening to it, so a newly shown
			// drawing starts with nothing to save.
			this.Dirty = false;
			((Figure)aDrawing).FigureEventHandlers += this.HandleDrawingFigureEvent;
			if (this.drawing != null) {
				this.drawing.DrawingEventHandlers += this.HandleDrawingEvent;
			}
			this.toolbar.Title = ((Figure)aDrawing).Name;
			// Matches the undo buttons to the view's undo manager for the new drawing.
			UpdateUndoStatus();
		}

		public int ChildrenAtStart {
			get { return this.childrenAtStart; }
		}

		public UIBarButtonItem LayersButton {
			get { return this.layersButton; }
		}

		public UIBarButtonItem InfoButton {
			get { return this.infoButton; }
		}

		public UIBarButtonItem ArrangementButton {
			get { return this.arrangementButton; }
		}

		public UIBarButtonItem ToolsButton {
			get { return this.toolsButton; }
		}

		public UIBarButtonItem ExportButton {
			get { return this.exportButton; }
		}

		public UIBarButtonItem AdjustmentButton {
			get { return this.adjustmentButton; }
		}

		public UIBarButtonItem DrawingsButton {
			get { return this.drawingsButton; }
		}

		public UIBarButtonItem DeleteShapeButton {
			get { return this.deleteShapeButton; }
		}

		public UIBarButtonItem TextButton {
			get { return this.textButton; }
		}

		public UIBarButtonItem FontButton {
			get { return this.fontButton; }
		}

		public UIBarButtonItem ImageButton {
			get { return this.imageButton; }
		}

		public UIBarButtonItem UndoButton {
			get { return this.undoButton; }
		}

		public UIBarButtonItem RedoButton {
			get { return this.redoButton; }
		}

		public bool IsRightHanded {
			set {
				this.isRightHanded = value;
				// Only the layout depends on handedness.
				SetNeedsLayout();
			}
		}

		public int MetaInputStart(int aIndex)
		{
			// Every index gives -1.
			return -1;
		}

		public bool BypassDrawing {
			set {
			}
		}

		public void LoadDefaults()
		{
		}

		public void AddOverlay(Overlay aOverlay)
		{
			this.overlayManager.AddOverlay(aOverlay);
		}

		public void RemoveOverlay(Overlay aOverlay)
		{
			this.overlayManager.RemoveOverlay(aOverlay);
		}

		/// <summary>
		/// While the overlays show, the polygon sides, star points and corner size overlays are
		/// shown as long as the selection holds a figure they adjust, starting from the value of the
		/// first of them.
		/// </summary>
		private void HandleSelectionChanged(DrawingView aView)
		{
			// Each overlay is decided on its own, so a selection holding both a polygon and a star
			// shows both overlays.
			ShowOverlay(this.polygonSidesOverlay, this.polygonSidesOverlay.Adjuster.Action, aView.SelectedFigures.OfType<PolygonFigure>().Select(_ => _.Sides));
			ShowOverlay(this.starPointsOverlay, this.starPointsOverlay.Adjuster.Action, aView.SelectedFigures.OfType<StarFigure>().Select(_ => _.Points));
			ShowOverlay(this.cornerSizeOverlay, this.cornerSizeOverlay.Adjuster.Action, aView.SelectedFigures.OfType<RoundedCorner>().Select(_ => _.CornerRadius));
		}

		private void ShowOverlay<T>(Overlay aOverlay, Meltetix.Actions.ValueAction<T> aAction, System.Collections.Generic.IEnumerable<T> aValues)
		{
			// With the overlays hidden or no matching figure selected, the overlay is removed.
			// Example: a selection of a 5-sided and a 7-sided polygon starts the overlay at 5 when
			// the 5-sided one comes first in SelectedFigures.
			if (this.showOverlays && aValues.Any()) {
				// The value is kept before the overlay is added, so the overlay opens at the
				// selection's value.
				this.controller.State.Main.KeepValue(aAction, aValues.First());
				AddOverlay(aOverlay);
			} else
				RemoveOverlay(aOverlay);
		}

		/// <summary>
		/// A change of the drawing leaves it to be saved; once the changes of a step are done, the
		/// drawing is autosaved and the undo buttons and value overlays updated.
		/// </summary>
		private void HandleDrawingFigureEvent(Figure aFigure, FigureEvent aEventArgs)
		{
			// Asking for a redraw or a highlight changes nothing.
			if (aEventArgs.EventType == FigureEventType.AREA_INVALIDATED || aEventArgs.EventType == FigureEventType.HIGHLIGHT_CHANGED)
				return;
			// Dirty is set on every change event, even one that arrives while an update is
			// pending.
			this.Dirty = true;
			if (this.changePending)
				return;
			// Only the first change of a batch queues a main-thread update. Example: three figures
			// moved at once raise three events but cause one undo refresh, one overlay check and
			// one autosave.
			this.changePending = true;
			InvokeOnMainThread(() => {
				// Cleared first, so a change made during the update queues another update.
				this.changePending = false;
				UpdateUndoStatus();
				HandleSelectionChanged(this.drawingView.DrawingView);
				// The null event makes no difference: the controller autosaves whenever the
				// drawing is dirty.
				this.controller.DrawingEventHandler(this.drawing, null);
			});
		}

		private void HandleDrawingEvent(TDDrawing aDrawing, TDDrawingEvent aEventArgs)
		{
			if (aEventArgs.EventType == TDDrawingEventType.NAME_CHANGED) {
				// The toolbar title follows renames, such as the rename to the file's name after a
				// save.
				this.toolbar.Title = aDrawing.Name;
			}
			// Every drawing event reaches the controller, which autosaves if there are unsaved
			// changes.
			this.controller.DrawingEventHandler(aDrawing, aEventArgs);
		}

		private void HandleToolDeactivated(Tool tool)
		{
		}

		private void HandleToolActivated(Tool tool)
		{
		}

		/// <summary>
		/// The undo step of a change is registered after the change is told, so the buttons are
		/// updated once the change is done.
		/// </summary>
		private void HandleDrawingViewEvent(DrawingView aFigure, DrawingViewEvent aEventArgs)
		{
			InvokeOnMainThread(UpdateUndoStatus);
		}

		/// <summary>
		/// Shows whether there is a step to undo and one to redo.
		/// </summary>
		public void UpdateUndoStatus()
		{
			Meltetix.Undo.UndoManager vUndoManager = this.drawingView.DrawingView.UndoManager;
			UndoStatusChanged(vUndoManager.CanUndo, vUndoManager.CanRedo);
		}

		private void UndoStatusChanged(bool aUndoAvail, bool aRedoAvail)
		{
			this.undoButton.Enabled = aUndoAvail;
			this.redoButton.Enabled = aRedoAvail;
		}

		public void HandleInfo(object sender, EventArgs args)
		{
			this.controller.HandleInfo(sender, args);
		}

		public override void LayoutSubviews()
		{
			RectangleF vBounds = Bounds;
			// Example with bounds of 1024 by 768, a 44-high toolbar and a 60-wide side toolbar,
			// left-handed: side toolbar at x 0, ruler corner at (60, 44), drawing view at (76, 60)
			// sized 948 by 708. Right-handed: side toolbar at x 964, ruler corner at (0, 44),
			// drawing view at (16, 60), same size.
			float vToolbarHeight = this.toolbar.Frame.Height;
			float vSideWidth = AbstractToolbarButton.ButtonWidth;
			float vSideX = this.isRightHanded ? vBounds.Width - vSideWidth : 0;
			float vDrawingX = this.isRightHanded ? 0 : vSideWidth;
			this.toolbar.Frame = new RectangleF(0, 0, vBounds.Width, vToolbarHeight);
			// The side toolbar runs from below the top toolbar down to the bottom edge.
			this.sideToolbar.Frame = new RectangleF(vSideX, vToolbarHeight, vSideWidth, vBounds.Height - vToolbarHeight);
			this.rulerCornerView.Frame = new RectangleF(vDrawingX, vToolbarHeight, RULER_SIZE, RULER_SIZE);
			// The drawing view's width leaves out the side toolbar and one ruler width; its height
			// leaves out the top toolbar and one ruler height.
			this.drawingView.Frame = new RectangleF(vDrawingX + RULER_SIZE, vToolbarHeight + RULER_SIZE, vBounds.Width - vSideWidth - RULER_SIZE, vBounds.Height - vToolbarHeight - RULER_SIZE);
		}
	}
}
