namespace GalviZo
{
    public static class FigureFileExtensions
    {
    }
}
