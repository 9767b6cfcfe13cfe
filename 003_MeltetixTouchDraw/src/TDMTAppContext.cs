/*
 * A subclass of TDAppContext that adds nothing beyond an empty constructor.
 */
namespace Meltetix.TouchDraw {
	public class TDMTAppContext : TDAppContext{
		
		public TDMTAppContext() {
		}
	}
}
