/*
 * Builds declaration data from parsed terms. The overloads differ in whether extra terms follow or
 * a ready value is given. The interface also tells whether a term is a length, which
 * ShorthandTermHolder asks of a declaration's first term.
 */
using System.Collections.Generic;

using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;

namespace TelraVo.ModelCssProperties
{
    public interface IDeclarationFactory
    {
        ICssDeclarationData create(string property, ICssExpressionTerm term, IEnumerable<ICssExpressionExtraTerm> extraTerms, bool important);
        ICssDeclarationData create(string property, ICssRelativeValue defaultCssValue, bool important);
        ICssDeclarationData create(string property, ICssExpressionTerm term, bool important);
        bool isLength(ICssExpressionTerm term);
    }
}
