using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Meltetix.Actions {
	/// <summary>
	/// Values the action interfaces keep for an action (its name, source, last value) outside the
	/// implementing class. They live as long as the action does.
	/// </summary>
	internal static class ActionAttachments {
		private static readonly ConditionalWeakTable<object, Dictionary<string, object>> attachments = new ConditionalWeakTable<object, Dictionary<string, object>>();

		public static object Get(object aAction, string aKey) {
			Dictionary<string, object> vValues;
			object vValue;
			return attachments.TryGetValue(aAction, out vValues) && vValues.TryGetValue(aKey, out vValue) ? vValue : null;
		}

		public static void Set(object aAction, string aKey, object aValue) {
			attachments.GetOrCreateValue(aAction)[aKey] = aValue;
		}
	}
}
