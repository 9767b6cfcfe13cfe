using System;
using System.Globalization;
using MonoTouch.Foundation;

namespace Meltetix.Pen {
	/// <summary>
	/// The pen's settings in the user's defaults, written at once. A calibration is four numbers
	/// (dx, dy, sx, sy); null when none is stored.
	/// </summary>
	public static class Preferences {
		public static float[] debug_touchkitCalibrationParams {
			get { return Read("debug_touchkitCalibrationParams"); }
			set { Write("debug_touchkitCalibrationParams", value); }
		}

		public static float[] debug_touchkitCalibrationParams2 {
			get { return Read("debug_touchkitCalibrationParams2"); }
			set { Write("debug_touchkitCalibrationParams2", value); }
		}

		/// <summary>
		/// Whether the calibration is kept for the next time the pen is set up.
		/// </summary>
		public static bool touchkitRemembersCalibration {
			get { return NSUserDefaults.StandardUserDefaults.StringForKey("touchkitRemembersCalibration") == bool.TrueString; }
			set {
				NSUserDefaults.StandardUserDefaults.SetString(value.ToString(), "touchkitRemembersCalibration");
				NSUserDefaults.StandardUserDefaults.Synchronize();
			}
		}

		private static float[] Read(string aKey) {
			string vText = NSUserDefaults.StandardUserDefaults.StringForKey(aKey);
			if (vText == null) {
				return null;
			}
			return Array.ConvertAll(vText.Split(' '), vItem => float.Parse(vItem, CultureInfo.InvariantCulture));
		}

		private static void Write(string aKey, float[] aValues) {
			NSUserDefaults vDefaults = NSUserDefaults.StandardUserDefaults;
			if (aValues == null) {
				vDefaults.RemoveObject(aKey);
			} else {
				vDefaults.SetString(string.Join(" ", Array.ConvertAll(aValues, vValue => vValue.ToString("R", CultureInfo.InvariantCulture))), aKey);
			}
			vDefaults.Synchronize();
		}
	}
}
