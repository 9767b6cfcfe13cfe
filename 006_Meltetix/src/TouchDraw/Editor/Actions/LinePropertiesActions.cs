namespace Meltetix.TouchDraw.Editor.Actions {
	using System;
	using Meltetix.Actions;
	using IxdeRia;
	using IxdeRia.Core;
	using Meltetix.Pen;
	using Meltetix.TouchDraw.Editor;
	using Meltetix.TouchDraw.Editor.Overlays;


	/// <summary>
	/// Toggle action for palm rejection: with a pen connected, the drawing view takes no touches
	/// of the hand, only the pen's input.
	/// </summary>
	public class PalmRejectionAction : ValueAction<bool>, ContextSensitive {
		private PenAdapter penAdapter;
		private readonly TDDrawingView drawingView;
		public PalmRejectionAction(PenAdapter aPenAdapter, TDDrawingView aDrawingView) {
			penAdapter = aPenAdapter;
			drawingView = aDrawingView;
		}
		public Type ValueType {
			get { return typeof(bool); }
		}
		/// <summary>
		/// aContext and aFinal are ignored.
		/// </summary>
		public void SetValue(object aContext, bool aValue, bool aFinal) {
			drawingView.UserInteractionEnabled = !(aValue && penAdapter != null && penAdapter.PenConnected);
		}
	}

	/// <summary>
	/// Toggle action for right-handed mode, bound to the drawing editor.
	/// </summary>
	public class RightHandedAction : ValueAction<bool>, ContextSensitive {
        private readonly TDDrawingEditor editor;

        public RightHandedAction(TDDrawingEditor aEditor) {
            editor = aEditor;
        }

		public Type ValueType {
			get { return typeof(bool); }
		}

		/// <summary>
		/// The editor lays its tools out for the hand chosen.
		/// </summary>
		public void SetValue(object aContext, bool aValue, bool aFinal) {
			editor.IsRightHanded = aValue;
		}
	}

	/// <summary>
	/// Toggle action for showing the adjustment overlays when a figure they adjust is selected.
	/// </summary>
	public class ShowOverlayAction : ValueAction<bool>, ContextSensitive {
        private readonly TDDrawingEditor editor;

        private AdjustLineOverlay lineOverlay;
        private AdjustCenterOverlay centerOverlay;
        private AdjustRadiusOverlay radiusOverlay;
        private AdjustmentOverlay overlay;
        private PushpinOverlay pushpinOverlay;
        private ConnectorTypeOverlay connectorTypeOverlay;

        public ShowOverlayAction(TDDrawingEditor aEditor) {
            editor = aEditor;
        }
		public Type ValueType {
			get { return typeof(bool); }
		}

		public void SetValue(object aContext, bool aValue, bool aFinal) {
			editor.ShowOverlays = aValue;
		}
	}

	/// <summary>
	/// Toggle action for showing text while panning and zooming: the drawing view's canvas leaves
	/// text out during a pan or zoom when it is off.
	/// </summary>
	public class ShowTextInPanAndZoomAction : ValueAction<bool>, ContextSensitive {
		private readonly TDDrawingView drawingView;

		public ShowTextInPanAndZoomAction(TDDrawingView aDrawingView) {
			drawingView = aDrawingView;
		}

		public Type ValueType {
			get { return typeof(bool); }
		}

		public void SetValue(object aContext, bool aValue, bool aFinal) {
			((NativeDrawingView) drawingView).Canvas.ShowTextInPanAndZoom = aValue;
			drawingView.SetNeedsDisplay();
		}
	}

    /// <summary>
    /// Toggle action for layer use, bound to the drawing editor: the editor's layers button works
    /// only while layers are used.
    /// </summary>
    public class UseLayersAction : ValueAction<bool>, ContextSensitive {
        private readonly TDDrawingEditor editor;

        public UseLayersAction(TDDrawingEditor aEditor) {
            editor = aEditor;
        }

        public Type ValueType {
            get { return typeof(bool); }
        }

        public void SetValue(object aContext, bool aValue, bool aFinal) {
            editor.LayersButton.Enabled = aValue;
        }
    }
}
