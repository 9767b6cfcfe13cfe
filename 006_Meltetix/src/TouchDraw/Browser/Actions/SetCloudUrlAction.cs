using System;
using Meltetix.TouchDraw.Editor;
using IxdeRia.Core;
using Meltetix.Services.Cloud;
using Meltetix.Actions;

namespace Meltetix.TouchDraw.Browser.Actions
{
	public class SetCloudUrlAction: ValueAction<string>, ContextSensitive
	{
		public Type ValueType
		{
			get
			{
				// The context type is TDApp, so the context passed to SetValue is expected to be
				// the app.
				return typeof(TDApp);
			}
		}

		public SetCloudUrlAction()
		{
		}

		public void SetValue(object aContext, string aValue, bool aFinal)
		{
		}
	}
}
