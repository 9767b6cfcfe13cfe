/*
 * Turns an image with embedded base64 data into an image figure, placed from x, y, width and
 * height through the transforms; any other image gives no figure.
 */
using System;
using System.Xml;
using IxdeRia.Graphics;
using IxdeRia.Figures;

namespace IxdeRia.Import.SVG.Handlers
{
	public class ImageHandler : AbstractShapeElementHandler
	{
		public readonly string XLINK_NAMESPACE = "http://www.w3.org/1999/xlink";

		/// <summary>
		/// Only images held in the document as base64 data URIs are read; without width and height
		/// the image keeps its own size.
		/// </summary>
		public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
		{
			String vHref = aElement.GetAttribute("href", XLINK_NAMESPACE);
			vHref = vHref.Length > 0 ? vHref : aElement.GetAttribute("href");
			int vComma = vHref.IndexOf(',');
			// Example: data:image/png;base64,... has ;base64 before the first comma and passes; a
			// file name, or a data URI without base64, returns null.
			if (!vHref.StartsWith("data:") || vComma < 0 || !vHref.Substring(0, vComma).EndsWith(";base64"))
			{
				return null;
			}
			// Badly encoded data makes Convert.FromBase64String throw a FormatException, which
			// leaves this handler.
			ImageFigure vFigure = new ImageFigure(Convert.FromBase64String(vHref.Substring(vComma + 1)));
			SetBounds(vFigure, aContext, ParseLength(aElement.GetAttribute("x"), aContext.Width), ParseLength(aElement.GetAttribute("y"), aContext.Height),
			          aElement.HasAttribute("width") ? ParseLength(aElement.GetAttribute("width"), aContext.Width) : vFigure.Width,
			          aElement.HasAttribute("height") ? ParseLength(aElement.GetAttribute("height"), aContext.Height) : vFigure.Height);
			return vFigure;
		}
	}
}
