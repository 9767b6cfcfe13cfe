using System.Threading.Tasks;
using Meltetix.Actions;
using Meltetix.TouchDraw.Library;
using Meltetix.TouchDraw.Util;
using Meltetix.MonoTouch.App;
using IxdeRia.Persistence;
using Meltetix.TouchDraw.Actions.Shutdown;

namespace Meltetix.TouchDraw.Actions.Startup
{
	/// <summary>
	/// Startup action that runs asynchronously and depends on context, for restoring autosaved
	/// drawings.
	/// </summary>
	public class RestoreAutosaves : AsyncContextualAction, ContextSensitive
	{
		public RestoreAutosaves()
		{
		}

		/// <summary>
		/// Brings back the drawings whose autosaved copies the last run left.
		/// </summary>
		public Task InvokeAsync(object aContext)
		{
			return Task.Run(AutosaveUtil.RestoreAnyAutosaves);
		}
	}
}
