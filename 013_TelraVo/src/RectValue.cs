/*
 * Four sides of a rect value, in the order top, right, bottom, left; they are either given
 * directly or read as the terms at positions 0 to 3 of an expression.
 */
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssView.Terms;

internal sealed class RectValue : ICssRect
{
    ICssPrimitiveValue _top;
    ICssPrimitiveValue _right;
    ICssPrimitiveValue _bottom;
    ICssPrimitiveValue _left;

    internal RectValue(ICssPrimitiveValue t, ICssPrimitiveValue r, ICssPrimitiveValue b, ICssPrimitiveValue l)
    {
        _top=t;
        _right=r;
        _bottom=b;
        _left=l;
    }

    /// <summary>
    /// The term positions follow the side order of rect(top, right, bottom, left).
    /// </summary>
    internal RectValue(ICssExpression expr)
    {
        _top=CssValueTerms.termValue(expr, 0);
        _right=CssValueTerms.termValue(expr, 1);
        _bottom=CssValueTerms.termValue(expr, 2);
        _left=CssValueTerms.termValue(expr, 3);
    }

    public ICssPrimitiveValue top
    {
        get { return _top; }
    }

    public ICssPrimitiveValue right
    {
        get { return _right; }
    }

    public ICssPrimitiveValue bottom
    {
        get { return _bottom; }
    }

    public ICssPrimitiveValue left
    {
        get { return _left; }
    }
}
