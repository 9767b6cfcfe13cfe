using System;
using System.Globalization;
using System.Linq;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	/// <summary>
	/// Reads values stored as text, in the forms TextualPersistenceOutput writes them: numbers in
	/// the invariant culture, several numbers separated by spaces, colour channels from 0 to 255.
	/// </summary>
	public abstract class TextualPersistenceInput : FigurePersistenceInput
	{
		/// <summary>
		/// The name of the element whose attributes are being read.
		/// </summary>
		protected string parentName;
		/// <summary>
		/// True when the element has no content, so it ends where it starts.
		/// </summary>
		protected bool readChildren;
		/// <summary>
		/// The element's content: the bytes written under a byte[] key, in base 64.
		/// </summary>
		protected string data;

		protected TextualPersistenceInput(Func<string, Type> aGetFigureType) : base(aGetFigureType)
		{
		}

		/// <summary>
		/// The text stored under aKey, or null.
		/// </summary>
		protected abstract string GetAttribute(string aKey);

		public override T Get<T>(string aKey)
		{
			if (typeof(T) == typeof(byte[]))
			{
				return data == null ? default(T) : (T)(object)Convert.FromBase64String(data);
			}
			string vText = GetAttribute(aKey);
			return vText == null ? default(T) : (T)Parse(typeof(T), vText);
		}

		private static object Parse(Type aType, string aText)
		{
			if (aType == typeof(string))
			{
				return aText;
			}
			if (aType == typeof(bool))
			{
				return aText == "true";
			}
			if (aType == typeof(int))
			{
				return int.Parse(aText, CultureInfo.InvariantCulture);
			}
			if (aType == typeof(double))
			{
				return double.Parse(aText, CultureInfo.InvariantCulture);
			}
			if (aType == typeof(double[]))
			{
				return Split(aText).Select(_ => double.Parse(_, CultureInfo.InvariantCulture)).ToArray();
			}
			float[] vValues = Split(aText).Select(_ => float.Parse(_, CultureInfo.InvariantCulture)).ToArray();
			if (aType == typeof(float))
			{
				return vValues[0];
			}
			if (aType == typeof(EWPoint))
			{
				return new EWPoint(vValues[0], vValues[1]);
			}
			if (aType == typeof(EWSize))
			{
				return new EWSize(vValues[0], vValues[1]);
			}
			if (aType == typeof(EWInsets))
			{
				return new EWInsets(vValues[0], vValues[1], vValues[2], vValues[3]);
			}
			if (aType == typeof(EWColor))
			{
				return Color(vValues, 0);
			}
			if (aType == typeof(EWPaint))
			{
				return Paint(vValues);
			}
			return vValues;
		}

		private static string[] Split(string aText)
		{
			return aText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}

		private static EWColor Color(float[] aValues, int aStart)
		{
			return EWColor.FromArgb((int)aValues[aStart + 3], (int)aValues[aStart], (int)aValues[aStart + 1], (int)aValues[aStart + 2]);
		}

		/// <summary>
		/// Four values are a colour paint; a gradient has its start colour, stop types, end colour,
		/// angle, radii, start point and stops.
		/// </summary>
		private static EWPaint Paint(float[] aValues)
		{
			if (aValues.Length == 4)
			{
				return new EWColorPaint(Color(aValues, 0));
			}
			int vNumberOfStops = (int)aValues[15];
			float[] vOffsets = new float[vNumberOfStops];
			EWColor[] vColors = new EWColor[vNumberOfStops];
			for (int vI = 0; vI < vNumberOfStops; vI++)
			{
				vOffsets[vI] = aValues[16 + vI * 5];
				vColors[vI] = Color(aValues, 17 + vI * 5);
			}
			return new EWGradientPaint(aValues[10], Color(aValues, 0), (GradientPaintStopType)(int)aValues[4], aValues[11], new EWPoint(aValues[12], aValues[13]), Color(aValues, 6), (GradientPaintStopType)(int)aValues[5], aValues[14], vOffsets, vColors);
		}
	}
}
