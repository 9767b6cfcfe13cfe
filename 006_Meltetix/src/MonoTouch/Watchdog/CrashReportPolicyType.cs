namespace Meltetix.MonoTouch.Watchdog {
	/// <summary>
	/// How a crash report found at start-up is handled: shown with its details, shown for the
	/// user to send, or sent without asking. Any other policy discards it.
	/// </summary>
	public enum CrashReportPolicyType {
		VERBOSE,
		USER_INITIATED,
		AUTOMATIC
	}
}
