/*
 * Maps raw pen points to calibrated ones and runs calibration. Once calibrated, each point becomes
 * (x·sx + dx, y·sy + dy) before it reaches the wrapped handler. While calibrating, the raw points
 * go to the PenCalibrationLayer and nothing reaches the wrapped handler. SetCalibration ends
 * calibration, stores the values and, when RemembersCalibration is on, saves them to Preferences,
 * from which the setting reloads them.
 */
using System.Drawing;
using MonoTouch.CoreAnimation;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.Pen {
	public class PenCalibrator : PenEventHandler {
		/// <summary>
		/// May be null, as from the one-argument PenAdapter constructor; events then stop here
		/// unless calibrating.
		/// </summary>
		private PenEventHandler wrapped;
		private PenCalibrationLayer calibrationLayer = null;
		private UIView view;
		private float dx;
		private float dy;
		private float sx;
		private float sy;
		private bool calibrating;
		private bool calibrated;
		private PointF lastPoint;
		private bool remembersCalibration;
		private PenCalibrationAware calibrationWatcher;

		public PenCalibrator(UIView aView, PenEventHandler aWrapped) {
			view = aView;
			wrapped = aWrapped;
			calibrationLayer = null;
			calibrating = false;
			calibrated = false;
			dx = 0f;
			dy = 0f;
			sx = 0f;
			sy = 0f;
		}

		/// <summary>
		/// Turning this on loads stored parameters and applies them. If the newer key does not hold
		/// four values, the older key is read instead. Turning it off clears the older key only.
		/// The setting itself is stored too.
		/// </summary>
		public bool RemembersCalibration {
			get { return remembersCalibration; }
			set {
				remembersCalibration = value;
				// The stored setting is what PenAdapter.Initialize checks at start.
				Preferences.touchkitRemembersCalibration = value;
				if (value) {
					float[] coords = Preferences.debug_touchkitCalibrationParams2;
					if (coords == null || coords.Length != 4) { // TK3 COORDS that may still be in prefs
						coords = Preferences.debug_touchkitCalibrationParams;
					}
					if (coords != null) {
						SetCalibration(coords[0], coords[1], coords[2], coords[3]);
					}
				} else {
					Preferences.debug_touchkitCalibrationParams = null;
				}
			}
		}

		public bool Calibrated { get { return calibrated; } }

		public bool Calibrating { get { return calibrating; } }

		public void PenDownEvent(PointF aPoint, bool aSwitchPressed) {
			// Example: with sx 2 and dx 10, x 50 becomes 110; before any calibration, the point
			// passes unchanged.
			PointF p = calibrated ? new PointF((aPoint.X * sx) + dx, (aPoint.Y * sy) + dy) : aPoint;
			lastPoint = p;
			if (calibrating) {
				// The layer gets the raw point, since its offsets and scales are measured on
				// uncalibrated input.
				calibrationLayer.PenDownEvent(aPoint, aSwitchPressed);
				return;
			}
			if (wrapped != null) {
				wrapped.PenDownEvent(p, aSwitchPressed);
			}
		}

		public void PenHoverEvent(PointF aPoint) {
			PointF p = calibrated ? new PointF((aPoint.X * sx) + dx, (aPoint.Y * sy) + dy) : aPoint;
			lastPoint = p;
			if (calibrating) {
				calibrationLayer.PenHoverEvent(aPoint);
				return;
			}
			if (wrapped != null) {
				wrapped.PenHoverEvent(p);
			}
		}

		/// <summary>
		/// Switch and away events carry no point, so they are only routed, not mapped.
		/// </summary>
		public void PenSwitchEvent(int aCount) {
			if (calibrating) {
				calibrationLayer.PenSwitchEvent(aCount);
				return;
			}
			if (wrapped != null) {
				wrapped.PenSwitchEvent(aCount);
			}
		}

		public void PenUpEvent(PointF aPoint, bool aSwitchPressed) {
			PointF p = calibrated ? new PointF((aPoint.X * sx) + dx, (aPoint.Y * sy) + dy) : aPoint;
			lastPoint = p;
			if (calibrating) {
				calibrationLayer.PenUpEvent(aPoint, aSwitchPressed);
				return;
			}
			if (wrapped != null) {
				wrapped.PenUpEvent(p, aSwitchPressed);
			}
		}

		public void PenAwayEvent() {
			if (calibrating) {
				calibrationLayer.PenAwayEvent();
				return;
			}
			if (wrapped != null) {
				wrapped.PenAwayEvent();
			}
		}

		public void PenDragEvent(PointF aPoint, bool aSwitchPressed) {
			PointF p = calibrated ? new PointF((aPoint.X * sx) + dx, (aPoint.Y * sy) + dy) : aPoint;
			lastPoint = p;
			if (calibrating) {
				calibrationLayer.PenDragEvent(aPoint, aSwitchPressed);
				return;
			}
			if (wrapped != null) {
				wrapped.PenDragEvent(p, aSwitchPressed);
			}
		}

		/// <summary>
		/// No-op while calibrating. The calibration in force is turned off, and the stored one is
		/// kept until the new calibration is set.
		/// </summary>
		public void StartCalibration() {
			if (calibrating) {
				return;
			}
			// Clearing calibrated makes points pass raw until SetCalibration runs.
			if (calibrated) {
				calibrated = false;
			}
			calibrating = true;
			if (calibrationWatcher != null) {
				calibrationWatcher.PenCalibrationStarted();
			}
			// A new layer is built each time, and it waits for one press before it records.
			calibrationLayer = new PenCalibrationLayer(view, this);
			view.Layer.AddSublayer(calibrationLayer);
		}

		/// <summary>
		/// The layer also calls this with zeros just before the real values, so calibrating is
		/// already cleared at that first call.
		/// </summary>
		public void SetCalibration(float aDx, float aDy, float aSx, float aSy) {
			calibrated = true;
			calibrating = false;
			if (calibrationWatcher != null) {
				calibrationWatcher.PenCalibrationEnded();
			}
			dx = aDx;
			dy = aDy;
			sx = aSx;
			sy = aSy;
			SaveCalibrationToPrefs();
		}

		public void SaveCalibrationToPrefs() {
			if (remembersCalibration) {
				Preferences.debug_touchkitCalibrationParams2 = new float[] { dx, dy, sx, sy };
			}
		}

		public void EnsureCalibrationLayerRemoved() {
			if (calibrationLayer == null) {
				return;
			}
			CALayer l = calibrationLayer;
			// The field is cleared before removal, so a second call returns at once.
			calibrationLayer = null;

			l.RemoveFromSuperLayer();
		}

		public void RemoveAndRelease(PenCalibrationLayer aLayer) {
			aLayer.RemoveFromSuperLayer();
		}

		public void ReleaseLayer(object aLayer) {
			NSObject vObject = (NSObject)aLayer;
			if (vObject.RetainCount > 0) {
				vObject.Release();
			}
		}
	}
}
