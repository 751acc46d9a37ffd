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
                main.stockholdingMenuItem.PerformClick();
                Application.DoEvents();
                var c = ctlDematHoldings.GetInstance(main, null);
                var host = c.Parent;
                string r = "host " + host.ClientSize + " " + host.GetType() + " " + host.Parent.Bounds + " main " + main.ClientSize + " ctl " + c.Bounds + " auto " + c.AutoSize + "\n";
                foreach (Control x in c.Controls[0].Controls) r += x.Name + " " + x.Bounds + " vis " + x.Visible + "\n";
                r += "pnlMain " + c.Controls[0].Bounds + " disp " + c.DisplayRectangle + "\n";
                c.AutoScroll = false; c.PerformLayout(); Application.DoEvents();
                r += "noscroll pnlMain " + c.Controls[0].Bounds + " disp " + c.DisplayRectangle + "\n";
                c.AutoScroll = true; c.AutoSize = false; c.PerformLayout(); Application.DoEvents();
                r += "nosize pnlMain " + c.Controls[0].Bounds + " disp " + c.DisplayRectangle + "\n";
                return r;
            });
            System.IO.File.WriteAllText("/tmp/pos-scratch/probe.txt", s);
        }
    }
}
