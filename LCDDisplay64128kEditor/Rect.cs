using System.Drawing;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Rectangle outline between the start point and the mouse.
    /// </summary>
    class Rect : Line
    {
        protected override void shape(Point a, Point b)
        {
            base.shape(a, new Point(b.X, a.Y));
            base.shape(new Point(b.X, a.Y), b);
            base.shape(b, new Point(a.X, b.Y));
            base.shape(new Point(a.X, b.Y), a);
        }
    }
}
