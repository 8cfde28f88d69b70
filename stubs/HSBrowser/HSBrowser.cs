// Stand-in for HSBrowser.exe, the maker's bank browser: a plain window placed and titled from the one argument the
// client passes (url,title,left,top,width,height) that shows the address it was given; it ends when closed.
using System;
using System.Drawing;
using System.Windows.Forms;

static class HSBrowser
{
    [STAThread]
    static void Main(string[] args)
    {
        string[] a = string.Join(" ", args).Split(',');
        Form form = new Form { Text = a[1], StartPosition = FormStartPosition.Manual };
        form.Bounds = new Rectangle(int.Parse(a[2]), int.Parse(a[3]), int.Parse(a[4]), int.Parse(a[5]));
        form.Controls.Add(new TextBox { Text = a[0], Dock = DockStyle.Top, ReadOnly = true });
        Application.Run(form);
    }
}
