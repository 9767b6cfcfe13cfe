/*
 * Red, green and blue components of a color, given directly or read as the first three terms of an
 * expression; the components never change once set.
 */
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssView.Terms;

internal sealed class RgbColorValue : ICssRgbColor
{
    readonly ICssPrimitiveValue _red;
    readonly ICssPrimitiveValue _green;
    readonly ICssPrimitiveValue _blue;

    internal RgbColorValue(ICssPrimitiveValue red, ICssPrimitiveValue green, ICssPrimitiveValue blue )
    {
        _red=red;
        _green=green;
        _blue=blue;
    }

    internal RgbColorValue(ICssExpression expr)
    {
        _red = CssValueTerms.termValue(expr, 0);

        _green = CssValueTerms.termValue(expr, 1);

        _blue = CssValueTerms.termValue(expr, 2);
    }

    public ICssPrimitiveValue red
    {
        get { return _red; }
    }

    public ICssPrimitiveValue green
    {
        get { return _green; }
    }

    public ICssPrimitiveValue blue
    {
        get { return _blue; }
    }
}
