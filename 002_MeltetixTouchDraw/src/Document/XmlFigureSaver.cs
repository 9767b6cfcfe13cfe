using IxdeRia.Core;
using Meltetix.TouchDraw.Core;
using Meltetix.TouchDraw.User;

namespace Meltetix.TouchDraw.Document
{
	public class XmlFigureSaver : FigureSaver
	{
		private readonly TDAppContext appContext;

		public XmlFigureSaver() :this(null)
		{}

		public XmlFigureSaver(TDAppContext appContext)
		{
			this.appContext = appContext;
		}
	}
}
