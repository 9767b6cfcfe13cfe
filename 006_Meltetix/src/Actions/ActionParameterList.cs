using System.Collections.Generic;

namespace Meltetix.Actions {
	/// <summary>
	/// Parameters handed to an action when it is performed.
	/// </summary>
	public class ActionParameterList : List<object> {
	}
}
