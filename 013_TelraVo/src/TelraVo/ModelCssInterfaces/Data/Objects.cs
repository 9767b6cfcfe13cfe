/*
 * Interfaces for the cascade's working data. A stylesheet hands out the rulesets whose media a
 * predicate accepts. Each ruleset tests an element against its selectors and carries its
 * declarations and pseudo-elements. Each declaration pairs a property name with a relative value
 * and an important flag.
 */
using System;
using System.Collections.Generic;

using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;

namespace TelraVo.ModelCssInterfaces.Data
{
    public interface ICssDeclarationData
    {
        bool important { get; }
        string property { get; }
        ICssRelativeValue expression { get; }
    }

    public interface ICssDeclarationsData
    {
        IEnumerable<ICssDeclarationData> enumerated { get; }
    }

    public interface ICssPseudoElementData
    {
        ICssPseudoElementData append(ICssPseudoElementData rhs);
        /// <summary>
        /// Stylesheets calls this on a set built from the full pseudo-element list, passing the
        /// caller's predicate.
        /// </summary>
        ICssPseudoElementData select(PseudoElements predicate);
        bool contains(string pseudoElement);
    }

    /// <summary>
    /// Weight of a matching selector in the cascade; a greater one wins.
    /// </summary>
    public interface ICssSpecificityData : IComparable<ICssSpecificityData>
    {
    }

    public interface ICssRulesetData
    {
        ICssSpecificityData matchesSelectors(IDomElement domElement, ICssPseudoElementData pseudoElements);
        bool siblingElementsAreSignificant { get; }
        ICssPseudoElementData pseudoElements { get; }
        ICssDeclarationsData declarations { get; }
    }

    public interface ICssStylesheetData
    {
        List<ICssRulesetData> getRulesets(Predicate<ICssMedium> isMedium);
    }
}
