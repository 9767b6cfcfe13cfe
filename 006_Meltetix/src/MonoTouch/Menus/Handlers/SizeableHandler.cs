namespace Meltetix.MonoTouch.Menus.Handlers {
	/// <summary>
	/// A handler whose cells take a size of their own rather than the table's row height.
	/// </summary>
	public interface SizeableHandler {
	}
}
