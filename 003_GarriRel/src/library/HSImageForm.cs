/*
 * Shapes a form or button to a bitmap. The control takes the bitmap's size and background image,
 * and its clipping region becomes the pixels that differ from the colour at the top-left corner,
 * so that colour shows as transparent. CreateControlRegion sets up the control and calls
 * CalculateControlGraphicsPath to build the region row by row.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace GarriRel.library
{
    public class HSImageForm
    {

        #region CreateControlRegion
        /// <summary>
        /// 创建图片控件
        /// </summary>
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            try
            {
                // A null control or bitmap is ignored; controls other than Form and Button are
                // only resized.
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
                        GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                        form.Region = new Region(graphicsPath);
                    }
                    else if (control is Button)
                    {
                        Button button = (Button)control;
                        button.Text = "";
                        button.Cursor = Cursors.Hand;
                        button.BackgroundImage = bitmap;
                        GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                        button.Region = new Region(graphicsPath);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each row is scanned for runs of pixels unlike the key colour, and every run becomes a
        /// one-pixel-high rectangle. Example: with the key colour at x 0-2 and 6 and other colours
        /// at 3-5, row y adds (3, y, 3, 1) and the scan resumes at x 7. Any exception leaves the
        /// path holding only the rows added so far.
        /// </summary>
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath graphicsPath = null;
            try
            {
                graphicsPath = new GraphicsPath();
                Color color = bitmap.GetPixel(0, 0);
                int x = 0;
                for (int y = 0; y < bitmap.Height; y++)
                {
                    x = 0;
                    for (int i = 0; i < bitmap.Width; i++)
                    {
                        if (bitmap.GetPixel(i, y) != color)
                        {
                            x = i;
                            int j = i;
                            for (j = x; j < bitmap.Width; j++)
                                if (bitmap.GetPixel(j, y) == color)
                                    break;
                            graphicsPath.AddRectangle(new Rectangle(x, y, j - x, 1));
                            i = j;
                        }
                    }
                }
            }
            catch
            {
            }
            return graphicsPath;
        }
        #endregion
    }
}
