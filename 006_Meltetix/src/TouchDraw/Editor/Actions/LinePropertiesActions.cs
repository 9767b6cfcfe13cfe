namespace Meltetix.TouchDraw.Editor.Actions {
	using System;
	using Meltetix.Actions;
	using IxdeRia;
	using Meltetix.Pen;
	using Meltetix.TouchDraw.Editor;
	using Meltetix.TouchDraw.Editor.Overlays;


	/// <summary>
	/// Toggle action for palm rejection; the drawing view passed in is not stored, only the pen
	/// adapter is kept.
	/// </summary>
	public class PalmRejectionAction : ValueAction<bool>, ContextSensitive {
		private PenAdapter penAdapter;
		public PalmRejectionAction(PenAdapter aPenAdapter, TDDrawingView aDrawingView) {
			penAdapter = aPenAdapter;
		}
		public Type ValueType {
			get { return typeof(bool); }
		}
		/// <summary>
		/// Setting the value has no effect here; aContext and aFinal are ignored.
		/// </summary>
		public void SetValue(object aContext, bool aValue, bool aFinal) {}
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
		/// Setting the value has no effect; the editor field is stored but not read here.
		/// </summary>
		public void SetValue(object aContext, bool aValue, bool aFinal) {}
	}

	/// <summary>
	/// Toggle action for showing the adjustment overlays; the overlay fields are declared but never
	/// assigned in this class.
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

		public void SetValue(object aContext, bool aValue, bool aFinal) {}
	}

	/// <summary>
	/// Toggle action for showing text while panning and zooming; the drawing view argument is not
	/// kept.
	/// </summary>
	public class ShowTextInPanAndZoomAction : ValueAction<bool>, ContextSensitive {
		public ShowTextInPanAndZoomAction(TDDrawingView aDrawingView) {}

		public Type ValueType {
			get { return typeof(bool); }
		}

		public void SetValue(object aContext, bool aValue, bool aFinal) {}
	}

    /// <summary>
    /// Toggle action for layer use, bound to the drawing editor.
    /// </summary>
    public class UseLayersAction : ValueAction<bool>, ContextSensitive {
        private readonly TDDrawingEditor editor;

        public UseLayersAction(TDDrawingEditor aEditor) {
            editor = aEditor;
        }

        public Type ValueType {
            get { return typeof(bool); }
        }

        public void SetValue(object aContext, bool aValue, bool aFinal) {}
    }
}
