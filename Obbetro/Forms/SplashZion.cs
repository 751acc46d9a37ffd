using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Shown while the main window loads its contracts; Main closes it when they are read.
    /// Shows the broker's splash image when it ships, else the application name.
    /// </summary>
    public class SplashZion : Form
    {
        public SplashZion(Main main)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(45, 45, 48);
            ClientSize = new Size(420, 220);
            if (File.Exists(Global.Splash))
            {
                Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = Image.FromFile(Global.Splash), SizeMode = PictureBoxSizeMode.Zoom });
            }
            else
            {
                Controls.Add(new Label { Dock = DockStyle.Fill, Text = Global.AppName + "\r\nLoading contracts...", TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White, Font = new Font(Font.FontFamily, 16F) });
            }
        }
    }
}
