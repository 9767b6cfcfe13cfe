namespace Meltetix.MonoTouch.Services {
	/// <summary>
	/// Watches long-running tasks. The application delegate keeps a slot for one; nothing in the application provides it.
	/// </summary>
	public class MTTaskMonitorProvider {
	}
}
