/*
 * Draws the status images at run time. Each property read creates a new 16 by 16 bitmap: green and
 * Red fill a circle and turn it into an Icon through MakeIcon, and greencheck draws a two-segment
 * check mark and returns the bitmap itself.
 */
using System.Drawing;

namespace Obbetro.Properties
{
    /// <summary>
    /// Status images: plain placeholders drawn in code (a filled circle or a check mark in the
    /// named colour).
    /// </summary>
    internal static class Resources
    {
        internal static Icon green { get { return MakeIcon(Color.LimeGreen); } }

        internal static Icon Red { get { return MakeIcon(Color.Red); } }

        internal static Image greencheck
        {
            get
            {
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Pen pen = new Pen(Color.Green, 2))
                    g.DrawLines(pen, new[] { new Point(2, 8), new Point(6, 12), new Point(14, 3) });
                return bitmap;
            }
        }

        /// <summary>
        /// The circle is inset 2 pixels on each side (12 by 12 inside 16 by 16), so its edge isn't
        /// clipped.
        /// </summary>
        private static Icon MakeIcon(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
                g.FillEllipse(brush, 2, 2, 12, 12);
            return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}
