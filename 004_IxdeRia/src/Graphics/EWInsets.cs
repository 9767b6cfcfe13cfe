namespace IxdeRia.Graphics
{
	/// <summary>
	/// Inset distances on each side of a box.
	/// </summary>
	public class EWInsets
	{
		private float bottom;

		private float left;

		private float right;

		private float top;

		/// <summary>
		/// The arguments go top, left, bottom, right, which is not the same as the field order.
		/// </summary>
		public EWInsets(float aTop, float aLeft, float aBottom, float aRight)
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public EWInsets(EWInsets aInsets)
		{
		}

		public float Top
		{
			set
			{
			}
		}

		public float Left
		{
			set
			{
			}
		}

		public float Bottom
		{
			set
			{
			}
		}

		public float Right
		{
			set
			{
			}
		}
	}
}
