/*
 * Puts each edit of the user name field into CloudContext.User, ignoring aContext and aFinal.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Browser.Popovers;

namespace Meltetix.TouchDraw.Browser.Actions
{
    public class SetCloudUserAction : ValueAction<string>
    {
        public Type ValueType {get;}

        public SetCloudUserAction()
        {
        }

        public void SetValue(object aContext, string aValue, bool aFinal)
        {
            CloudContext.User = aValue;
        }
    }
}
