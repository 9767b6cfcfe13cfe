using System;
using System.Collections.Generic;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Gradients;
using IxdeRia.Graphics;
using IxdeRia.Services;
using IxdeRia.Tools;
using IxdeRia.Undo;
using Meltetix.TouchDraw.Core;
using Meltetix.TouchDraw.Editor.Tools;
using Meltetix.TouchDraw.Editor.command;
using Meltetix.TouchDraw.Editor.Commands;
using Meltetix.TouchDraw.Editor.Dimensions;
using Meltetix.TouchDraw.Editor.Generic;
using Meltetix.TouchDraw.Editor.Handle;
using Meltetix.TouchDraw.Editor.Transactions;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Locale;
using Meltetix.TouchDraw.Printing;

using IxdeRia.Document;
using Meltetix.TouchDraw.Decorations;
using Meltetix.TouchDraw.Propagation;
using Meltetix.TouchDraw.Editor.Callouts;
using Meltetix.TouchDraw.Editor.Coloring;
using Meltetix.TouchDraw.Vector;
using Meltetix.WindowsPhone;
using Microsoft.Phone.Shell;
using Meltetix.WindowsPhone.Touch;
using Meltetix.TouchDraw.Library;
using Meltetix.TouchDraw.Start;
using Meltetix.TouchDraw.Gradients;
using IxdeRia.Rotation;
using Meltetix.TouchDraw.Vector.Handles;
using IxdeRia.Handle;

namespace Meltetix.TouchDraw.Editor {
	/// <summary>
	/// Drawing view delegate that holds the editor's tools, constraint helpers, handle policies and
	/// view decorations.
	/// </summary>
	public abstract class TDDrawingViewDelegate : StandardDrawingViewDelegate, Constrainable
	{
		public override DrawingFigure Drawing {
			set {
			}
		}

		public bool CurveSmoothing {
			set {
			}
		}

		public virtual SelectionTool SelectionTool {
			set {
			}
		}

		public virtual MoveAndZoomTool MoveAndZoomTool {
			set {
			}
		}

		public override Tool ActiveTool {
			set {
			}
		}

		public bool EditCenterOfRotation {
			set {
			}
		}


		public bool ShowRotationHandle {
			set {
			}
		}

		public bool EditGradientLocations {
			set {
			}
		}

		/// <summary>
		/// Bounds, path segment and path control point handles each take their own policy.
		/// </summary>
		public HandlePolicy BoundsHandlePolicy {
			set {
			}
		}

		public HandlePolicy PathSegmentHandlePolicy {
			set {
			}
		}

		public HandlePolicy PathControlPointHandlePolicy {
			set {
			}
		}

		/// <summary>
		/// The grid, pixel, line and shape constrainers are set one by one, alongside a compound
		/// constrainer.
		/// </summary>
		public GridConstrainer GridConstrainer {
			set {
			}
		}

		public PixelConstrainer PixelConstrainer {
			set {
			}
		}

		public CompoundConstrainer CompoundConstrainer {
			set {
			}
		}

		public LinePointsConstrainer LineConstrainer {
			set {
			}
		}

		public SnappableShapeConstrainer ShapeConstrainer {
			set {
			}
		}

		public bool GridVisible {
			set {
			}
		}

		public bool PageBoundsVisible {
			set {
			}
		}
		public bool CrossHairVisible {
			set {
			}
		}
		public bool HideHandleShadows {
			set {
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

		protected virtual void InitializeDecorators() {
		}

		protected virtual void InitializeHandles()
		{
		}

		public void ToggleGridVisibility()
		{
		}

		public void TogglePageBoundsVisibility()
		{
		}

		public void ToggleCrossHairVisibility()
		{
		}


		public void AlignSelectionToGrid()
		{
		}

		#region Part Of: A Proper Delegate
		/// <summary>
		/// Multi-touch interaction receives every active view point at once.
		/// </summary>
		public override void StartInteraction(EWPoint[] aViewPoints) {

		}

		public override void DragInteraction(EWPoint[] aViewPoints) {
						
		}

		/// <summary>
		/// aCount gives the number of points, and aFinal marks the last call of an interaction.
		/// </summary>
		public override void EndInteraction(EWPoint[] aViewPoints, int aCount, bool aFinal) {

		}

		public override void CancelInteraction() {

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
