using System;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    [Collection("server")]
    public class PositionsTests
    {
        private readonly ServerFixture _server;
        public PositionsTests(ServerFixture server) { _server = server; }

        [Fact]
        public void Probe()
        {
            Main main = AppSession.Start(_server);
            string s = AppSession.Ui(() =>
            {
                main.cashpostionMenuItem.PerformClick();
                Application.DoEvents();
                var c = ctlAccounts.GetInstance(main);
                var b = (Button)c.Controls.Find("btnRefresh", true)[0];
                var bmp = new System.Drawing.Bitmap(b.Width, b.Height); b.DrawToBitmap(bmp, new System.Drawing.Rectangle(0,0,b.Width,b.Height)); bmp.Save("/tmp/pos-scratch/btn.png");
                return b.Bounds + " fore " + b.ForeColor + " back " + b.BackColor + " font " + b.Font + " parentFore " + b.Parent.ForeColor + " ctlFore " + c.ForeColor + " style " + main.m_Style;
            });
            System.IO.File.WriteAllText("/tmp/pos-scratch/probe.txt", s);
        }
    }
}
