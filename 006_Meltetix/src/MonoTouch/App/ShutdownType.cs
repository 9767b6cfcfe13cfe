namespace Meltetix.MonoTouch.App {
	/// <summary>
	/// Why the application delegate is told to shut down: a save, the move to the background,
	/// termination (handled as crash recovery), or the end of the background start-up.
	/// </summary>
	public enum ShutdownType {
		SAVE,
		BACKGROUND,
		CrashRecovery,
		TabExist
	}
}
