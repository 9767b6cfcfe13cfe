using TelraVo.ModelCssInterfaces.Data;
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
}

#endregion
