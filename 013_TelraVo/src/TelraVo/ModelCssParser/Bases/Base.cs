/*
 * Abstract base implementing IOutput; both the printing and the emptiness test are left to
 * subclasses.
 */
using TelraVo.ModelCssParser.Printable;

namespace TelraVo.ModelCssParser.Bases
{
    internal abstract class Base : IOutput
    {
        public abstract void toString(Output output);
        public abstract bool isEmpty { get; }
    }
}
