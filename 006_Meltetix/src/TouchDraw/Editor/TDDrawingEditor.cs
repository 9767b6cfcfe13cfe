using System;

using MonoTouch.Foundation;
using MonoTouch.UIKit;

using IxdeRia;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Persistence;
using IxdeRia.Serialization.Format;
using IxdeRia.Tools;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Actions;
using Meltetix.MonoTouch.Menus;
using Meltetix.MonoTouch.Menus.MTActions;
using Meltetix.MonoTouch.Menus.Popup;
using Meltetix.MonoTouch.Overlays;
using Meltetix.MonoTouch.Templates;
using Meltetix.MonoTouch.Views;
using Meltetix.MonoTouch.Views.Alerts;
using Meltetix.Pen;
using Meltetix.Pen.Connectivity;
using Meltetix.TouchDraw.App.Browser;
using Meltetix.TouchDraw.App.Browser.Startup;
using Meltetix.TouchDraw.Editor.Layers;
using Meltetix.TouchDraw.Editor.Overlays;
using Meltetix.TouchDraw.Editor.Popovers;
using Meltetix.TouchDraw.Editor.Prefs;
using Meltetix.TouchDraw.Editor.Tools;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Library;
using Meltetix.TouchDraw.Menus.Popup;
using Meltetix.TouchDraw.TouchCrumbs;
using Meltetix.TouchDraw.Toolbar;
using Meltetix.TouchDraw.Util;
using Meltetix.TouchDraw.Views.TouchDraw;
using GalviZo;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// The editor view: toolbars, rulers, overlays and pen input, all laid out around the drawing.
	/// </summary>
	public class TDDrawingEditor : MTOrientationAwareView, InputProvider
	{
		/// <summary>
		/// Ruler thickness in points. Layout reserves this much space at the edges where rulers
		/// show.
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

		/// <summary>
		/// Number of children recorded when the drawing opened, kept for comparison later.
		/// </summary>
		private int childrenAtStart;

		private ConnectorTypeOverlay connectorTypeOverlay;

		private IncrementSingleFloatValueOverlay cornerSizeOverlay;

		private DrawingDocument document;

		private bool firstView;

		/// <summary>
		/// Handedness setting; it can be changed through the IsRightHanded setter.
		/// </summary>
		private bool isRightHanded;

		private IncrementSingleIntegerValueOverlay polygonSidesOverlay;

		private IncrementSingleIntegerValueOverlay starPointsOverlay;

		private MTGradientView toolbarShadow;

		private OverlayManager overlayManager;

		/// <summary>
		/// Only this class and subclasses can change it, through the protected setter.
		/// </summary>
		private bool dirty;

		public OverlayManager OverlayManager {
			get { return this.overlayManager; }
			private set { this.overlayManager = value; }
		}

		public PenAdapter PenAdapter {
			get;
		}

		/// <summary>
		/// Modifier-input flags exposed through InputProvider.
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

		public string Title {
			get;
		}

		public TDDrawingEditorController Controller {
			get;
		}

		public MTTitledToolbar TopToolbar {
			get;
		}

		public TDMTToolbarView SideToolbar {
			get;
		}

		/// <summary>
		/// Write-only. Setting it swaps in the drawing the editor shows.
		/// </summary>
		public TDDrawing Drawing {
			set {
			}
		}

		public DrawingDocument Document {
			set { this.document = value; }
		}

		public int ChildrenAtStart {
			get;
		}

		public UIBarButtonItem LayersButton {
			get;
		}

		public UIBarButtonItem InfoButton {
			get;
		}

		public UIBarButtonItem ArrangementButton {
			get;
		}

		public UIBarButtonItem ToolsButton {
			get;
		}

		public UIBarButtonItem ExportButton {
			get;
		}

		public UIBarButtonItem AdjustmentButton {
			get;
		}

		public UIBarButtonItem DrawingsButton {
			get;
		}

		/// <summary>
		/// Write-only; changes which side the tools are laid out on.
		/// </summary>
		public bool IsRightHanded {
			set {
			}
		}

		public void LoadDefaults()
		{
		}

		/// <summary>
		/// Overlays pass through the OverlayManager.
		/// </summary>
		public void AddOverlay(Overlay aOverlay)
		{
		}

		public void RemoveOverlay(Overlay aOverlay)
		{
		}

		private void HandleDrawingFigureEvent(Figure aFigure, FigureEvent aEventArgs)
		{
		}

		private void HandleDrawingEvent(TDDrawing aDrawing, TDDrawingEvent aEventArgs)
		{
		}

		private void HandleToolDeactivated(Tool tool)
		{
		}

		private void HandleToolActivated(Tool tool)
		{
		}

		private void HandleDrawingViewEvent(DrawingView aFigure, DrawingViewEvent aEventArgs)
		{
		}

		/// <summary>
		/// Receives the undo and redo availability flags so the matching buttons can be enabled or
		/// disabled.
		/// </summary>
		private void UndoStatusChanged(bool aUndoAvail, bool aRedoAvail)
		{
		}

		public void HandleInfo(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// Places the toolbars, the rulers of RULER_SIZE and the drawing area.
		/// </summary>
		public override void LayoutSubviews()
		{
		}
	}
}
