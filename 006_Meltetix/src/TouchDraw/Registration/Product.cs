namespace Meltetix.TouchDraw.Registration
{
	/// <summary>
	/// The products built from this code.
	/// </summary>
	public enum Product
	{
		TD
	}

	public static class ProductExtensions
	{
		/// <summary>
		/// The product's name as the user sees it.
		/// </summary>
		public static string GetString(this Product aProduct)
		{
			return aProduct.ToString();
		}
	}
}
