using System;

namespace IxdeRia.Graphics
{
	public class EWPaintStop : IComparable<EWPaintStop>
	{
		private EWColor color;

		private float offset;

		public EWPaintStop(float aOffset, EWColor aColor)
		{
		}

		public EWPaintStop(EWPaintStop aSource)
		{
		}

		public EWColor Color
		{
			set
			{
			}
		}

		public float Offset
		{
			set
			{
			}
		}
	}
}
