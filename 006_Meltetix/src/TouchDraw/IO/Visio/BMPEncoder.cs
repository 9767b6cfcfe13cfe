/*
 * Encodes a UIImage as an uncompressed 24-bit BMP. ImageContext first draws the image into a
 * buffer of RGBA bytes; Encode then works out the padded row size, fills a file header and an info
 * header, and writes both through a BinaryWriter, which writes little-endian, followed by the
 * pixel rows with the alpha byte left out.
 */
using System;
using System.Drawing;
using System.IO;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.IO.Visio
{
	public class ImageContext
	{
		public int bytesPerPixel;
		public int bytesPerRow;

		public int height;
		public int length;

		public byte[] pixelData;
		public int width;

		/// <summary>
		/// Draws the image into a buffer of 8-bit RGBA pixels, top row first.
		/// </summary>
		public ImageContext(UIImage aImage)
		{
			// Sizes come from UIImage.Size and are truncated: 10.7 wide gives 10.
			width = (int)aImage.Size.Width;
			height = (int)aImage.Size.Height;
			bytesPerPixel = 4;
			// Four bytes per pixel, so a 10-pixel row takes 40 bytes.
			bytesPerRow = width * bytesPerPixel;
			length = bytesPerRow * height;
			pixelData = new byte[length];
			// PremultipliedLast gives red, green, blue, alpha per pixel; the context draws
			// straight into pixelData.
			using (var vContext = new CGBitmapContext(pixelData, width, height, 8, bytesPerRow, CGColorSpace.CreateDeviceRGB(), CGImageAlphaInfo.PremultipliedLast))
				vContext.DrawImage(new RectangleF(0, 0, width, height), aImage.CGImage);
		}
	}


	public static class BMPEncoder
	{
		/// <summary>
		/// Writes the image as an uncompressed 24-bit BMP: rows bottom up, each padded to four bytes.
		/// </summary>
		public static void Encode(UIImage image, Stream stream)
		{
			var vContext = new ImageContext(image);
			// Rows round up to whole 4-byte groups: 10 pixels × 3 = 30 bytes, and (30 + 3) / 4 × 4
			// = 32.
			int vRowSize = (vContext.width * 3 + 3) / 4 * 4;
			// 2835 pixels per metre is about 72 dpi; a positive height marks bottom-up rows.
			var vInfoHeader = new BmpInfoHeader {
				HeaderSize = BmpInfoHeader.Size,
				Width = vContext.width,
				Height = vContext.height,
				Planes = 1,
				BitsPerPixel = 24,
				Compression = BmpCompression.Rgb,
				ImageSize = vRowSize * vContext.height,
				XPixelsPerMeter = 2835,
				YPixelsPerMeter = 2835
			};
			// 0x4D42 written little-endian is the "BM" signature; pixels start after 14 + 40 = 54
			// header bytes, so a 10 × 2 image makes 54 + 64 = 118 bytes.
			var vFileHeader = new BmpFileHeader {
				Type = 0x4D42,
				Offset = BmpFileHeader.Size + BmpInfoHeader.Size,
				FileSize = BmpFileHeader.Size + BmpInfoHeader.Size + vInfoHeader.ImageSize
			};
			// Not disposed, since that would close the caller's stream; Flush pushes out the
			// buffered bytes instead.
			var vWriter = new BinaryWriter(stream);
			Write(vWriter, vFileHeader);
			Write(vWriter, vInfoHeader);
			WriteImage(vWriter, image, vContext.width, vContext.height, vContext);
			vWriter.Flush();
		}

		private static void WriteImage(BinaryWriter writer, UIImage image, int pixelWidth, int pixelHeight, ImageContext aContext)
		{
			// Same rounding as the row size: 10 pixels make 30 bytes and 2 padding bytes; a width
			// that is a multiple of 4 needs none.
			byte[] vPadding = new byte[(4 - pixelWidth * 3 % 4) % 4];
			for (int y = pixelHeight - 1; y >= 0; y--)
			{
				for (int x = 0; x < pixelWidth; x++)
				{
					int vOffset = y * aContext.bytesPerRow + x * aContext.bytesPerPixel;
					// The buffer holds red, green, blue at +0, +1, +2; BMP wants blue first, so
					// they are written reversed.
					writer.Write(aContext.pixelData[vOffset + 2]);
					writer.Write(aContext.pixelData[vOffset + 1]);
					writer.Write(aContext.pixelData[vOffset]);
				}
				writer.Write(vPadding);
			}
		}

		private static void Write(BinaryWriter writer, BmpFileHeader fileHeader)
		{
			// In file order: 2 + 4 + 4 + 4 = 14 bytes; the one int Reserved fills both 2-byte
			// reserved slots.
			writer.Write(fileHeader.Type);
			writer.Write(fileHeader.FileSize);
			writer.Write(fileHeader.Reserved);
			writer.Write(fileHeader.Offset);
		}

		private static void Write(BinaryWriter writer, BmpInfoHeader infoHeader)
		{
			// Two 2-byte fields and nine 4-byte fields make 40 bytes; ClrUsed and ClrImportant
			// stay 0, so no palette follows.
			writer.Write(infoHeader.HeaderSize);
			writer.Write(infoHeader.Width);
			writer.Write(infoHeader.Height);
			writer.Write(infoHeader.Planes);
			writer.Write(infoHeader.BitsPerPixel);
			writer.Write((int)infoHeader.Compression);
			writer.Write(infoHeader.ImageSize);
			writer.Write(infoHeader.XPixelsPerMeter);
			writer.Write(infoHeader.YPixelsPerMeter);
			writer.Write(infoHeader.ClrUsed);
			writer.Write(infoHeader.ClrImportant);
		}
	}

	/// <summary>
	/// How the pixel data of a BMP is stored; Rgb is uncompressed.
	/// </summary>
	internal enum BmpCompression
	{
		Rgb = 0
	}

	internal class BmpFileHeader
	{
		public const int Size = 14; // sizeof(T_BITMAPFILEHEADER)

		public int FileSize;
		public int Offset;
		public int Reserved;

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
