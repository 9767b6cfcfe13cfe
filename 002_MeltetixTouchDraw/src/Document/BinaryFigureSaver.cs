using IxdeRia.Binding;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Bindings;
using Meltetix.TouchDraw.Library;

namespace Meltetix.TouchDraw.Document
{
	public class BinaryFigureSaver : FigureSaver
	{
		public BinaryFigureSaver() : base()
		{ }
	}
}
