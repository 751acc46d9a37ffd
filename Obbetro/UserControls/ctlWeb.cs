using System;
using System.Drawing;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Document tab for a web page (payment pages, links). An embedded browser is not available
    /// under Mono, so the tab shows the address and opens it in the system browser.
    /// </summary>
    public class ctlWeb : UserControl
    {
        public string URL { get; private set; }
        public UrlBrowser PaymentBrowser;

        public ctlWeb(string url, Main main)
        {
            Name = "ctlWeb";
            URL = url;
            PaymentBrowser = new UrlBrowser { Dock = DockStyle.Fill };
            Controls.Add(PaymentBrowser);
            PaymentBrowser.Navigate(url);
        }

        /// <summary>
        /// Shows the address it was sent to, with a button that opens it in the system browser.
        /// </summary>
        public class UrlBrowser : Panel
        {
            private readonly TextBox txtUrl = new TextBox { ReadOnly = true, Dock = DockStyle.Top };
            private readonly Button btnOpen = new Button { Text = "Open in browser", Width = 130, Location = new Point(3, 28) };

            public UrlBrowser()
            {
                Controls.Add(btnOpen);
                Controls.Add(txtUrl);
                btnOpen.Click += (s, e) =>
                {
                    try { System.Diagnostics.Process.Start(txtUrl.Text); }
                    catch (Exception ex) { MessageBox.Show("Unable to open " + txtUrl.Text + ": " + ex.Message, Global.AppName); }
                };
            }

            public void Navigate(string url)
            {
                txtUrl.Text = url;
            }
        }
    }
}
