/*
 * Chains several point constrainers into one, running each member's ConstrainPoint in array order
 * on the previous result.
 */
using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public class CompoundConstrainer : PointConstrainer
    {
        private readonly PointConstrainer[] constrainers;

        public CompoundConstrainer(PointConstrainer[] aConstrainers)
        {
            constrainers = aConstrainers;
            // Each member works on the point the one before it gave.
            ConstrainImpl = p =>
            {
                EWImmutablePoint vPoint = p;
                foreach (PointConstrainer vConstrainer in constrainers)
                {
                    vPoint = vConstrainer.ConstrainPoint(vPoint.x, vPoint.y);
                }
                return vPoint;
            };
        }

        public override bool Enabled
        {
            set
            {
                // Only the members' flags change; the compound's own flag stays as it was. Its
                // loop therefore still runs, and disabled members pass points through unchanged.
                Array.ForEach(constrainers, constrainer => constrainer.Enabled = value);
            }
        }
    }
}
