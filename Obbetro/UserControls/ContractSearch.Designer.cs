namespace Obbetro.UserControls
{
    partial class ContractSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboTradeSymbol = new System.Windows.Forms.ComboBox();
            this.cboStrike = new System.Windows.Forms.ComboBox();
            this.cboOpType = new System.Windows.Forms.ComboBox();
            this.cboExpiry = new System.Windows.Forms.ComboBox();
            this.cboSymbol = new System.Windows.Forms.ComboBox();
            this.cboInstName = new System.Windows.Forms.ComboBox();
            this.cboNormOrSpd = new System.Windows.Forms.ComboBox();
            this.cboExng = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cboTradeSymbol
            // 
            this.cboTradeSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboTradeSymbol.FormattingEnabled = true;
            this.cboTradeSymbol.Location = new System.Drawing.Point(601, 0);
            this.cboTradeSymbol.Name = "cboTradeSymbol";
            this.cboTradeSymbol.Size = new System.Drawing.Size(170, 21);
            this.cboTradeSymbol.Sorted = true;
            this.cboTradeSymbol.TabIndex = 23;
            this.cboTradeSymbol.SelectedIndexChanged += new System.EventHandler(this.cboTradeSymbol_SelectedIndexChanged);
            this.cboTradeSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboStrike
            // 
            this.cboStrike.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboStrike.FormattingEnabled = true;
            this.cboStrike.Location = new System.Drawing.Point(509, 0);
            this.cboStrike.Name = "cboStrike";
            this.cboStrike.Size = new System.Drawing.Size(92, 21);
            this.cboStrike.TabIndex = 22;
            this.cboStrike.SelectedIndexChanged += new System.EventHandler(this.cboStrike_SelectedIndexChanged);
            this.cboStrike.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboOpType
            // 
            this.cboOpType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboOpType.FormattingEnabled = true;
            this.cboOpType.Items.AddRange(new object[] {
            "CE",
            "PE"});
            this.cboOpType.Location = new System.Drawing.Point(459, 0);
            this.cboOpType.Name = "cboOpType";
            this.cboOpType.Size = new System.Drawing.Size(50, 21);
            this.cboOpType.TabIndex = 21;
            this.cboOpType.SelectedIndexChanged += new System.EventHandler(this.cboOpType_SelectedIndexChanged);
            this.cboOpType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboExpiry
            // 
            this.cboExpiry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboExpiry.FormattingEnabled = true;
            this.cboExpiry.Location = new System.Drawing.Point(367, 0);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new System.Drawing.Size(92, 21);
            this.cboExpiry.TabIndex = 20;
            this.cboExpiry.SelectedIndexChanged += new System.EventHandler(this.cboExpiry_SelectedIndexChanged);
            this.cboExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboSymbol
            // 
            this.cboSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSymbol.FormattingEnabled = true;
            this.cboSymbol.Location = new System.Drawing.Point(243, 0);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(124, 21);
            this.cboSymbol.Sorted = true;
            this.cboSymbol.TabIndex = 19;
            this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.cboSymbol_SelectedIndexChanged);
            this.cboSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboInstName
            // 
            this.cboInstName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboInstName.FormattingEnabled = true;
            this.cboInstName.Location = new System.Drawing.Point(151, 0);
            this.cboInstName.Name = "cboInstName";
            this.cboInstName.Size = new System.Drawing.Size(92, 21);
            this.cboInstName.Sorted = true;
            this.cboInstName.TabIndex = 18;
            this.cboInstName.SelectedIndexChanged += new System.EventHandler(this.cboInstName_SelectedIndexChanged);
            this.cboInstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboNormOrSpd
            // 
            this.cboNormOrSpd.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboNormOrSpd.FormattingEnabled = true;
            this.cboNormOrSpd.Location = new System.Drawing.Point(59, 0);
            this.cboNormOrSpd.Name = "cboNormOrSpd";
            this.cboNormOrSpd.Size = new System.Drawing.Size(92, 21);
            this.cboNormOrSpd.TabIndex = 17;
            this.cboNormOrSpd.SelectedIndexChanged += new System.EventHandler(this.cboNormOrSpd_SelectedIndexChanged);
            this.cboNormOrSpd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboExng
            // 
            this.cboExng.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboExng.FormattingEnabled = true;
            this.cboExng.Location = new System.Drawing.Point(2, 0);
            this.cboExng.Name = "cboExng";
            this.cboExng.Size = new System.Drawing.Size(57, 21);
            this.cboExng.TabIndex = 16;
            this.cboExng.SelectedIndexChanged += new System.EventHandler(this.cboExng_SelectedIndexChanged);
            this.cboExng.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // ContractSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboTradeSymbol);
            this.Controls.Add(this.cboStrike);
            this.Controls.Add(this.cboOpType);
            this.Controls.Add(this.cboExpiry);
            this.Controls.Add(this.cboSymbol);
            this.Controls.Add(this.cboInstName);
            this.Controls.Add(this.cboNormOrSpd);
            this.Controls.Add(this.cboExng);
            this.Name = "ContractSearch";
            this.Size = new System.Drawing.Size(774, 21);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboTradeSymbol;
        public System.Windows.Forms.ComboBox cboStrike;
        public System.Windows.Forms.ComboBox cboOpType;
        public System.Windows.Forms.ComboBox cboExpiry;
        public System.Windows.Forms.ComboBox cboSymbol;
        public System.Windows.Forms.ComboBox cboInstName;
        public System.Windows.Forms.ComboBox cboNormOrSpd;
        public System.Windows.Forms.ComboBox cboExng;
    }
}
