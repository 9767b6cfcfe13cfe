/*
 * Two export switches that write straight into the static ExportContext, one for always including
 * images and one for shifting pixels; both ignore the context and the final flag, so every call
 * changes the shared setting at once.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Gallery;
using Meltetix.TouchDraw.Export;

namespace Meltetix.TouchDraw.Export.Actions
{
	public class AlwaysIncludeImages: ValueAction<bool>, ContextSensitive
	{
		public System.Type ValueType
		{
			get
			{
				return typeof(TDGalleryExporter);
			}
		}

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			ExportContext.AlwaysIncludeImages = aValue;
		}
	}

	public class ShiftPixelsAction: ValueAction<bool>, ContextSensitive
	{
		public System.Type ValueType
		{
			get
			{
				return typeof(TDGalleryExporter);
			}
		}

		public void SetValue(object aContext, bool aValue, bool aFinal)
		{
			ExportContext.ShiftPixels = aValue;
		}
	}
}
