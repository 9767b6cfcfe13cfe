namespace Meltetix.MonoTouch.Services {
	/// <summary>
	/// The device's language and region settings. The application delegate keeps a slot for one; nothing in the application provides it.
	/// </summary>
	public class MTLocaleService {
	}
}
