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

        public float U { get { return u; } set { u = value; } }

        public float V { get { return v; } set { v = value; } }
    }
}
