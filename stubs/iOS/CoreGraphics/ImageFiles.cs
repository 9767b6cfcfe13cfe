// Stand-in for the image and PDF encoders of iOS (ImageIO, the PDF context): with no rasteriser,
// an image or page drawn on a recording context is written as a small valid file of the right
// size whose pixels are blank, carrying what was drawn as text (a PNG tEXt chunk, a JPEG comment,
// PDF comments in the page's content).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace MonoTouch.CoreGraphics
{
	internal static class ImageFiles
	{
		private static readonly uint[] crcTable = Enumerable.Range(0, 256).Select(n => {
			uint c = (uint)n;
			for (int k = 0; k < 8; k++)
				c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			return c;
		}).ToArray();

		/// <summary>A transparent RGBA PNG of aWidth x aHeight; aText goes into a tEXt chunk.</summary>
		internal static byte[] Png(int aWidth, int aHeight, string aText)
		{
			var vFile = new MemoryStream();
			vFile.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			var vHeader = new MemoryStream();
			WriteBigEndian(vHeader, aWidth, 4);
			WriteBigEndian(vHeader, aHeight, 4);
			vHeader.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(vFile, "IHDR", vHeader.ToArray());
			Chunk(vFile, "tEXt", Encoding.Latin1.GetBytes("Comment\0" + aText));
			var vPixels = new MemoryStream();
			using (var vZlib = new ZLibStream(vPixels, CompressionLevel.Fastest, true)) {
				byte[] vRow = new byte[1 + 4 * aWidth];
				for (int y = 0; y < aHeight; y++)
					vZlib.Write(vRow, 0, vRow.Length);
			}
			Chunk(vFile, "IDAT", vPixels.ToArray());
			Chunk(vFile, "IEND", new byte[0]);
			return vFile.ToArray();
		}

		/// <summary>
		/// A grey baseline JPEG of aWidth x aHeight (one component; each 8 x 8 block codes as DC 0 and
		/// end of block, one bit each); aText goes into a comment.
		/// </summary>
		internal static byte[] Jpeg(int aWidth, int aHeight, string aText)
		{
			var vFile = new MemoryStream();
			vFile.Write(new byte[] { 0xFF, 0xD8 }, 0, 2);
			byte[] vComment = Encoding.Latin1.GetBytes(aText);
			Segment(vFile, 0xFE, vComment.Take(65533).ToArray());
			Segment(vFile, 0xDB, new byte[] { 0 }.Concat(Enumerable.Repeat((byte)1, 64)).ToArray());
			Segment(vFile, 0xC0, new byte[] { 8, (byte)(aHeight >> 8), (byte)aHeight, (byte)(aWidth >> 8), (byte)aWidth, 1, 1, 0x11, 0 });
			foreach (byte vClass in new byte[] { 0x00, 0x10 })
				Segment(vFile, 0xC4, new byte[] { vClass, 1 }.Concat(new byte[15]).Concat(new byte[] { 0 }).ToArray());
			Segment(vFile, 0xDA, new byte[] { 1, 1, 0x00, 0, 63, 0 });
			long vBits = 2L * ((aWidth + 7) / 8) * ((aHeight + 7) / 8);
			byte[] vData = new byte[(vBits + 7) / 8];
			if (vBits % 8 != 0)
				vData[vData.Length - 1] = (byte)(0xFF >> (int)(vBits % 8));
			vFile.Write(vData, 0, vData.Length);
			vFile.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);
			return vFile.ToArray();
		}

		/// <summary>A PDF whose pages are aWidth x aHeight points; each page's content is its drawn calls as comments.</summary>
		internal static byte[] Pdf(float aWidth, float aHeight, IList<string[]> aPages)
		{
			var vFile = new MemoryStream();
			var vOffsets = new List<long>();
			Action<string> vWrite = aText => { byte[] vBytes = Encoding.Latin1.GetBytes(aText); vFile.Write(vBytes, 0, vBytes.Length); };
			Action<string> vObject = aBody => { vOffsets.Add(vFile.Length); vWrite(vOffsets.Count + " 0 obj\n" + aBody + "\nendobj\n"); };
			vWrite("%PDF-1.4\n");
			vObject("<< /Type /Catalog /Pages 2 0 R >>");
			vObject("<< /Type /Pages /Count " + aPages.Count + " /Kids [" + string.Join(" ", aPages.Select((vPage, i) => (3 + 2 * i) + " 0 R"))
				+ "] /MediaBox [0 0 " + aWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + aHeight.ToString(System.Globalization.CultureInfo.InvariantCulture) + "] >>");
			for (int i = 0; i < aPages.Count; i++) {
				string vContent = string.Concat(aPages[i].Select(vCall => "% " + vCall + "\n"));
				vObject("<< /Type /Page /Parent 2 0 R /Contents " + (4 + 2 * i) + " 0 R >>");
				vObject("<< /Length " + Encoding.Latin1.GetByteCount(vContent) + " >>\nstream\n" + vContent + "endstream");
			}
			long vXref = vFile.Length;
			vWrite("xref\n0 " + (vOffsets.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(vOffsets.Select(vOffset => vOffset.ToString("D10") + " 00000 n \n")));
			vWrite("trailer\n<< /Size " + (vOffsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + vXref + "\n%%EOF\n");
			return vFile.ToArray();
		}

		private static void Chunk(Stream aFile, string aType, byte[] aData)
		{
			byte[] vTyped = Encoding.ASCII.GetBytes(aType).Concat(aData).ToArray();
			uint vCrc = 0xFFFFFFFF;
			foreach (byte vByte in vTyped)
				vCrc = crcTable[(vCrc ^ vByte) & 0xFF] ^ (vCrc >> 8);
			WriteBigEndian(aFile, aData.Length, 4);
			aFile.Write(vTyped, 0, vTyped.Length);
			WriteBigEndian(aFile, (int)(vCrc ^ 0xFFFFFFFF), 4);
		}

		private static void Segment(Stream aFile, byte aMarker, byte[] aData)
		{
			aFile.WriteByte(0xFF);
			aFile.WriteByte(aMarker);
			WriteBigEndian(aFile, aData.Length + 2, 2);
			aFile.Write(aData, 0, aData.Length);
		}

		private static void WriteBigEndian(Stream aStream, int aValue, int aCount)
		{
			for (int i = aCount - 1; i >= 0; i--)
				aStream.WriteByte((byte)(aValue >> (8 * i)));
		}
	}
}
