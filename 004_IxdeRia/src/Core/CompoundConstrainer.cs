using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Constrainer that groups several constrainers and forwards the enabled state to all of them.
    /// </summary>
    public class CompoundConstrainer : PointConstrainer
    {
        private readonly PointConstrainer[] constrainers;

        public CompoundConstrainer(PointConstrainer[] aConstrainers)
        {
            // The array is kept by reference, not copied, so later changes to it by the caller are
            // seen here.
            constrainers = aConstrainers;
        }

        public override bool Enabled
        {
            set
            {
                // Setting Enabled switches every member constrainer on or off together.
                Array.ForEach(constrainers, constrainer => constrainer.Enabled = value);
            }
        }
    }
}
