namespace Obbetro.UserControls
{
    partial class ContractOrder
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
            this.cboStrike = new System.Windows.Forms.ComboBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboExpiry = new System.Windows.Forms.ComboBox();
            this.cboSymbol = new System.Windows.Forms.ComboBox();
            this.cboInstName = new System.Windows.Forms.ComboBox();
            this.cboExng = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cboStrike
            // 
            this.cboStrike.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboStrike.FormattingEnabled = true;
            this.cboStrike.Location = new System.Drawing.Point(413, 2);
            this.cboStrike.Name = "cboStrike";
            this.cboStrike.Size = new System.Drawing.Size(92, 27);
            this.cboStrike.TabIndex = 30;
            this.cboStrike.SelectedIndexChanged += new System.EventHandler(this.cboStrike_SelectedIndexChanged);
            this.cboStrike.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboStrike_KeyPress);
            this.cboStrike.Leave += new System.EventHandler(this.cboStrike_Leave);
            // 
            // cboType
            // 
            this.cboType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "CE",
            "PE"});
            this.cboType.Location = new System.Drawing.Point(363, 2);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(50, 27);
            this.cboType.TabIndex = 29;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboOpType_SelectedIndexChanged);
            this.cboType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboType_KeyPress);
            this.cboType.Leave += new System.EventHandler(this.cboType_Leave);
            // 
            // cboExpiry
            // 
            this.cboExpiry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboExpiry.FormattingEnabled = true;
            this.cboExpiry.Location = new System.Drawing.Point(271, 2);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new System.Drawing.Size(92, 27);
            this.cboExpiry.TabIndex = 28;
            this.cboExpiry.SelectedIndexChanged += new System.EventHandler(this.cboExpiry_SelectedIndexChanged);
            this.cboExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboExpiry_KeyPress);
            this.cboExpiry.Leave += new System.EventHandler(this.cboExpiry_Leave);
            // 
            // cboSymbol
            // 
            this.cboSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSymbol.FormattingEnabled = true;
            this.cboSymbol.Location = new System.Drawing.Point(147, 2);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(124, 27);
            this.cboSymbol.Sorted = true;
            this.cboSymbol.TabIndex = 27;
            this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.cboSymbol_SelectedIndexChanged);
            this.cboSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            this.cboSymbol.Leave += new System.EventHandler(this.cboSymbol_Leave);
            // 
            // cboInstName
            // 
            this.cboInstName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboInstName.FormattingEnabled = true;
            this.cboInstName.Location = new System.Drawing.Point(56, 2);
            this.cboInstName.Name = "cboInstName";
            this.cboInstName.Size = new System.Drawing.Size(92, 27);
            this.cboInstName.Sorted = true;
            this.cboInstName.TabIndex = 26;
            this.cboInstName.SelectedIndexChanged += new System.EventHandler(this.cboInstName_SelectedIndexChanged);
            this.cboInstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboInstName_KeyPress);
            // 
            // cboExng
            // 
            this.cboExng.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboExng.FormattingEnabled = true;
            this.cboExng.Location = new System.Drawing.Point(0, 2);
            this.cboExng.Name = "cboExng";
            this.cboExng.Size = new System.Drawing.Size(57, 27);
            this.cboExng.TabIndex = 24;
            this.cboExng.SelectedIndexChanged += new System.EventHandler(this.cboExng_SelectedIndexChanged);
            this.cboExng.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboExng_KeyPress);
            // 
            // ContractOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboStrike);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.cboExpiry);
            this.Controls.Add(this.cboSymbol);
            this.Controls.Add(this.cboInstName);
            this.Controls.Add(this.cboExng);
            this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ContractOrder";
            this.Size = new System.Drawing.Size(506, 29);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox cboStrike;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.ComboBox cboExpiry;
        public System.Windows.Forms.ComboBox cboSymbol;
        private System.Windows.Forms.ComboBox cboInstName;
        public System.Windows.Forms.ComboBox cboExng;
    }
}
