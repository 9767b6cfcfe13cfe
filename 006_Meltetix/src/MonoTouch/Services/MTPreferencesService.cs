namespace Meltetix.MonoTouch.Services {
	/// <summary>
	/// The user's preferences as the device keeps them. The application delegate keeps a slot for one; nothing in the application provides it.
	/// </summary>
	public class MTPreferencesService {
	}
}
