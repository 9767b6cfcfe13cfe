/*
 * Copies each value typed into the password field into CloudContext.Password. Intermediate and
 * final edits both count, and aContext is not read.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Browser.Popovers;

namespace Meltetix.TouchDraw.Browser.Actions
{
    public class SetCloudPasswordAction : ValueAction<string>
    {
        public Type ValueType {get;}

        public SetCloudPasswordAction()
        {
        }

        public void SetValue(object aContext, string aValue, bool aFinal)
        {
            CloudContext.Password = aValue;
        }
    }
}
