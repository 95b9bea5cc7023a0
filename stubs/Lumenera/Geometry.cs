// Stand-in for Lumenera.Geometry.Rectangle of the LuCam camera SDK's .NET API (an image area),
// with only the members the program uses.
namespace Lumenera.Geometry
{
    public class Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }
}
