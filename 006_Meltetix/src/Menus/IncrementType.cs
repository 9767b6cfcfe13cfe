namespace Meltetix.Menus {
	/// <summary>
	/// How the plus and minus buttons of a value step it: by adding and subtracting the increment,
	/// or by multiplying and dividing by it.
	/// </summary>
	public enum IncrementType {
		ADD,
		MULTIPLY
	}
}
