using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Update prompt of Global.UpdateApp: the texts and the "no" caption are set by the caller. Yes
    /// opens the download link and ends the program so that the update can be installed; No closes
    /// the prompt ("Later"), or ends the program when the caller made it "Exit ..." (critical update).
    /// </summary>
    public class Updater : Form
    {
        readonly string _updateLink;
        public Label PiupdaterText1, PiupdaterText2;
        public Button piupdaterYes, piupdaterNo;

        public Updater(string updateLink)
        {
            _updateLink = updateLink;
            Text = Global.AppName + " Update";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ControlBox = false;
            ClientSize = new Size(340, 120);
            PiupdaterText1 = new Label { Location = new Point(12, 12), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            PiupdaterText2 = new Label { Location = new Point(12, 40), AutoSize = true };
            piupdaterYes = new Button { Text = "Download", Location = new Point(12, 80), AutoSize = true };
            piupdaterNo = new Button { Text = "Later", Location = new Point(180, 80), AutoSize = true };
            Controls.AddRange(new Control[] { PiupdaterText1, PiupdaterText2, piupdaterYes, piupdaterNo });
            piupdaterYes.Click += piupdaterYes_Click;
            piupdaterNo.Click += piupdaterNo_Click;
        }

        void piupdaterYes_Click(object sender, EventArgs e)
        {
            // Mono 6 opens no browser for a URL (mono/mono#19836): the link is shown instead.
            try { Process.Start(_updateLink); }
            catch (System.ComponentModel.Win32Exception) { MessageBox.Show("Download the update from " + _updateLink, Global.AppName); }
            Environment.Exit(0);
        }

        void piupdaterNo_Click(object sender, EventArgs e)
        {
            if (piupdaterNo.Text.StartsWith("Exit")) Environment.Exit(0);
            Close();
        }
    }
}
