/*
 * Holds four mutable float margins. The constructor takes them as top, left, bottom, right, so top
 * comes before left and bottom before right, and the copy constructor passes another instance's
 * fields in that same order.
 */
namespace IxdeRia.Graphics
{
	public class EWInsets
	{
		private float bottom;

		private float left;

		private float right;

		private float top;

		public EWInsets(float aTop, float aLeft, float aBottom, float aRight)
		{
			top = aTop;
			left = aLeft;
			bottom = aBottom;
			right = aRight;
		}

		public EWInsets(EWInsets aInsets) : this(aInsets.top, aInsets.left, aInsets.bottom, aInsets.right)
		{
		}

		public float Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}

		public float Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}

		public float Bottom
		{
			get
			{
				return bottom;
			}
			set
			{
				bottom = value;
			}
		}

		public float Right
		{
			get
			{
				return right;
			}
			set
			{
				right = value;
			}
		}
	}
}
