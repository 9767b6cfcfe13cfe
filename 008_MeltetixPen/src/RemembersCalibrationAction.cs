using System;
using Meltetix.Actions;

namespace Meltetix.Pen {
	/// <summary>
	/// Forwards the toggle to the adapter. aFinal is ignored, so intermediate values are applied as
	/// well.
	/// </summary>
	public class RemembersCalibrationAction : ValueAction<Boolean>, ContextSensitive {
		private PenAdapter penAdapter;

		public RemembersCalibrationAction(PenAdapter aAdapter) {
			penAdapter = aAdapter;
		}

		public Type ValueType {
			get {
				return typeof(Boolean);
			}
		}

		/// <summary>
		/// Whether the adapter remembers its calibration, as its switch shows it.
		/// </summary>
		public bool Value {
			get { return penAdapter.RemembersCalibration; }
			set { SetValue(null, value, true); }
		}

		public void SetValue(object aContext, bool aValue, bool aFinal) {
			penAdapter.RemembersCalibration = aValue;
		}
	}
}
