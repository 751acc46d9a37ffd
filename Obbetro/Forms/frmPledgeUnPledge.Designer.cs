namespace Obbetro.Forms
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Obbetro.UserControls;

    public class frmPledgeUnPledge : Form
    {
        private static ctlDematHoldings _ctlDematHoldings;

        private Main _main;
        private string _pledge_unPledgeFlag;
        private System.Windows.Forms.Label lblISIN;
        private System.Windows.Forms.Label lblTrascType;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.Label lblExchange;
        private System.Windows.Forms.Label lblSegment;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Panel panel1;
        private TextBox txtSeg;
        private TextBox txtBxExchng;
        private TextBox txtBxClientId;
        private TextBox txtBxQty;
        private TextBox txtBxTrnscTpe;
        private TextBox txtBxISIN;
        private System.ComponentModel.IContainer components = null;

        public frmPledgeUnPledge(ctlDematHoldings ctlDematHoldings, Main frmMain, string pledge_unPledgeFlag)
        {
            InitializeComponent();

            _ctlDematHoldings = ctlDematHoldings;
            _main = frmMain;
            _pledge_unPledgeFlag = pledge_unPledgeFlag;
            var fInfo = new System.IO.FileInfo(Global.IconPath);
            if (fInfo.Exists)
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);

            FillDetails();

            txtBxQty.Select();
            this.KeyPreview = true;
        }

        private void FillDetails()
        {
            this.Text = _ctlDematHoldings.DematHoldingDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["symbol"].Value)).FirstOrDefault();
            txtBxISIN.Text = _ctlDematHoldings.DematHoldingDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["isin"].Value)).FirstOrDefault();
            txtBxTrnscTpe.Text = _pledge_unPledgeFlag;
            txtBxClientId.Text = _ctlDematHoldings.DematHoldingDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["clientId"].Value)).FirstOrDefault();
            txtBxQty.Text = "";
            txtBxExchng.Text = _ctlDematHoldings.DematHoldingDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["exchange"].Value)).FirstOrDefault();
            txtSeg.Text = _ctlDematHoldings.DematHoldingDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["series"].Value)).FirstOrDefault();

            txtBxISIN.Enabled = false;
            txtBxTrnscTpe.Enabled = false;
            txtBxClientId.Enabled = false;
            txtBxExchng.Enabled = false;
            txtSeg.Enabled = false;
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            int quantity;
            if (!int.TryParse(txtBxQty.Text, out quantity))
            {
                MessageBox.Show("Please enter a valid quantity");
                return;
            }

            var order = new PledgeUnpledge()
            {
                isin = txtBxISIN.Text.ToString(),
                transaction_type = txtBxTrnscTpe.Text.ToString(),
                quantity = quantity,
                client_id = txtBxClientId.Text.ToString(),
                exchange = txtBxExchng.Text.ToString(),
                segment = "Capital"
            };

            var result = _main._httpCalls.PledgeUnpledge(order);

            if (!result)
            {
                MessageBox.Show(_main._httpCalls.message);
            }
            else
            {
                MessageBox.Show(_main._httpCalls.message);
                this.Close();
            }
        }

        private void frmPledgeUnPledge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSubmit.PerformClick();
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
            this.lblISIN = new System.Windows.Forms.Label();
            this.lblTrascType = new System.Windows.Forms.Label();
            this.lblQty = new System.Windows.Forms.Label();
            this.lblClientId = new System.Windows.Forms.Label();
            this.lblExchange = new System.Windows.Forms.Label();
            this.lblSegment = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSeg = new System.Windows.Forms.TextBox();
            this.txtBxExchng = new System.Windows.Forms.TextBox();
            this.txtBxClientId = new System.Windows.Forms.TextBox();
            this.txtBxQty = new System.Windows.Forms.TextBox();
            this.txtBxTrnscTpe = new System.Windows.Forms.TextBox();
            this.txtBxISIN = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblISIN
            // 
            this.lblISIN.AutoSize = true;
            this.lblISIN.Location = new System.Drawing.Point(11, 28);
            this.lblISIN.Name = "lblISIN";
            this.lblISIN.Size = new System.Drawing.Size(36, 17);
            this.lblISIN.TabIndex = 0;
            this.lblISIN.Text = "ISIN :";
            // 
            // lblTrascType
            // 
            this.lblTrascType.AutoSize = true;
            this.lblTrascType.Location = new System.Drawing.Point(11, 62);
            this.lblTrascType.Name = "lblTrascType";
            this.lblTrascType.Size = new System.Drawing.Size(110, 17);
            this.lblTrascType.TabIndex = 1;
            this.lblTrascType.Text = "Transaction Type :";
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Location = new System.Drawing.Point(11, 96);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(33, 17);
            this.lblQty.TabIndex = 2;
            this.lblQty.Text = "Qty :";
            // 
            // lblClientId
            // 
            this.lblClientId.AutoSize = true;
            this.lblClientId.Location = new System.Drawing.Point(11, 130);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(59, 17);
            this.lblClientId.TabIndex = 3;
            this.lblClientId.Text = "Client Id :";
            // 
            // lblExchange
            // 
            this.lblExchange.AutoSize = true;
            this.lblExchange.Location = new System.Drawing.Point(11, 164);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(68, 17);
            this.lblExchange.TabIndex = 4;
            this.lblExchange.Text = "Exchange :";
            // 
            // lblSegment
            // 
            this.lblSegment.AutoSize = true;
            this.lblSegment.Location = new System.Drawing.Point(11, 198);
            this.lblSegment.Name = "lblSegment";
            this.lblSegment.Size = new System.Drawing.Size(64, 17);
            this.lblSegment.TabIndex = 5;
            this.lblSegment.Text = "Segment :";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(108, 237);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(87, 30);
            this.btnSubmit.TabIndex = 6;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtSeg);
            this.panel1.Controls.Add(this.txtBxExchng);
            this.panel1.Controls.Add(this.txtBxClientId);
            this.panel1.Controls.Add(this.txtBxQty);
            this.panel1.Controls.Add(this.txtBxTrnscTpe);
            this.panel1.Controls.Add(this.txtBxISIN);
            this.panel1.Controls.Add(this.lblISIN);
            this.panel1.Controls.Add(this.btnSubmit);
            this.panel1.Controls.Add(this.lblTrascType);
            this.panel1.Controls.Add(this.lblSegment);
            this.panel1.Controls.Add(this.lblQty);
            this.panel1.Controls.Add(this.lblExchange);
            this.panel1.Controls.Add(this.lblClientId);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(337, 275);
            this.panel1.TabIndex = 7;
            // 
            // txtSeg
            // 
            this.txtSeg.Location = new System.Drawing.Point(202, 197);
            this.txtSeg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSeg.Name = "txtSeg";
            this.txtSeg.Size = new System.Drawing.Size(116, 24);
            this.txtSeg.TabIndex = 12;
            // 
            // txtBxExchng
            // 
            this.txtBxExchng.Location = new System.Drawing.Point(202, 163);
            this.txtBxExchng.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBxExchng.Name = "txtBxExchng";
            this.txtBxExchng.Size = new System.Drawing.Size(116, 24);
            this.txtBxExchng.TabIndex = 11;
            // 
            // txtBxClientId
            // 
            this.txtBxClientId.Location = new System.Drawing.Point(202, 130);
            this.txtBxClientId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBxClientId.Name = "txtBxClientId";
            this.txtBxClientId.Size = new System.Drawing.Size(116, 24);
            this.txtBxClientId.TabIndex = 10;
            // 
            // txtBxQty
            // 
            this.txtBxQty.Location = new System.Drawing.Point(202, 96);
            this.txtBxQty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBxQty.Name = "txtBxQty";
            this.txtBxQty.Size = new System.Drawing.Size(116, 24);
            this.txtBxQty.TabIndex = 9;
            // 
            // txtBxTrnscTpe
            // 
            this.txtBxTrnscTpe.Location = new System.Drawing.Point(202, 58);
            this.txtBxTrnscTpe.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBxTrnscTpe.Name = "txtBxTrnscTpe";
            this.txtBxTrnscTpe.Size = new System.Drawing.Size(116, 24);
            this.txtBxTrnscTpe.TabIndex = 8;
            // 
            // txtBxISIN
            // 
            this.txtBxISIN.Location = new System.Drawing.Point(202, 24);
            this.txtBxISIN.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBxISIN.Name = "txtBxISIN";
            this.txtBxISIN.Size = new System.Drawing.Size(116, 24);
            this.txtBxISIN.TabIndex = 7;
            // 
            // frmPledgeUnPledge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 275);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmPledgeUnPledge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmPledgeUnPledge_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
