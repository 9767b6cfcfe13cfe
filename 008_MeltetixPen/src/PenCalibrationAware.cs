/*
 * Callbacks for the start and the end of a pen calibration.
 */
namespace Meltetix.Pen {
	public interface PenCalibrationAware {
		void PenCalibrationStarted();
		void PenCalibrationEnded();
	}
}
