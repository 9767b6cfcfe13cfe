/*
 * A StandardClipboard that stores set data in the inherited content field and records whether it
 * was cut; the paste offset and increment both start at 0.12.
 */
using Meltetix.Clipboard;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Clipboard
{
    public class DrawingClipboard : StandardClipboard
    {
        private float pasteIncrement = 0.12f;
        private float pasteOffset = 0.12f;
        private bool wasCut;

        public override object Data { 
            set => content = value;
        }

        public override bool WasCut { 
            set => wasCut = value;
        }

        public float PasteOffset => pasteOffset;

        public DrawingClipboard()
        {
        }
    }
}
