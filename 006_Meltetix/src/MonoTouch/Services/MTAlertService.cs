namespace Meltetix.MonoTouch.Services {
	/// <summary>
	/// Shows alerts to the user. The application delegate keeps a slot for one; nothing in the application provides it.
	/// </summary>
	public class MTAlertService {
	}
}
