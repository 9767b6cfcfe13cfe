namespace Meltetix.MonoTouch.App {
	using System.Collections.Generic;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A controller that opens the document a launch URL hands over, from the parameters the
	/// application delegate read from that URL ("CloudUri", "CloudServiceType").
	/// </summary>
	public abstract class MTDocumentViewController : UIViewController {
		public List<KeyValuePair<string, string>> Parameters { get; set; }

		/// <summary>
		/// Set when the document is opened as the application starts.
		/// </summary>
		public bool IsCleanStart { get; set; }

		public abstract void OpenFromCloud();
	}
}
