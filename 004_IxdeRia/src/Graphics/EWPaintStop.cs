/*
 * Pairs a colour with a float offset; sorting a list of stops puts them in order from the lowest
 * offset up.
 */
using System;

namespace IxdeRia.Graphics
{
	public class EWPaintStop : IComparable<EWPaintStop>
	{
		private EWColor color;

		private float offset;

		public EWPaintStop(float aOffset, EWColor aColor)
		{
			offset = aOffset;
			color = aColor;
		}

		public EWPaintStop(EWPaintStop aSource)
		{
		}

		public EWColor Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		public float Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		/// <summary>
		/// Stops sort by offset.
		/// </summary>
		public int CompareTo(EWPaintStop aOther)
		{
			// Uses float CompareTo, so a stop with a NaN offset sorts before every other.
			return offset.CompareTo(aOther.offset);
		}
	}
}
