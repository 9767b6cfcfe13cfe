namespace Meltetix.CoreExtensions {
	public static class Objects {
		/// <summary>
		/// The full type name of the object, for messages; "null" for null.
		/// </summary>
		public static string TypeNameOf(object aObject) {
			return aObject == null ? "null" : aObject.GetType().FullName;
		}
	}
}
