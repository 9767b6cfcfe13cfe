/*
 * The three ways a toolbar button can be drawn.
 */
namespace Meltetix.TouchDraw.Editor.Toolbar
{
	public enum RenderState { Normal, Pressed, Selected }
}
