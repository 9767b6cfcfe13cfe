// Stand-in for MonoTouch.ObjCRuntime.Selector: the name of an Objective-C message.
namespace MonoTouch.ObjCRuntime
{
	public class Selector
	{
		public Selector(string aName) { Name = aName; }
		public string Name { get; private set; }
	}
}
