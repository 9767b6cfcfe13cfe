using System.Collections.Generic;
using System.IO;
using System.IO;
using System.Collections.Generic;

namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// Shared reader for metafile formats; it counts down the bytes left in the current record.
	/// </summary>
	public abstract class MetafileParser
	{
		private readonly Stream inputStream;
		internal GDISurface handler;
		/// <summary>
		/// Objects made by metafile records, found by index for selection and deletion.
		/// </summary>
		internal List<GDIObject> objects;
		/// <summary>
		/// Bytes not yet read in the current record; FinishRecord skips whatever is left.
		/// </summary>
		private int remainsInRecord;
		private bool trace;
		public abstract bool ReadNext();

		protected MetafileParser(Stream aInputStream, GDISurface handler)
		{
		}

		public bool Trace
		{
			set
			{
				trace = value;
			}
		}

		public virtual void DeleteObject(int index)
		{
		}

		/// <summary>
		/// Sets the number of unread bytes in the current record.
		/// </summary>
		public virtual void SetRemainbytes(int r)
		{
		}

		/// <summary>
		/// Same as SetRemainbytes, but the count is given in 16-bit words.
		/// </summary>
		public virtual void SetRemainsShorts(int r)
		{
		}

		public virtual void SkipBytes(int n)
		{
		}

		public virtual void SkipShorts(int n)
		{
		}

		public virtual void SkipInts(int n)
		{
		}

		public virtual void ReadBytes(byte[] arr, int offset, int len)
		{
		}

		public virtual void ReadBytes(byte[] arr)
		{
		}

		public virtual void FinishRecord()
		{
		}

		public virtual void Close()
		{
		}
	}
}
