using IxdeRia.Graphics.Paths;

namespace IxdeRia.Graphics
{
    public class EWPathIterator : PathIterator
    {
        private readonly EWPath path;
        private int index;

        /// <summary>
        /// Stores aPath as given; a null path is accepted here without a check.
        /// </summary>
        public EWPathIterator(EWPath aPath)
        {
            path = aPath;
        }
    }
}
