/*
 * A fixed-size dialog that links a user to a parent, either one pair at a time or in bulk from a
 * file. The constructor fills the parent and user combo boxes from lists held by Main and selects
 * the first entry in each. Single mode sends the chosen pair through Main's _httpCalls, using the
 * assign button's caption as the action. Multiple mode either exports Main's clientMapped lines to
 * a file, or uploads a chosen file to a presigned URL and then posts the names it got back. The
 * radio buttons swap which group box is shown, and closing the form clears the shared instance and
 * disposes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace Obbetro.Forms
{
    public class frmAssignClientDealer : NForm
    {
        /// <summary>
        /// The one live form; GetInstance replaces it and FormClosing sets it back to null.
        /// </summary>
        private static frmAssignClientDealer _instance;
        private Main _main;
        private Label lblClients;
        private ComboBox cboUser;
        private Label lblDealers;
        private ComboBox cboParent;
        internal NButton btnAssign;
        internal NButton btnExport;
        internal NButton btnUpload;
        internal RadioButton rdoSingleAssign;
        internal RadioButton rdoMultiAssign;
        private NGroupBox grpBoxSingleAssign;
        private NGroupBox grpBoxMultiAssign;
        /// <summary>
        /// Path of the last export; only btnExport_Click writes it.
        /// </summary>
        string fileName = string.Empty;

        private frmAssignClientDealer(Main main)
        {
            // The icon is set only when the file exists, so a missing icon path leaves the default
            // icon.
            FileInfo fileInfo = new FileInfo(Global.IconPath);
            if (fileInfo.Exists)
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);

            InitializeComponent();
          
            _main = main;

            if (Main.NevronPalette != null)
                ApplyPalette(Main.NevronPalette);

            // The Contains check keeps duplicates out; both boxes are Sorted, so index 0 is the
            // alphabetically first name, not the first one in the list.
            foreach (string p in _main.AllUsersExceptClient)
            {
                if (!cboParent.Items.Contains(p))
                    cboParent.Items.Add(p);
            }

            if (cboParent.Items.Count > 0)
                cboParent.SelectedIndex = 0;
            
            foreach (string p in _main._allUsers)
            {
                if (!cboUser.Items.Contains(p))
                    cboUser.Items.Add(p);
            }

            if (cboUser.Items.Count > 0)
                cboUser.SelectedIndex = 0;

            KeyPreview = true;
            KeyDown += frmAssignClientDealer_KeyDown;
            // Starts in single mode, matching rdoSingleAssign being checked in the designer.
            grpBoxMultiAssign.Visible = false;
        }

        /// <summary>
        /// Every call returns a new form, so the lists are reloaded from main; an existing form is
        /// disposed first, which also saves its position.
        /// </summary>
        public static frmAssignClientDealer GetInstance(Main main)
        {
            if (_instance == null)
                _instance = new frmAssignClientDealer(main);
            else
            {
                _instance.Dispose(true);
                _instance = new frmAssignClientDealer(main);
            }
            return _instance;
        }

        private void frmAssignClientDealer_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
                case Keys.Return:
                    btnAssign.PerformClick();
                    break;
            }
        }

        private void frmAssignClientDealer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close raised off the UI thread is posted back to it before the form is touched.
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => frmAssignClientDealer_FormClosing(sender, e)));
                return;
            }

            // Clearing _instance makes the next GetInstance build a new form rather than dispose
            // this one a second time.
            Hide();
            _instance = null;
            Dispose();
        }

        private void cboSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e);
        }

        /// <summary>
        /// Type-ahead for a sorted combo box. Backspace with the caret at 0 or 1 empties the text;
        /// other backspaces keep their default behaviour. For any other key, the search key is the
        /// text before the selection plus the typed character. For example, typing "l" after "a"
        /// has auto-completed to a selected "lice" gives "al". If FindString finds a match, that
        /// item is selected and the completed tail is highlighted. Each non-backspace press is
        /// marked handled, so typing alone never inserts a character that matches no item.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Back)
            {
                if (!(xcb.SelectionStart > 1))
                {
                    xcb.Text = "";
                }
            }
            else
            {
                // Makes sure the Substring below stays in range.
                if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0) return;

                string key;
                if (xcb.SelectionLength == 0)
                {
                    key = xcb.Text + e.KeyChar;
                }
                else
                {
                    key = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
                }

                int foundIndex = xcb.FindString(key);
                if (foundIndex != -1)
                {
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = foundIndex;
                    xcb.SelectionStart = key.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
        
        /// <summary>
        /// The button caption picks the call; the designer sets it to "Assign", and any caption
        /// other than "Assign" or "Unassign" does nothing.
        /// </summary>
        private void btnAssign_Click(object sender, EventArgs e)
        {
            if (cboParent.SelectedItem == null) return;
            if (cboUser.SelectedItem == null) return;

            // The trimmed Text is sent, not SelectedItem; the null checks above only ensure that
            // something is selected.
            string admin = cboParent.Text.Trim();
            string client = cboUser.Text.Trim();

            switch (btnAssign.Text.Trim())
            {
                case "Assign":
                    {
                        string retStr = _main._httpCalls.AssignClientToDealer(admin, client);
                        MessageBox.Show(retStr, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                case "Unassign":
                    {
                        string retStr = _main._httpCalls.UnAssignClientFromDealer(admin, client);
                        MessageBox.Show(retStr, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes one line per clientMapped entry as plain text, whichever filter is chosen;
        /// cancelling the dialog writes nothing.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "CSV files (*.csv)|*.csv|XML files (*.xml)|*.xml";
            StringBuilder clientDealers = new StringBuilder();
            foreach (string clientDealer in _main.clientMapped)
            {
                clientDealers.AppendLine(clientDealer);
            }

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                fileName = sfd.FileName;
                File.WriteAllText(fileName, clientDealers.ToString());
                MessageBox.Show("Exported successfully", "Exported to Excel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Bulk path, in order: ask the server for a name triple for the fixed name
        /// "AssignClientDealer.csv" (whatever the local file is called), read the local file, PUT
        /// its bytes to the presigned URL, and post the two names only if that PUT returns "OK".
        /// The lowercased assign caption is sent as the action. A message is shown only when the
        /// response equals the expected success text; any other response is not shown.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            FileDialog fileOpenDlg = new OpenFileDialog();
            fileOpenDlg.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";

            if (fileOpenDlg.ShowDialog() == DialogResult.OK)
            {
                string format1 = Path.GetExtension(fileOpenDlg.FileName);
                Tuple<string, string, string> fileAndUrl = _main._httpCalls.PostS3Filename("AssignClientDealer.csv");
                string filenameAssociated = fileAndUrl.Item1;
                string viewFilenameAssociated = fileAndUrl.Item2;
                string presignedPutUrlAssociated = fileAndUrl.Item3;
                byte[] contentAssociated = GetBinaryFile(fileOpenDlg.FileName); // File content.
                // An unreadable file ends the upload here without any message.
                if (contentAssociated == null) return;
                string retStr = _main._httpCalls.PUTS3FileContent(presignedPutUrlAssociated, contentAssociated);
                if (retStr == "OK")
                {
                    string response = _main._httpCalls.PutAssignClientDealer(filenameAssociated, viewFilenameAssociated, btnAssign.Text.ToLower());
                    if (response == "user mapping file uploaded successfully")
                    {
                        MessageBox.Show(response);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole file with a single Read call; any exception leaves the result null.
        /// </summary>
        private byte[] GetBinaryFile(string filename)
        {
            byte[] bytes = null;
            try
            {
                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, (int)stream.Length);
                }
            }
            catch (Exception)
            {
            }
            return bytes;
        }

        /// <summary>
        /// Both radio handlers run on a single switch and reach the same state. The multiple group
        /// is moved onto the single group's location so it fills the same spot, because the
        /// designer places it elsewhere.
        /// </summary>
        private void rdoSingleAssign_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoSingleAssign.Checked)
            {
                grpBoxSingleAssign.Visible = true;
                grpBoxMultiAssign.Visible = false;
            }
            else
            {
                grpBoxMultiAssign.Visible = true;
                grpBoxSingleAssign.Visible = false;
                grpBoxMultiAssign.Location = grpBoxSingleAssign.Location;
            }
        }

        private void rdoMultiAssign_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoMultiAssign.Checked)
            {
                grpBoxMultiAssign.Visible = true;
                grpBoxSingleAssign.Visible = false;
                grpBoxMultiAssign.Location = grpBoxSingleAssign.Location;
            }
            else
            {
                grpBoxSingleAssign.Visible = true;
                grpBoxMultiAssign.Visible = false;
            }
        }

        /// <summary>
        /// The form position is stored in settings on every dispose, including the one GetInstance
        /// triggers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Point p = this.Location;
            Properties.Settings.Default.LastPositionAssignUser = p;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.lblClients = new System.Windows.Forms.Label();
            this.cboUser = new System.Windows.Forms.ComboBox();
            this.lblDealers = new System.Windows.Forms.Label();
            this.cboParent = new System.Windows.Forms.ComboBox();
            this.btnAssign = new Nevron.UI.WinForm.Controls.NButton();
            this.btnExport = new Nevron.UI.WinForm.Controls.NButton();
            this.btnUpload = new Nevron.UI.WinForm.Controls.NButton();
            this.rdoSingleAssign = new System.Windows.Forms.RadioButton();
            this.rdoMultiAssign = new System.Windows.Forms.RadioButton();
            this.grpBoxSingleAssign = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.grpBoxMultiAssign = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.grpBoxSingleAssign.SuspendLayout();
            this.grpBoxMultiAssign.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblClients
            // 
            this.lblClients.AutoSize = true;
            this.lblClients.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClients.Location = new System.Drawing.Point(167, 26);
            this.lblClients.Name = "lblClients";
            this.lblClients.Size = new System.Drawing.Size(33, 15);
            this.lblClients.TabIndex = 61;
            this.lblClients.Text = "User";
            // 
            // cboUser
            // 
            this.cboUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboUser.FormattingEnabled = true;
            this.cboUser.Location = new System.Drawing.Point(170, 49);
            this.cboUser.Name = "cboUser";
            this.cboUser.Size = new System.Drawing.Size(121, 23);
            this.cboUser.Sorted = true;
            this.cboUser.TabIndex = 60;
            this.cboUser.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSearch_KeyPress);
            // 
            // lblDealers
            // 
            this.lblDealers.AutoSize = true;
            this.lblDealers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDealers.Location = new System.Drawing.Point(15, 26);
            this.lblDealers.Name = "lblDealers";
            this.lblDealers.Size = new System.Drawing.Size(43, 15);
            this.lblDealers.TabIndex = 59;
            this.lblDealers.Text = "Parent";
            // 
            // cboParent
            // 
            this.cboParent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboParent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboParent.FormattingEnabled = true;
            this.cboParent.Location = new System.Drawing.Point(15, 49);
            this.cboParent.Name = "cboParent";
            this.cboParent.Size = new System.Drawing.Size(121, 23);
            this.cboParent.Sorted = true;
            this.cboParent.TabIndex = 58;
            this.cboParent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSearch_KeyPress);
            // 
            // btnAssign
            // 
            this.btnAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssign.Location = new System.Drawing.Point(305, 47);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnAssign.Size = new System.Drawing.Size(121, 23);
            this.btnAssign.TabIndex = 84;
            this.btnAssign.Text = "Assign";
            this.btnAssign.UseVisualStyleBackColor = false;
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(14, 38);
            this.btnExport.Name = "btnExport";
            this.btnExport.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnExport.Size = new System.Drawing.Size(121, 23);
            this.btnExport.TabIndex = 85;
            this.btnExport.Text = "Export All Clients";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpload.Location = new System.Drawing.Point(156, 38);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnUpload.Size = new System.Drawing.Size(115, 23);
            this.btnUpload.TabIndex = 86;
            this.btnUpload.Text = "Assign && Upload";
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // rdoSingleAssign
            // 
            this.rdoSingleAssign.AutoSize = true;
            this.rdoSingleAssign.Checked = true;
            this.rdoSingleAssign.Location = new System.Drawing.Point(25, 13);
            this.rdoSingleAssign.Name = "rdoSingleAssign";
            this.rdoSingleAssign.Size = new System.Drawing.Size(99, 19);
            this.rdoSingleAssign.TabIndex = 87;
            this.rdoSingleAssign.TabStop = true;
            this.rdoSingleAssign.Text = "Single Assign";
            this.rdoSingleAssign.UseVisualStyleBackColor = true;
            this.rdoSingleAssign.CheckedChanged += new System.EventHandler(this.rdoSingleAssign_CheckedChanged);
            // 
            // rdoMultiAssign
            // 
            this.rdoMultiAssign.AutoSize = true;
            this.rdoMultiAssign.Location = new System.Drawing.Point(144, 13);
            this.rdoMultiAssign.Name = "rdoMultiAssign";
            this.rdoMultiAssign.Size = new System.Drawing.Size(108, 19);
            this.rdoMultiAssign.TabIndex = 88;
            this.rdoMultiAssign.TabStop = true;
            this.rdoMultiAssign.Text = "Multiple Assign";
            this.rdoMultiAssign.UseVisualStyleBackColor = true;
            this.rdoMultiAssign.CheckedChanged += new System.EventHandler(this.rdoMultiAssign_CheckedChanged);
            // 
            // grpBoxSingleAssign
            // 
            this.grpBoxSingleAssign.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxSingleAssign.Controls.Add(this.lblDealers);
            this.grpBoxSingleAssign.Controls.Add(this.cboParent);
            this.grpBoxSingleAssign.Controls.Add(this.cboUser);
            this.grpBoxSingleAssign.Controls.Add(this.lblClients);
            this.grpBoxSingleAssign.Controls.Add(this.btnAssign);
            this.grpBoxSingleAssign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpBoxSingleAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxSingleAssign.Location = new System.Drawing.Point(25, 53);
            this.grpBoxSingleAssign.Name = "grpBoxSingleAssign";
            this.grpBoxSingleAssign.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.grpBoxSingleAssign.Size = new System.Drawing.Size(434, 98);
            this.grpBoxSingleAssign.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Default;
            this.grpBoxSingleAssign.TabIndex = 89;
            this.grpBoxSingleAssign.TabStop = false;
            this.grpBoxSingleAssign.Text = "Assign Client";
            // 
            // grpBoxMultiAssign
            // 
            this.grpBoxMultiAssign.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxMultiAssign.Controls.Add(this.btnExport);
            this.grpBoxMultiAssign.Controls.Add(this.btnUpload);
            this.grpBoxMultiAssign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpBoxMultiAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxMultiAssign.Location = new System.Drawing.Point(200, -2);
            this.grpBoxMultiAssign.Name = "grpBoxMultiAssign";
            this.grpBoxMultiAssign.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.grpBoxMultiAssign.Size = new System.Drawing.Size(310, 98);
            this.grpBoxMultiAssign.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Default;
            this.grpBoxMultiAssign.TabIndex = 90;
            this.grpBoxMultiAssign.TabStop = false;
            this.grpBoxMultiAssign.Text = "Multiple Upload";
            // 
            // frmAssignClientDealer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 171);
            this.Controls.Add(this.grpBoxMultiAssign);
            this.Controls.Add(this.grpBoxSingleAssign);
            this.Controls.Add(this.rdoMultiAssign);
            this.Controls.Add(this.rdoSingleAssign);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmAssignClientDealer";
            this.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.SystemMenu = false;
            this.Text = "Assign User";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAssignClientDealer_FormClosing);
            this.grpBoxSingleAssign.ResumeLayout(false);
            this.grpBoxSingleAssign.PerformLayout();
            this.grpBoxMultiAssign.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
