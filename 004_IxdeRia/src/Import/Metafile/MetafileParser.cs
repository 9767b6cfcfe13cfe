using System;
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
			inputStream = aInputStream;
			this.handler = handler;
			objects = new List<GDIObject>();
		}

		public bool Trace
		{
			get
			{
				return trace;
			}
			set
			{
				trace = value;
			}
		}

		public virtual void DeleteObject(int index)
		{
			if (index >= 0 && index < objects.Count) {
				objects[index] = null;
			}
		}

		/// <summary>
		/// Puts aObject at aIndex in the object table; a negative aIndex takes the first free place,
		/// as WMF records do.
		/// </summary>
		public virtual void AddObject(int aIndex, GDIObject aObject)
		{
			if (aIndex < 0) {
				aIndex = objects.IndexOf(null);
				if (aIndex < 0) {
					aIndex = objects.Count;
				}
			}
			while (objects.Count <= aIndex) {
				objects.Add(null);
			}
			objects[aIndex] = aObject;
		}

		/// <summary>
		/// The object at aIndex, or null when there is none.
		/// </summary>
		public virtual GDIObject GetObject(int aIndex)
		{
			return aIndex >= 0 && aIndex < objects.Count ? objects[aIndex] : null;
		}

		/// <summary>
		/// Reads a little-endian 32-bit integer.
		/// </summary>
		public virtual int ReadInt()
		{
			byte[] vBytes = new byte[4];
			ReadBytes(vBytes);
			return BitConverter.ToInt32(vBytes, 0);
		}

		/// <summary>
		/// Reads a little-endian signed 16-bit integer.
		/// </summary>
		public virtual int ReadShort()
		{
			byte[] vBytes = new byte[2];
			ReadBytes(vBytes);
			return BitConverter.ToInt16(vBytes, 0);
		}

		/// <summary>
		/// Sets the number of unread bytes in the current record.
		/// </summary>
		public virtual void SetRemainbytes(int r)
		{
			remainsInRecord = r;
		}

		/// <summary>
		/// Same as SetRemainbytes, but the count is given in 16-bit words.
		/// </summary>
		public virtual void SetRemainsShorts(int r)
		{
			remainsInRecord = r * 2;
		}

		public virtual void SkipBytes(int n)
		{
			if (n > 0) {
				ReadBytes(new byte[n]);
			}
		}

		public virtual void SkipShorts(int n)
		{
			SkipBytes(n * 2);
		}

		public virtual void SkipInts(int n)
		{
			SkipBytes(n * 4);
		}

		/// <summary>
		/// Throws EndOfStreamException when the stream ends before len bytes.
		/// </summary>
		public virtual void ReadBytes(byte[] arr, int offset, int len)
		{
			remainsInRecord -= len;
			while (len > 0) {
				int vRead = inputStream.Read(arr, offset, len);
				if (vRead <= 0) {
					throw new EndOfStreamException("The metafile ends inside a record.");
				}
				offset += vRead;
				len -= vRead;
			}
		}

		public virtual void ReadBytes(byte[] arr)
		{
			ReadBytes(arr, 0, arr.Length);
		}

		public virtual void FinishRecord()
		{
			SkipBytes(remainsInRecord);
			remainsInRecord = 0;
		}

		public virtual void Close()
		{
			inputStream.Close();
		}
	}
}
