using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IxdeRia.Core;
using IxdeRia.Persistence;

namespace Meltetix.Extensions
{
	/// <summary>
	/// Writes figures to a stream in the binary form and reads them back.
	/// </summary>
	public static class FigureCollectionExtensions
	{
		/// <summary>
		/// Writes the number of figures, then each figure.
		/// </summary>
		public static void WriteFigureCollection(this Stream aStream, ICollection<Figure> aFigures)
		{
			using (var vWriter = new BinaryWriter(aStream, Encoding.UTF8, true))
				vWriter.Write(aFigures.Count);
			using (var vOutput = new StreamingBinaryPersistenceOutput(aStream))
				foreach (Figure vFigure in aFigures)
					vOutput.Write(vFigure);
		}

		/// <summary>
		/// Reads the figures WriteFigureCollection wrote; aFigureTypes gives the type of each
		/// stored name.
		/// </summary>
		public static List<Figure> ReadFigureCollection(this Stream aStream, Dictionary<string, Type> aFigureTypes)
		{
			var vFigures = new List<Figure>();
			using (var vReader = new BinaryReader(aStream, Encoding.UTF8, true))
				for (int i = vReader.ReadInt32(); i > 0; i--)
					using (var vInput = new StreamingBinaryPersistenceInput(aStream, _ => aFigureTypes[_]))
						vFigures.Add(vInput.Read());
			return vFigures;
		}
	}
}
