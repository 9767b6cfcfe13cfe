using Meltetix.Actions;
using MonoTouch.ObjCRuntime;

namespace Meltetix.Pen {
	/// <summary>
	/// Starts pen calibration; the context is ignored.
	/// </summary>
	public class CalibratePenAction : ContextualAction, ContextSensitive {
		private PenAdapter penAdapter;

		public CalibratePenAction(PenAdapter aPenAdapter) {
			penAdapter = aPenAdapter;
			KeepsContext = false;
		}

		/// <summary>
		/// Whether the menu keeps its context once the action has run.
		/// </summary>
		public bool KeepsContext { get; set; }

		public void Invoke(object aContext) {
			penAdapter.Calibrate();
		}
	}
}
