using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssView;

#region class: Stylesheet Entry

/// <summary>
/// Pairs a stylesheet with the origin it came from, so the cascade can weigh its rules by source.
/// </summary>
internal sealed class StylesheetEntry
{
    readonly ICssStylesheetData _stylesheetData;
    readonly Origin _origin;

    internal StylesheetEntry( ICssStylesheetData stylesheetData, Origin origin )
    {
        _stylesheetData = stylesheetData;
        _origin = origin;
    }

    internal Origin origin
    {
        get { return _origin; }
    }

    /// <summary>
    /// Rulesets that apply on screen: the top-level ones and those of @media all or screen.
    /// </summary>
    internal List<ICssRulesetData> rulesets
    {
        get { return _stylesheetData.getRulesets( delegate( ICssMedium medium ) { return medium.mediaType == "all" || medium.mediaType == "screen"; } ); }
    }
}

#endregion
