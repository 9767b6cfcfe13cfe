using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Editor.command;
using Meltetix.TouchDraw.Utilities;

namespace Meltetix.TouchDraw.Loaders
{
	public class BinaryFigureLoader : FigureLoader
	{
		public BinaryFigureLoader()
		{}
    }
}
