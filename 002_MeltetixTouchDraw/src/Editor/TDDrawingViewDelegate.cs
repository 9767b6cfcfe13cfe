using System;
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Clipboard;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Handles;
using IxdeRia.Services;
using IxdeRia.Tools;
using IxdeRia.Undo;
using Meltetix.TouchDraw.Figures;

using IxdeRia.Document;
using IxdeRia.Decorations;
using Meltetix.TouchDraw.Decorations;
using Meltetix.TouchDraw.Library;

namespace Meltetix.TouchDraw.Editor {
	/// <summary>
	/// Drawing view delegate that holds the editor's tools, constraint helpers, handle policies and
	/// view decorations. It implements DrawingView again for the handles it shows.
	/// </summary>
	public abstract class TDDrawingViewDelegate : StandardDrawingViewDelegate, Constrainable, DrawingView
	{
		private readonly DrawingViewDecoration selectionHandles = new SelectionHandlesDecoration();
		private readonly DrawingViewDecoration grid = new GridDecoration();
		private readonly DrawingViewDecoration pageBounds = new PageDecoration();
		private readonly DrawingViewDecoration crossHair = new CrossHairDecoration();
		private bool curveSmoothing;
		private SelectionTool selectionTool;
		private MoveAndZoomTool moveAndZoomTool;
		private bool editCenterOfRotation;
		private bool showRotationHandle;
		private bool editGradientLocations;
		private HandlePolicy boundsHandlePolicy;
		private HandlePolicy pathSegmentHandlePolicy;
		private HandlePolicy pathControlPointHandlePolicy;
		private GridConstrainer gridConstrainer;
		private PixelConstrainer pixelConstrainer;
		private CompoundConstrainer compoundConstrainer;
		private LinePointsConstrainer lineConstrainer;
		private SnappableShapeConstrainer shapeConstrainer;
		private bool gridVisible;
		private bool pageBoundsVisible = true;
		private bool crossHairVisible;
		private bool hideHandleShadows;

		protected TDDrawingViewDelegate(NativeDrawingView aNativeView) : base(aNativeView)
		{
		}

		/// <summary>
		/// Set when the drawing changed in a way its undo steps do not tell.
		/// </summary>
		public bool Modified { get; set; }

		/// <summary>
		/// A new drawing drops the view's decorations, so they are put back.
		/// </summary>
		public override DrawingFigure Drawing {
			set {
				base.Drawing = value;
				InitializeDecorators();
			}
		}

		public bool CurveSmoothing {
			set {
				curveSmoothing = value;
			}
		}

		public virtual SelectionTool SelectionTool {
			set {
				selectionTool = value;
			}
		}

		public virtual MoveAndZoomTool MoveAndZoomTool {
			set {
				moveAndZoomTool = value;
			}
		}

		public override Tool ActiveTool {
			set {
				base.ActiveTool = value;
			}
		}

		public bool EditCenterOfRotation {
			set {
				editCenterOfRotation = value;
			}
		}


		public bool ShowRotationHandle {
			set {
				showRotationHandle = value;
				InvalidateForeground();
			}
		}

		public bool EditGradientLocations {
			set {
				editGradientLocations = value;
			}
		}

		/// <summary>
		/// Bounds, path segment and path control point handles each take their own policy.
		/// </summary>
		public HandlePolicy BoundsHandlePolicy {
			get {
				return boundsHandlePolicy;
			}
			set {
				boundsHandlePolicy = value;
			}
		}

		public HandlePolicy PathSegmentHandlePolicy {
			get {
				return pathSegmentHandlePolicy;
			}
			set {
				pathSegmentHandlePolicy = value;
			}
		}

		public HandlePolicy PathControlPointHandlePolicy {
			get {
				return pathControlPointHandlePolicy;
			}
			set {
				pathControlPointHandlePolicy = value;
			}
		}

		/// <summary>
		/// The handles of a selected figure, last first, with a rotation handle on a rotatable
		/// figure while rotation handles are shown; each shows as its policy says (path points and
		/// control points theirs, the others the bounds policy), the active figure being the last
		/// selected.
		/// </summary>
		public IEnumerable<Handle> HandlesOf(Figure aFigure)
		{
			Handle[] vRotation = new Handle[1];
			if (showRotationHandle && aFigure is Rotatable)
				RotationHandle.CreateHandle((Rotatable) aFigure, vRotation, 0);
			return vRotation.Where(vHandle => vHandle != null).Concat(aFigure.HandlesInReverse).Where(vHandle => {
				PathHandle vPathHandle = vHandle as PathHandle;
				HandlePolicy vPolicy = vPathHandle == null ? boundsHandlePolicy : vPathHandle.IsControlPoint ? pathControlPointHandlePolicy : pathSegmentHandlePolicy;
				return vPolicy == HandlePolicy.SHOW_ALWAYS || (vPolicy == HandlePolicy.SHOW_ACTIVE ? aFigure == SelectedFigures.Last() : !(aFigure is PathFigure));
			});
		}

		/// <summary>
		/// The grid, pixel, line and shape constrainers are set one by one, alongside a compound
		/// constrainer.
		/// </summary>
		public GridConstrainer GridConstrainer {
			set {
				gridConstrainer = value;
			}
		}

