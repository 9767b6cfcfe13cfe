/*
 * Handles one element by its local name, working through the shared context.
 */
using System.Xml;

namespace IxdeRia.Import.SVG
{
	public interface ElementHandler
	{
		void HandleElement(XmlElement aElement, DocumentContext aContext);
	}
}
