using System;
using IxdeRia.Graphics;

namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// Reads one record type and calls the matching drawing operation on the surface.
	/// </summary>
	public class RecordHandler
	{
		private readonly string name;
		private readonly int type;
		private MetafileParser parser;
		private GDISurface surface;
		public RecordHandler(int aType, string aName)
		{
			type = aType;
			name = aName;
		}

		public int Type
		{
			get
			{
				return type;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public MetafileParser Parser
		{
			get
			{
				return parser;
			}
		}

		public GDISurface Surface
		{
			get
			{
				return surface;
			}
		}

		/// <summary>
		/// Keeps the parser and surface for Parse and the read helpers to use.
		/// </summary>
		public void HandleRecord(MetafileParser aParser, GDISurface aSurface, int aSize)
		{
			parser = aParser;
			surface = aSurface;
		}

		public virtual void WriteTrace()
		{
			Console.WriteLine(name + " (" + type + ")");
		}

		/// <summary>
		/// Reads the record's data after its type and size; what is left unread is skipped.
		/// </summary>
		public virtual void Parse(int aSize, bool aTrace)
		{
		}

		protected void SkipBytes(int aCount)
		{
			parser.SkipBytes(aCount);
		}

		protected void ReadBytes(byte[] aBytes)
		{
			parser.ReadBytes(aBytes);
		}

		protected void ReadBytes(byte[] aBytes, int aOffset, int aLength)
		{
			parser.ReadBytes(aBytes, aOffset, aLength);
		}

		protected int ReadInt()
		{
			return parser.ReadInt();
		}

		protected int ReadShort()
		{
			return parser.ReadShort();
		}

		protected float ReadFloat()
		{
			return BitConverter.Int32BitsToSingle(parser.ReadInt());
		}

		/// <summary>
		/// A colour reference: red, green, blue and an unused byte.
		/// </summary>
		protected EWColor ReadColor()
		{
			byte[] vBytes = new byte[4];
			ReadBytes(vBytes);
			return EWColor.FromArgb(vBytes[0], vBytes[1], vBytes[2]);
		}

		/// <summary>
		/// Left, top, right and bottom as 32-bit integers.
		/// </summary>
		protected RectangleI ReadRectangle()
		{
			return new RectangleI(ReadInt(), ReadInt(), ReadInt(), ReadInt());
		}

		/// <summary>
		/// aCount points, each x then y, as 16-bit integers when aShort, else 32-bit.
		/// </summary>
		protected PointS[] ReadPoints(int aCount, bool aShort)
		{
			PointS[] vPoints = new PointS[aCount];
			for (int i = 0; i < aCount; i++) {
				vPoints[i] = aShort ? new PointS(ReadShort(), ReadShort()) : new PointS(ReadInt(), ReadInt());
			}
			return vPoints;
		}

		/// <summary>
		/// The bounds, the number of polygons, the number of points, each polygon's point count
		/// and then the points, as the EMF poly-polygon and poly-polyline records hold them.
		/// </summary>
		protected PointS[][] ReadPolyPoints(bool aShort)
		{
			SkipBytes(16);
			PointS[][] vPolys = new PointS[ReadInt()][];
			ReadInt();
			int[] vCounts = new int[vPolys.Length];
			for (int i = 0; i < vCounts.Length; i++) {
				vCounts[i] = ReadInt();
			}
			for (int i = 0; i < vPolys.Length; i++) {
				vPolys[i] = ReadPoints(vCounts[i], aShort);
			}
			return vPolys;
		}
	}
}
