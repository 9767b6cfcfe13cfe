using System;
using Meltetix.TouchDraw.Editor;
using IxdeRia.Core;
using Meltetix.Services.Cloud;
using Meltetix.Actions;

namespace Meltetix.TouchDraw.Browser.Actions
{
	/// <summary>
	/// Sets the address of a new cloud connection; run as a contextual action, it starts that
	/// address at the cloud service's.
	/// </summary>
	public class SetCloudUrlAction: ValueAction<string>, ContextualAction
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
			CloudContext.URL = aValue;
		}

		public void Invoke(object aContext)
		{
			SetValue(aContext, CloudService.BaseUri, true);
		}
	}
}
