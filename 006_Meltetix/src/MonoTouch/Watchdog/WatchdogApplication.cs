namespace Meltetix.MonoTouch.Watchdog {
	using System;
	using System.IO;

	/// <summary>
	/// Records an exception that ends the application in a crash file, so that the next start can
	/// tell it crashed and hand the report on.
	/// </summary>
	public class WatchdogApplication {
		private static readonly WatchdogApplication application = new WatchdogApplication();

		private readonly string crashPath;

		private WatchdogApplication() {
			crashPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Crash.log");
			AppDomain.CurrentDomain.UnhandledException += (aSender, aArgs) => {
				Directory.CreateDirectory(Path.GetDirectoryName(crashPath));
				File.WriteAllText(crashPath, aArgs.ExceptionObject.ToString());
			};
		}

		public static WatchdogApplication Application {
			get { return application; }
		}

		/// <summary>
		/// True once the crash handler is installed, which happens when the watchdog is first used.
		/// </summary>
		public bool IsCrashHandlerEnabled {
			get { return true; }
		}

		/// <summary>
		/// True when an earlier run left a crash report.
		/// </summary>
		public bool IsCrashed {
			get { return File.Exists(crashPath); }
		}

		/// <summary>
		/// The report of the earlier crash.
		/// </summary>
		public string Crash {
			get { return File.ReadAllText(crashPath); }
		}

		public void CleanupCrash() {
			File.Delete(crashPath);
		}
	}
}
