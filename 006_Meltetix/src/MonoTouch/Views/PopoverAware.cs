namespace Meltetix.MonoTouch.Views {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A controller shown in a popover that is told which popover holds it.
	/// </summary>
	public interface PopoverAware {
		UIPopoverController PopoverController { set; }
	}
}