		public PixelConstrainer PixelConstrainer {
			get {
				return pixelConstrainer;
			}
			set {
				pixelConstrainer = value;
			}
		}

		public CompoundConstrainer CompoundConstrainer {
			set {
				compoundConstrainer = value;
			}
		}

		public LinePointsConstrainer LineConstrainer {
			get {
				return lineConstrainer;
			}
			set {
				lineConstrainer = value;
			}
		}

		public SnappableShapeConstrainer ShapeConstrainer {
			get {
				return shapeConstrainer;
			}
			set {
				shapeConstrainer = value;
			}
		}

		public bool GridVisible {
			get {
				return gridVisible;
			}
			set {
				gridVisible = value;
				ShowDecoration(grid, value);
			}
		}

		public bool PageBoundsVisible {
			get {
				return pageBoundsVisible;
			}
			set {
				pageBoundsVisible = value;
				ShowDecoration(pageBounds, value);
			}
		}
		public bool CrossHairVisible {
			get {
				return crossHairVisible;
			}
			set {
				crossHairVisible = value;
				ShowDecoration(crossHair, value);
			}
		}
		public bool HideHandleShadows {
			set {
				hideHandleShadows = value;
			}
		}

		/// <summary>
		/// Actions are registered under a string key.
		/// </summary>
		public void RegisterContextualAction(string aKey, ContextualAction aAction)
		{
		}

		public void RegisterAsyncContextualAction(string aKey, AsyncContextualAction aAction)
		{
			
		}

		/// <summary>
		/// Value actions are registered through ContextSensitive rather than a value-typed
		/// interface.
		/// </summary>
		public void RegisterValueAction(string aKey, ContextSensitive aAction)
		{
			
		}

		/// <summary>
		/// The dictionary maps names to figure types.
		/// </summary>
		protected virtual void InitializeActions(Dictionary<string, Type> aFigureDictionary)
		{
		}

		/// <summary>
		/// The page bounds and grid behind the drawing, the selection's handles and the cross-hair
		/// over it, as far as they are shown.
		/// </summary>
		protected virtual void InitializeDecorators() {
			ShowDecoration(pageBounds, pageBoundsVisible);
			ShowDecoration(grid, gridVisible);
			ShowDecoration(selectionHandles, true);
			ShowDecoration(crossHair, crossHairVisible);
		}

		private void ShowDecoration(DrawingViewDecoration aDecoration, bool aShown) {
			RemoveDecoration(aDecoration);
			if (aShown)
				AddDecoration(aDecoration);
		}

		protected virtual void InitializeHandles()
		{
		}

		public void ToggleGridVisibility()
		{
			GridVisible = !gridVisible;
		}

		public void TogglePageBoundsVisibility()
		{
			PageBoundsVisible = !pageBoundsVisible;
		}

		public void ToggleCrossHairVisibility()
		{
			CrossHairVisible = !crossHairVisible;
		}


		public void AlignSelectionToGrid()
		{
		}

		/// <summary>
		/// Copies of the selected figures, as a drawing of their own.
		/// </summary>
		public TDDrawing ToDrawing()
		{
			TDDrawing vDrawing = new TDDrawing();
			foreach (Figure vFigure in SelectedFigures)
				vDrawing.AddFigure(TDDrawing.Copy(vFigure));
			return vDrawing;
		}

		/// <summary>
		/// Copies of the drawing's figures join this view's drawing, moved by (aX, aY) as the
		/// snapping allows, and become the selection.
		/// </summary>
		public void AppendSelectionAtOffset(TDDrawing aDrawing, float aX, float aY)
		{
			ClearSelection();
			EWPoint vOffset = null;
			EWRectangle vBounds = aDrawing.BoundingRectForList(aDrawing.AllFigures);
			foreach (Figure vFigure in aDrawing.AllFigures.ToList())
				TDClipboardUtils.InsertPastedFigure(TDDrawing.Copy(vFigure), this, aX, aY, ref vOffset, vBounds, compoundConstrainer);
		}

		#region Part Of: A Proper Delegate
		/// <summary>
		/// Multi-touch interaction receives every active view point at once.
		/// </summary>
		public override void StartInteraction(EWPoint[] aViewPoints) {
			base.StartInteraction(aViewPoints);
		}

		public override void DragInteraction(EWPoint[] aViewPoints) {
			base.DragInteraction(aViewPoints);
		}

		/// <summary>
		/// aCount gives the number of points, and aFinal marks the last call of an interaction.
		/// </summary>
		public override void EndInteraction(EWPoint[] aViewPoints, int aCount, bool aFinal) {
			base.EndInteraction(aViewPoints, aCount, aFinal);
		}

		public override void CancelInteraction() {
			base.CancelInteraction();
		}

		#endregion
	
		protected void ScrollCallbackImpl()
		{
		}

		/// <summary>
		/// Takes the view points from the most recent move.
		/// </summary>
		private void CheckForScrollingAfterMove(EWPoint[] vLastMovedViewPoints)
		{
		}
	}
}
