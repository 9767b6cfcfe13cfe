/*
 * Writes every edit of the title field, final or not, into CloudContext.Title, where the connect
 * action later checks it.
 */
using System;
using Meltetix.Actions;
using Meltetix.TouchDraw.Browser.Popovers;

namespace Meltetix.TouchDraw.Browser.Actions
{
    public class SetCloudTitleAction : ValueAction<string>
    {
        public Type ValueType {get;}

        public SetCloudTitleAction()
        {
        }

        public void SetValue(object aContext, string aValue, bool aFinal)
        {
            CloudContext.Title = aValue;
        }
    }
}
