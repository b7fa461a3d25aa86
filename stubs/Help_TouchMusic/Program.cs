// Stand-in for the tutorial program, which is another program and not part of this library:
// the bar's Help menu starts HelpFiles\Help_TouchMusic.exe, and this window with one label is
// what it finds there.
using System;
using System.Windows.Forms;

namespace Help_TouchMusic
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Form form = new Form();
            form.Text = "Tutorial";
            Label label = new Label();
            label.Text = "The tutorial program is not part of this library; this window stands in for it.";
            label.Dock = DockStyle.Fill;
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
