using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Events;
using Meltetix.TouchDraw.User;
using Meltetix.WindowsPhone;
using Meltetix.WindowsPhone.Events;

using Meltetix.TouchDraw.Editor.command;
using Meltetix.TouchDraw.Utilities;

namespace Meltetix.TouchDraw.Loaders
{
	public class XmlFigureLoader : FigureLoader
	{
		private readonly TDAppContext appContext;

		public XmlFigureLoader() :this(null)
		{}

		public XmlFigureLoader(TDAppContext appContext)
		{
			this.appContext = appContext;
		}

	}
}
