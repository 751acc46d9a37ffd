namespace Obbetro.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class BlockUnBlockUser : Form
    {
        private Main _main;

        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClick;
        private System.Windows.Forms.GroupBox grpbxUserInfo;
        private System.Windows.Forms.Button btnUnblockReset;
        private System.Windows.Forms.RadioButton rdoUnblock;
        private System.Windows.Forms.RadioButton rdoActive;
        private System.Windows.Forms.Label lblStatus;
        private System.ComponentModel.IContainer components = null;

        public BlockUnBlockUser(Main frmMain)
        {
            InitializeComponent();

            _main = frmMain;
            var fInfo = new System.IO.FileInfo(Global.IconPath);
            if (fInfo.Exists)
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);

            btnClick.Visible = false;
            btnUnblockReset.Visible = false;
            this.Size = new System.Drawing.Size(279, 140);
            
        }

        private void btnClick_Click(object sender, EventArgs e)
        {
            var action = "";
            if(string.IsNullOrEmpty(txtUserId.Text))
            {
                MessageBox.Show("Please enter user id and proceed");
                return;
            }

            var userId = txtUserId.Text.Trim().ToUpper();

            if(!rdoActive.Checked && !rdoUnblock.Checked)
            {
                MessageBox.Show("Choose one of the option");
                return;
            }

            if (rdoActive.Checked)
            {
                action = rdoActive.Text.ToLower();
            }
            else if(rdoUnblock.Checked)
            {
                action = rdoUnblock.Text.ToLower();
                rdoActive.Checked = false;
                rdoActive.Enabled = false;
            }

            var result = _main._httpCalls.BlockUnBlockRequest(userId, action);
        }

        /// <summary>
        /// Unblocks the user and resets their two-factor questions, which they set again at the
        /// next login.
        /// </summary>
        private void btnUnblockReset_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtUserId.Text))
            {
                MessageBox.Show("Please enter user id and proceed");
                return;
            }

            var userId = txtUserId.Text.Trim().ToUpper();
            if (_main._httpCalls.BlockUnBlockRequest(userId, rdoActive.Text.ToLower()))
                _main._httpCalls.Reset2faPassword(userId);
        }

        private void rdoActive_CheckedChanged(object sender, EventArgs e)
        {

            this.Size = new System.Drawing.Size(279, 190);
            btnClick.Visible = true;
            btnUnblockReset.Visible = true;
            btnClick.Text = "Unblock";
            rdoActive.ForeColor = Color.Green;
            if(rdoActive.Checked)
            {
                rdoUnblock.Checked = false;
                rdoUnblock.ForeColor = Color.Gray;
            }
        }

        private void rdoUnblock_CheckedChanged(object sender, EventArgs e)
        {
            this.Size = new System.Drawing.Size(279, 190);
            btnClick.Visible = true;
            btnUnblockReset.Visible = true;
            btnClick.Text = "Block";
            rdoUnblock.ForeColor = Color.Red;
            if(rdoUnblock.Checked)
            {
                rdoActive.Checked = false;
                rdoActive.ForeColor = Color.Gray;
            }
        }

        private void txtUserId_KeyPress(object sender, KeyPressEventArgs e)
        {
            rdoActive.Enabled = true;
            if(e.KeyChar == (char)Keys.Back)
            {
                rdoActive.Checked = false;
                rdoActive.ForeColor = Color.Green;
                rdoUnblock.Checked = false;
                rdoUnblock.ForeColor = Color.Red;
            }
        }
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.

        private void InitializeComponent()
        {
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClick = new System.Windows.Forms.Button();
            this.grpbxUserInfo = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.rdoUnblock = new System.Windows.Forms.RadioButton();
            this.rdoActive = new System.Windows.Forms.RadioButton();
            this.btnUnblockReset = new System.Windows.Forms.Button();
            this.grpbxUserInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtUserId
            // 
            this.txtUserId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserId.Location = new System.Drawing.Point(84, 25);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(127, 20);
            this.txtUserId.TabIndex = 0;
            this.txtUserId.KeyPress += new KeyPressEventHandler(txtUserId_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(29, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "User id*";
            // 
            // btnClick
            // 
            this.btnClick.Location = new System.Drawing.Point(157, 113);
            this.btnClick.Name = "btnClick";
            this.btnClick.Size = new System.Drawing.Size(70, 20);
            this.btnClick.TabIndex = 3;
            this.btnClick.Text = "Unblock";
            this.btnClick.UseVisualStyleBackColor = true;
            this.btnClick.Click += new System.EventHandler(this.btnClick_Click);
            // 
            // grpbxUserInfo
            // 
            this.grpbxUserInfo.Controls.Add(this.lblStatus);
            this.grpbxUserInfo.Controls.Add(this.rdoUnblock);
            this.grpbxUserInfo.Controls.Add(this.rdoActive);
            this.grpbxUserInfo.Controls.Add(this.label1);
            this.grpbxUserInfo.Controls.Add(this.txtUserId);
            this.grpbxUserInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.grpbxUserInfo.Location = new System.Drawing.Point(12, 12);
            this.grpbxUserInfo.Name = "grpbxUserInfo";
            this.grpbxUserInfo.Size = new System.Drawing.Size(239, 87);
            this.grpbxUserInfo.TabIndex = 4;
            this.grpbxUserInfo.TabStop = false;
            this.grpbxUserInfo.Text = "User Info";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatus.Location = new System.Drawing.Point(31, 55);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(41, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status*";
            // 
            // rdoUnblock
            // 
            this.rdoUnblock.AutoSize = true;
            this.rdoUnblock.ForeColor = Color.Red;
            this.rdoUnblock.Location = new System.Drawing.Point(143, 52);
            this.rdoUnblock.Name = "rdoUnblock";
            this.rdoUnblock.Size = new System.Drawing.Size(64, 17);
            this.rdoUnblock.TabIndex = 3;
            this.rdoUnblock.TabStop = true;
            this.rdoUnblock.Text = "Blocked";
            this.rdoUnblock.UseVisualStyleBackColor = true;
            this.rdoUnblock.CheckedChanged += new System.EventHandler(this.rdoUnblock_CheckedChanged);
            // 
            // rdoActive
            // 
            this.rdoActive.AutoSize = true;
            this.rdoActive.ForeColor = Color.Green;
            this.rdoActive.Location = new System.Drawing.Point(84, 51);
            this.rdoActive.Name = "rdoActive";
            this.rdoActive.Size = new System.Drawing.Size(55, 17);
            this.rdoActive.TabIndex = 2;
            this.rdoActive.TabStop = true;
            this.rdoActive.Text = "Active";
            this.rdoActive.UseVisualStyleBackColor = true;
            this.rdoActive.CheckedChanged += new System.EventHandler(this.rdoActive_CheckedChanged);
            // 
            // btnUnblockReset
            // 
            this.btnUnblockReset.Location = new System.Drawing.Point(32, 107);
            this.btnUnblockReset.Name = "btnUnblockReset";
            this.btnUnblockReset.Size = new System.Drawing.Size(101, 37);
            this.btnUnblockReset.TabIndex = 5;
            this.btnUnblockReset.Text = "Unblock With Reset";
            this.btnUnblockReset.UseVisualStyleBackColor = true;
            this.btnUnblockReset.Click += new System.EventHandler(this.btnUnblockReset_Click);
            // 
            // BlockUnBlockUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 151);
            this.Controls.Add(this.btnUnblockReset);
            this.Controls.Add(this.grpbxUserInfo);
            this.Controls.Add(this.btnClick);
            this.Name = "BlockUnBlockUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unblock user";

            this.grpbxUserInfo.ResumeLayout(false);
            this.grpbxUserInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
