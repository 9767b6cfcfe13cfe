/*
 * Stores a u and v pair, given to the constructor or to the write-only U and V properties.
 */
namespace IxdeRia.Graphics
{
    public class EWVector
    {
        private float u;
        private float v;

        public EWVector()
        {
        }

        public EWVector(float aU, float aV)
        {
            u = aU;
            v = aV;
        }

        public float U { set { u = value; } }

        public float V { set { v = value; } }
    }
}
