/*
 * A picture held as an array of drawing commands, with bounds and an optional hash. Draw runs each
 * command in order, handing it the canvas, zoom and pixels per unit.
 */
using System.IO;
using IxdeRia.Graphics;

namespace IxdeRia.Graphics
{
    public class BinaryPicture : EWPicture
    {
        private readonly float x;
        private readonly float y;
        private readonly float width;
        private readonly float height;
        private readonly DrawingCommand[] commands;
        private readonly string hash;

        public BinaryPicture(byte[] bytes, string hash = null)
        {
            this.hash = hash;
        }

        public float X => x;

        public float Y => y;

        public float Width => width;

        public float Height => height;

        public void Save(Stream stream)
        {
        }

        public void Draw(EWCanvas canvas, float zoom, float ppu) {
            foreach (var command in commands) {
                command(canvas, zoom, ppu);
            }
        }
    }
}
