/*
 * Overrides shape to plot a ring of dots around point a, with the distance from a to b as radius.
 */
using System;
using System.Drawing;

namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Circle around the start point through the mouse.
    /// </summary>
    class Circle : Line
    {
        protected override void shape(Point a, Point b)
        {
            double r = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
            // Eight dots per pixel of radius, at least 8: r = 5 gives 40 dots, r = 0 gives 8 dots
            // all on a.
            int steps = Math.Max(8, (int)(8 * r));
            for (int i = 0; i < steps; i++)
            {
                double angle = 2 * Math.PI * i / steps;
                dot(a.X + (int)Math.Round(r * Math.Cos(angle)), a.Y + (int)Math.Round(r * Math.Sin(angle)));
            }
        }
    }
}
