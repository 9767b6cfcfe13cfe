using System;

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
		}

		public virtual void WriteTrace()
		{
		}

		public virtual void Parse(int aSize, bool aTrace)
		{
		}

		protected void SkipBytes(int aCount)
		{
		}

		protected void ReadBytes(byte[] aBytes)
		{
		}

		protected void ReadBytes(byte[] aBytes, int aOffset, int aLength)
		{
		}
	}
}
