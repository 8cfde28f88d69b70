/*
 * Gives a form or button a non-rectangular shape taken from a bitmap. CreateControlRegion sizes
 * the control to the image, shows the image as its background and clips the control to a region
 * built by CalculateControlGraphicsPath. That path is assembled row by row from one-pixel-high
 * rectangles. They cover every pixel whose colour differs from the top-left pixel, which is
 * treated as the transparent colour.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace BrivaDex.library
{
    public class HSImageForm
    {
        /// <summary>
        /// 点阵化界面
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="bitmap">图片</param>
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            try
            {
                // A null control or bitmap does nothing. Any control other than a Form or a Button
                // is only resized, and every exception is swallowed.
                if (control != null && bitmap != null)
                {
                    control.Width = bitmap.Width;
                    control.Height = bitmap.Height;
                    if (control is Form)
                    {
                        Form form = (Form)control;
                        form.Width = control.Width;
                        form.Height = control.Height;
                        form.FormBorderStyle = FormBorderStyle.None;
                        form.BackgroundImage = bitmap;
                        form.BackgroundImageLayout = ImageLayout.Stretch;
                        GraphicsPath path = CalculateControlGraphicsPath(bitmap);
                        // Assigning Region clips the window to the path, so painting and mouse
                        // input outside the shape's pixels do not reach the form.
                        form.Region = new Region(path);
                    }
                    else if (control is Button)
                    {
                        Button btn = (Button)control;
                        btn.Text = "";
                        btn.Cursor = Cursors.Hand;
                        btn.BackgroundImage = bitmap;
                        GraphicsPath path = CalculateControlGraphicsPath(bitmap);
                        btn.Region = new Region(path);
                    }
                }
            }
            catch
            {
            }
        }

        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath graphicsPath = null;
            try
            {
                graphicsPath = new GraphicsPath();
                // Colours are compared for exact equality with this corner pixel. An image whose
                // corner belongs to the shape therefore has that colour cut out everywhere it
                // appears.
                Color colorTransparent = bitmap.GetPixel(0, 0);
                int colorTop = 0;
                for (int rowTop = 0; rowTop < bitmap.Height; rowTop++)
                {
                    colorTop = 0;
                    for (int colTop = 0; colTop < bitmap.Width; colTop++)
                    {
                        if (bitmap.GetPixel(colTop, rowTop) != colorTransparent)
                        {
                            colorTop = colTop;
                            int colRight = colTop;
                            for (colRight = colorTop; colRight < bitmap.Width; colRight++)
                            {
                                if (bitmap.GetPixel(colRight, rowTop) == colorTransparent)
                                    break;
                            }
                            // Example: a row T A A T B, where T is the corner colour, yields
                            // rectangles (1,row,2,1) and (4,row,1,1). A run that reaches the right
                            // edge ends at Width.
                            graphicsPath.AddRectangle(new Rectangle(colorTop, rowTop, colRight - colorTop, 1));
                            // Jumping to colRight skips the run just added, and the loop increment
                            // then steps past the transparent pixel that ended it.
                            colTop = colRight;
                        }
                    }
                }
            }
            catch
            {
            }
            // If an exception occurs, the partly built path is returned, or null if the path
            // itself could not be created.
            return graphicsPath;
        }
    }
}
