using System;
using System.IO;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.IO.Visio
{
	/// <summary>
	/// Raw pixel buffer of the image plus the sizes needed to walk it: one row is bytesPerRow
	/// bytes, and the whole buffer is length bytes.
	/// </summary>
	public class ImageContext
	{
		public int bytesPerPixel;
		public int bytesPerRow;

		public int height;
		public int length;

		public byte[] pixelData;
		public int width;

		public ImageContext(UIImage aImage)
		{
		}
	}


	public static class BMPEncoder
	{
		public static void Encode(UIImage image, Stream stream)
		{
		}

		private static void WriteImage(BinaryWriter writer, UIImage image, int pixelWidth, int pixelHeight, ImageContext aContext)
		{
		}

		private static void Write(BinaryWriter writer, BmpFileHeader fileHeader)
		{
		}

		private static void Write(BinaryWriter writer, BmpInfoHeader infoHeader)
		{
		}
	}

	internal class BmpFileHeader
	{
		/// <summary>
		/// Together with the 40-byte info header, pixel data without a colour table starts at byte
		/// 54 of the file.
		/// </summary>
		public const int Size = 14; // sizeof(T_BITMAPFILEHEADER)

		public int FileSize;
		public int Offset;
		public int Reserved;

		/// <summary>
		/// Holds the two-byte BMP signature, hence short.
		/// </summary>
		public short Type;
	}

	internal class BmpInfoHeader
	{
		public const int Size = 40;

		public short BitsPerPixel;
		public int ClrImportant;
		public int ClrUsed;
		public BmpCompression Compression;

		public int HeaderSize;
		public int Height;
		public int ImageSize;
		public short Planes;
		public int Width;
		public int XPixelsPerMeter;
		public int YPixelsPerMeter;
	}
}
