/*
 * Keeps one GraphicsPlatform for the whole process: Register replaces it, and Instance returns it,
 * which is null before the first Register.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Graphics
{
    public static class GraphicsPlaformRegistry
    {
        static GraphicsPlatform _instance;
        public static GraphicsPlatform Instance { get { return _instance; } }
        public static void Register(GraphicsPlatform aGraphicsPlatform)
        {
            _instance = aGraphicsPlatform;
        }
    }
}
