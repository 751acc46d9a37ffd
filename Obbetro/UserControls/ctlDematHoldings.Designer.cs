namespace Obbetro.UserControls
{
    partial class ctlDematHoldings
    {
        private System.ComponentModel.IContainer components = null;

        private Nevron.UI.WinForm.Controls.NUIPanel headerPanel;
        private Nevron.UI.WinForm.Controls.NButton btnPosition;
        private System.Windows.Forms.Timer timer1;
        private Nevron.UI.WinForm.Controls.NUIPanel footerPanel;
        private Nevron.UI.WinForm.Controls.NContextMenu t1HoldingContextMenuStrip;
        private Nevron.UI.WinForm.Controls.NCommand ctmSquareOff;
        private Nevron.UI.WinForm.Controls.NCommand ctmSquareOffAll;
        private Nevron.UI.WinForm.Controls.NCommand ctmWriteToCsv;
        private Nevron.UI.WinForm.Controls.NCommand ctmPledge;
        private Nevron.UI.WinForm.Controls.NCommand ctmUnPledge;
        private Nevron.UI.WinForm.Controls.NCheckBox squareoffQuantityChb;
        private Nevron.UI.WinForm.Controls.NCheckBox squareoffMarketPriceChb;
        private Nevron.UI.WinForm.Controls.NTextBox txtQuantity;
        private Nevron.UI.WinForm.Controls.NTextBox txtPrice;
        private Nevron.UI.WinForm.Controls.NButton btnSquareoff;
        public System.Windows.Forms.DataGridView DematHoldingDataGridView;
        private Nevron.UI.WinForm.Controls.NButton btnSquareOffAll;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.Label priceLabel;
        private System.Windows.Forms.Label qtyLabel;
        private System.Windows.Forms.ComboBox cboUsersId;
        private Nevron.UI.WinForm.Controls.NCheckBox squareoffLTPChb;
        private Nevron.UI.WinForm.Controls.NButton btnRefreshFetch;
        private System.Windows.Forms.Timer tmrDematHoldingPriceUpdate;
        private Nevron.UI.WinForm.Controls.NButton btnSellInNse;
        private Nevron.UI.WinForm.Controls.NButton btnSellInBse;
        private Nevron.UI.WinForm.Controls.NButton btnCreateMarketWatch;
        private System.Windows.Forms.Label lblBseValue;
        private System.Windows.Forms.Label lblNseValue;
        private System.Windows.Forms.Label lblBseCollateralValue;
        private System.Windows.Forms.Label lblNseCollateralValue;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn exchange;
        private System.Windows.Forms.DataGridViewTextBoxColumn series;
        private System.Windows.Forms.DataGridViewTextBoxColumn symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradingSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn isin;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn branchCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn t1Qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn t2qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn t1price;
        private System.Windows.Forms.DataGridViewTextBoxColumn t2price;
        private System.Windows.Forms.DataGridViewTextBoxColumn usedQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn priceNSE;
        private System.Windows.Forms.DataGridViewTextBoxColumn priceBSE;
        private System.Windows.Forms.DataGridViewTextBoxColumn tokenNse;
        private System.Windows.Forms.DataGridViewTextBoxColumn tokenBse;
        private System.Windows.Forms.DataGridViewTextBoxColumn nseValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn bseValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn pledgeQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastTransactionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dailyPledgeQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn pendingQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn freeQty;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlGrid;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            this.headerPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.lblClientId = new System.Windows.Forms.Label();
            this.btnPosition = new Nevron.UI.WinForm.Controls.NButton();
            this.cboUsersId = new System.Windows.Forms.ComboBox();
            this.btnRefreshFetch = new Nevron.UI.WinForm.Controls.NButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.footerPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.squareoffQuantityChb = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.qtyLabel = new System.Windows.Forms.Label();
            this.priceLabel = new System.Windows.Forms.Label();
            this.squareoffMarketPriceChb = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.btnSquareoff = new Nevron.UI.WinForm.Controls.NButton();
            this.squareoffLTPChb = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.txtPrice = new Nevron.UI.WinForm.Controls.NTextBox();
            this.txtQuantity = new Nevron.UI.WinForm.Controls.NTextBox();
            this.btnSquareOffAll = new Nevron.UI.WinForm.Controls.NButton();
            this.lblBseValue = new System.Windows.Forms.Label();
            this.lblNseValue = new System.Windows.Forms.Label();
            this.lblBseCollateralValue = new System.Windows.Forms.Label();
            this.lblNseCollateralValue = new System.Windows.Forms.Label();
            this.btnCreateMarketWatch = new Nevron.UI.WinForm.Controls.NButton();
            this.btnSellInNse = new Nevron.UI.WinForm.Controls.NButton();
            this.btnSellInBse = new Nevron.UI.WinForm.Controls.NButton();
            this.t1HoldingContextMenuStrip = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.ctmPledge = new Nevron.UI.WinForm.Controls.NCommand();
            this.ctmUnPledge = new Nevron.UI.WinForm.Controls.NCommand();
            this.ctmSquareOff = new Nevron.UI.WinForm.Controls.NCommand();
            this.ctmSquareOffAll = new Nevron.UI.WinForm.Controls.NCommand();
            this.ctmWriteToCsv = new Nevron.UI.WinForm.Controls.NCommand();
            this.DematHoldingDataGridView = new System.Windows.Forms.DataGridView();
            this.clientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.series = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tradingSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branchCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.t1Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.t2qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.t1price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.t2price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usedQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.priceNSE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.priceBSE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tokenNse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tokenBse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nseValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bseValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pledgeQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastTransactionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dailyPledgeQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pendingQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.freeQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmrDematHoldingPriceUpdate = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.headerPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DematHoldingDataGridView)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.headerPanel.Controls.Add(this.lblClientId);
            this.headerPanel.Controls.Add(this.btnPosition);
            this.headerPanel.Controls.Add(this.cboUsersId);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient;
            this.headerPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.headerPanel.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.headerPanel.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.headerPanel.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.headerPanel.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.headerPanel.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.headerPanel.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.headerPanel.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.headerPanel.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.headerPanel.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.headerPanel.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.headerPanel.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.headerPanel.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.headerPanel.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.headerPanel.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.headerPanel.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.headerPanel.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.headerPanel.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.headerPanel.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.headerPanel.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.headerPanel.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.headerPanel.Size = new System.Drawing.Size(1449, 55);
            this.headerPanel.TabIndex = 0;
            // 
            // lblClientId
            // 
            this.lblClientId.BackColor = System.Drawing.Color.Transparent;
            this.lblClientId.ForeColor = System.Drawing.SystemColors.Control;
            this.lblClientId.Location = new System.Drawing.Point(9, 5);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(39, 12);
            this.lblClientId.TabIndex = 0;
            this.lblClientId.Text = "Client id";
            // 
            // btnPosition
            // 
            this.btnPosition.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.btnPosition.Location = new System.Drawing.Point(160, 19);
            this.btnPosition.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPosition.Name = "btnPosition";
            this.btnPosition.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnPosition.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnPosition.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnPosition.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnPosition.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnPosition.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnPosition.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnPosition.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnPosition.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnPosition.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnPosition.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnPosition.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnPosition.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnPosition.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPosition.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnPosition.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnPosition.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnPosition.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnPosition.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnPosition.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnPosition.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnPosition.Size = new System.Drawing.Size(113, 25);
            this.btnPosition.TabIndex = 1;
            this.btnPosition.Text = "Get Holdings";
            this.btnPosition.UseVisualStyleBackColor = false;
            this.btnPosition.Click += new System.EventHandler(this.btnPosition_Click);
            // 
            // cboUsersId
            // 
            this.cboUsersId.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboUsersId.Location = new System.Drawing.Point(9, 21);
            this.cboUsersId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cboUsersId.Name = "cboUsersId";
            this.cboUsersId.Size = new System.Drawing.Size(139, 21);
            this.cboUsersId.Sorted = true;
            this.cboUsersId.TabIndex = 0;
            this.cboUsersId.SelectedIndexChanged += new System.EventHandler(this.cboUsersId_SelectedIndexChanged);
            this.cboUsersId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboUsersId_KeyPress);
            // 
            // btnRefreshFetch
            // 
            this.btnRefreshFetch.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.btnRefreshFetch.Location = new System.Drawing.Point(784, 12);
            this.btnRefreshFetch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshFetch.Name = "btnRefreshFetch";
            this.btnRefreshFetch.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefreshFetch.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnRefreshFetch.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefreshFetch.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefreshFetch.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnRefreshFetch.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefreshFetch.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefreshFetch.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnRefreshFetch.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefreshFetch.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefreshFetch.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefreshFetch.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefreshFetch.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefreshFetch.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRefreshFetch.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefreshFetch.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefreshFetch.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnRefreshFetch.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnRefreshFetch.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnRefreshFetch.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefreshFetch.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefreshFetch.Size = new System.Drawing.Size(82, 25);
            this.btnRefreshFetch.TabIndex = 2;
            this.btnRefreshFetch.Text = "Refresh";
            this.btnRefreshFetch.UseVisualStyleBackColor = false;
            this.btnRefreshFetch.Visible = false;
            this.btnRefreshFetch.Click += new System.EventHandler(this.btnRefreshFetch_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.btnRefreshFetch);
            this.footerPanel.Controls.Add(this.panel1);
            this.footerPanel.Controls.Add(this.lblBseValue);
            this.footerPanel.Controls.Add(this.lblNseValue);
            this.footerPanel.Controls.Add(this.lblBseCollateralValue);
            this.footerPanel.Controls.Add(this.lblNseCollateralValue);
            this.footerPanel.Controls.Add(this.btnCreateMarketWatch);
            this.footerPanel.Controls.Add(this.btnSellInNse);
            this.footerPanel.Controls.Add(this.btnSellInBse);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient;
            this.footerPanel.ForeColor = System.Drawing.SystemColors.Control;
            this.footerPanel.Location = new System.Drawing.Point(0, 575);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.footerPanel.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.footerPanel.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.footerPanel.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.footerPanel.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.footerPanel.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.footerPanel.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.footerPanel.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.footerPanel.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.footerPanel.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.footerPanel.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.footerPanel.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.footerPanel.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.footerPanel.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Size = new System.Drawing.Size(1449, 57);
            this.footerPanel.TabIndex = 1;
            this.footerPanel.Text = "nuiPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.squareoffQuantityChb);
            this.panel1.Controls.Add(this.qtyLabel);
            this.panel1.Controls.Add(this.priceLabel);
            this.panel1.Controls.Add(this.squareoffMarketPriceChb);
            this.panel1.Controls.Add(this.btnSquareoff);
            this.panel1.Controls.Add(this.squareoffLTPChb);
            this.panel1.Controls.Add(this.txtPrice);
            this.panel1.Controls.Add(this.txtQuantity);
            this.panel1.Controls.Add(this.btnSquareOffAll);
            this.panel1.Location = new System.Drawing.Point(1303, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(199, 49);
            this.panel1.TabIndex = 15;
            this.panel1.Visible = false;
            // 
            // squareoffQuantityChb
            // 
            this.squareoffQuantityChb.AutoSize = true;
            this.squareoffQuantityChb.ButtonProperties.BorderOffset = 2;
            this.squareoffQuantityChb.Checked = true;
            this.squareoffQuantityChb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.squareoffQuantityChb.Location = new System.Drawing.Point(33, 6);
            this.squareoffQuantityChb.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.squareoffQuantityChb.Name = "squareoffQuantityChb";
            this.squareoffQuantityChb.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffQuantityChb.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.squareoffQuantityChb.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffQuantityChb.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffQuantityChb.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.squareoffQuantityChb.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffQuantityChb.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffQuantityChb.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.squareoffQuantityChb.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffQuantityChb.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffQuantityChb.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffQuantityChb.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffQuantityChb.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffQuantityChb.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.squareoffQuantityChb.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffQuantityChb.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffQuantityChb.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.squareoffQuantityChb.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.squareoffQuantityChb.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.squareoffQuantityChb.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffQuantityChb.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffQuantityChb.Size = new System.Drawing.Size(144, 17);
            this.squareoffQuantityChb.TabIndex = 3;
            this.squareoffQuantityChb.Text = "Square off entire quantity";
            this.squareoffQuantityChb.TransparentBackground = true;
            this.squareoffQuantityChb.UseVisualStyleBackColor = false;
            this.squareoffQuantityChb.Visible = false;
            this.squareoffQuantityChb.CheckedChanged += new System.EventHandler(this.squareoffQuantityChb_CheckedChanged);
            // 
            // qtyLabel
            // 
            this.qtyLabel.BackColor = System.Drawing.Color.Transparent;
            this.qtyLabel.ForeColor = System.Drawing.SystemColors.Control;
            this.qtyLabel.Location = new System.Drawing.Point(341, 9);
            this.qtyLabel.Name = "qtyLabel";
            this.qtyLabel.Size = new System.Drawing.Size(28, 16);
            this.qtyLabel.TabIndex = 6;
            this.qtyLabel.Text = "Qty";
            this.qtyLabel.Visible = false;
            // 
            // priceLabel
            // 
            this.priceLabel.BackColor = System.Drawing.Color.Transparent;
            this.priceLabel.ForeColor = System.Drawing.SystemColors.Control;
            this.priceLabel.Location = new System.Drawing.Point(481, 9);
            this.priceLabel.Name = "priceLabel";
            this.priceLabel.Size = new System.Drawing.Size(39, 16);
            this.priceLabel.TabIndex = 8;
            this.priceLabel.Text = "Price";
            this.priceLabel.Visible = false;
            // 
            // squareoffMarketPriceChb
            // 
            this.squareoffMarketPriceChb.AutoSize = true;
            this.squareoffMarketPriceChb.ButtonProperties.BorderOffset = 2;
            this.squareoffMarketPriceChb.Checked = true;
            this.squareoffMarketPriceChb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.squareoffMarketPriceChb.Location = new System.Drawing.Point(187, 6);
            this.squareoffMarketPriceChb.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.squareoffMarketPriceChb.Name = "squareoffMarketPriceChb";
            this.squareoffMarketPriceChb.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffMarketPriceChb.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.squareoffMarketPriceChb.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffMarketPriceChb.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffMarketPriceChb.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.squareoffMarketPriceChb.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffMarketPriceChb.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffMarketPriceChb.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.squareoffMarketPriceChb.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffMarketPriceChb.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffMarketPriceChb.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffMarketPriceChb.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffMarketPriceChb.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffMarketPriceChb.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.squareoffMarketPriceChb.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffMarketPriceChb.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffMarketPriceChb.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.squareoffMarketPriceChb.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.squareoffMarketPriceChb.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.squareoffMarketPriceChb.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffMarketPriceChb.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffMarketPriceChb.Size = new System.Drawing.Size(148, 17);
            this.squareoffMarketPriceChb.TabIndex = 5;
            this.squareoffMarketPriceChb.Text = "Square off at market price";
            this.squareoffMarketPriceChb.TransparentBackground = true;
            this.squareoffMarketPriceChb.UseVisualStyleBackColor = false;
            this.squareoffMarketPriceChb.Visible = false;
            this.squareoffMarketPriceChb.CheckedChanged += new System.EventHandler(this.squareoffMarketPriceChb_CheckedChanged);
            // 
            // btnSquareoff
            // 
            this.btnSquareoff.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.btnSquareoff.Location = new System.Drawing.Point(650, 5);
            this.btnSquareoff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSquareoff.Name = "btnSquareoff";
            this.btnSquareoff.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareoff.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnSquareoff.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareoff.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSquareoff.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnSquareoff.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSquareoff.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareoff.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSquareoff.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSquareoff.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareoff.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSquareoff.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSquareoff.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSquareoff.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSquareoff.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareoff.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareoff.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnSquareoff.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSquareoff.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSquareoff.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareoff.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareoff.Size = new System.Drawing.Size(95, 19);
            this.btnSquareoff.TabIndex = 10;
            this.btnSquareoff.Text = "Square Off";
            this.btnSquareoff.UseVisualStyleBackColor = false;
            this.btnSquareoff.Visible = false;
            this.btnSquareoff.Click += new System.EventHandler(this.btnSquareoff_Click);
            // 
            // squareoffLTPChb
            // 
            this.squareoffLTPChb.AutoSize = true;
            this.squareoffLTPChb.ButtonProperties.BorderOffset = 2;
            this.squareoffLTPChb.Location = new System.Drawing.Point(33, 27);
            this.squareoffLTPChb.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.squareoffLTPChb.Name = "squareoffLTPChb";
            this.squareoffLTPChb.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffLTPChb.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.squareoffLTPChb.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffLTPChb.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffLTPChb.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.squareoffLTPChb.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffLTPChb.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffLTPChb.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.squareoffLTPChb.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffLTPChb.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffLTPChb.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffLTPChb.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.squareoffLTPChb.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.squareoffLTPChb.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.squareoffLTPChb.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffLTPChb.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffLTPChb.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.squareoffLTPChb.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.squareoffLTPChb.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.squareoffLTPChb.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.squareoffLTPChb.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.squareoffLTPChb.Size = new System.Drawing.Size(110, 17);
            this.squareoffLTPChb.TabIndex = 4;
            this.squareoffLTPChb.Text = "Square off at LTP";
            this.squareoffLTPChb.TransparentBackground = true;
            this.squareoffLTPChb.UseVisualStyleBackColor = false;
            this.squareoffLTPChb.Visible = false;
            this.squareoffLTPChb.Click += new System.EventHandler(this.squareoffLTPChb_Click);
            // 
            // txtPrice
            // 
            this.txtPrice.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.txtPrice.Enabled = false;
            this.txtPrice.Location = new System.Drawing.Point(530, 5);
            this.txtPrice.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtPrice.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.txtPrice.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtPrice.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtPrice.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.txtPrice.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.txtPrice.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtPrice.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.txtPrice.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.txtPrice.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtPrice.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtPrice.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.txtPrice.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtPrice.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtPrice.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtPrice.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtPrice.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.txtPrice.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.txtPrice.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.txtPrice.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtPrice.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtPrice.Size = new System.Drawing.Size(100, 20);
            this.txtPrice.TabIndex = 9;
            this.txtPrice.Visible = false;
            // 
            // txtQuantity
            // 
            this.txtQuantity.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.txtQuantity.Enabled = false;
            this.txtQuantity.Location = new System.Drawing.Point(375, 5);
            this.txtQuantity.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtQuantity.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.txtQuantity.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtQuantity.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtQuantity.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.txtQuantity.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.txtQuantity.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtQuantity.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.txtQuantity.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.txtQuantity.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtQuantity.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtQuantity.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.txtQuantity.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.txtQuantity.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtQuantity.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtQuantity.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtQuantity.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.txtQuantity.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.txtQuantity.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.txtQuantity.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.txtQuantity.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtQuantity.Size = new System.Drawing.Size(100, 20);
            this.txtQuantity.TabIndex = 7;
            this.txtQuantity.Visible = false;
            // 
            // btnSquareOffAll
            // 
            this.btnSquareOffAll.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.btnSquareOffAll.Location = new System.Drawing.Point(228, 26);
            this.btnSquareOffAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSquareOffAll.Name = "btnSquareOffAll";
            this.btnSquareOffAll.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareOffAll.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnSquareOffAll.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareOffAll.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSquareOffAll.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnSquareOffAll.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSquareOffAll.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareOffAll.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSquareOffAll.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSquareOffAll.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareOffAll.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSquareOffAll.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSquareOffAll.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSquareOffAll.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSquareOffAll.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareOffAll.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareOffAll.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnSquareOffAll.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSquareOffAll.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSquareOffAll.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSquareOffAll.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSquareOffAll.Size = new System.Drawing.Size(95, 19);
            this.btnSquareOffAll.TabIndex = 5;
            this.btnSquareOffAll.Text = "Square Off all";
            this.btnSquareOffAll.UseVisualStyleBackColor = false;
            this.btnSquareOffAll.Visible = false;
            this.btnSquareOffAll.Click += new System.EventHandler(this.btnSquareOffAll_Click);
            // 
            // lblBseValue
            // 
            this.lblBseValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBseValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBseValue.ForeColor = System.Drawing.SystemColors.Control;
            this.lblBseValue.Location = new System.Drawing.Point(328, 30);
            this.lblBseValue.Name = "lblBseValue";
            this.lblBseValue.Size = new System.Drawing.Size(109, 16);
            this.lblBseValue.TabIndex = 14;
            this.lblBseValue.Text = "0";
            // 
            // lblNseValue
            // 
            this.lblNseValue.BackColor = System.Drawing.Color.Transparent;
            this.lblNseValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNseValue.ForeColor = System.Drawing.SystemColors.Control;
            this.lblNseValue.Location = new System.Drawing.Point(328, 7);
            this.lblNseValue.Name = "lblNseValue";
            this.lblNseValue.Size = new System.Drawing.Size(109, 16);
            this.lblNseValue.TabIndex = 13;
            this.lblNseValue.Text = "0";
            // 
            // lblBseCollateralValue
            // 
            this.lblBseCollateralValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBseCollateralValue.ForeColor = System.Drawing.SystemColors.Control;
            this.lblBseCollateralValue.Location = new System.Drawing.Point(225, 29);
            this.lblBseCollateralValue.Name = "lblBseCollateralValue";
            this.lblBseCollateralValue.Size = new System.Drawing.Size(109, 16);
            this.lblBseCollateralValue.TabIndex = 12;
            this.lblBseCollateralValue.Text = "Bse Collateral Value : ";
            // 
            // lblNseCollateralValue
            // 
            this.lblNseCollateralValue.BackColor = System.Drawing.Color.Transparent;
            this.lblNseCollateralValue.ForeColor = System.Drawing.SystemColors.Control;
            this.lblNseCollateralValue.Location = new System.Drawing.Point(224, 7);
            this.lblNseCollateralValue.Name = "lblNseCollateralValue";
            this.lblNseCollateralValue.Size = new System.Drawing.Size(109, 16);
            this.lblNseCollateralValue.TabIndex = 11;
            this.lblNseCollateralValue.Text = "Nse Collateral Value :";
            // 
            // btnCreateMarketWatch
            // 
            this.btnCreateMarketWatch.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.btnCreateMarketWatch.Location = new System.Drawing.Point(645, 13);
            this.btnCreateMarketWatch.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCreateMarketWatch.Name = "btnCreateMarketWatch";
            this.btnCreateMarketWatch.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnCreateMarketWatch.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnCreateMarketWatch.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnCreateMarketWatch.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnCreateMarketWatch.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnCreateMarketWatch.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnCreateMarketWatch.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnCreateMarketWatch.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnCreateMarketWatch.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnCreateMarketWatch.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnCreateMarketWatch.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnCreateMarketWatch.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnCreateMarketWatch.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnCreateMarketWatch.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCreateMarketWatch.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnCreateMarketWatch.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnCreateMarketWatch.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnCreateMarketWatch.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnCreateMarketWatch.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCreateMarketWatch.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnCreateMarketWatch.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnCreateMarketWatch.Size = new System.Drawing.Size(133, 25);
            this.btnCreateMarketWatch.TabIndex = 2;
            this.btnCreateMarketWatch.Text = "Create MarketWatch";
            this.btnCreateMarketWatch.UseVisualStyleBackColor = false;
            this.btnCreateMarketWatch.Click += new System.EventHandler(this.btnCreateMarketWatch_Click);
            // 
            // btnSellInNse
            // 
            this.btnSellInNse.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.btnSellInNse.Location = new System.Drawing.Point(112, 14);
            this.btnSellInNse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSellInNse.Name = "btnSellInNse";
            this.btnSellInNse.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInNse.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnSellInNse.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInNse.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSellInNse.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnSellInNse.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSellInNse.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInNse.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSellInNse.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSellInNse.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInNse.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSellInNse.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSellInNse.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSellInNse.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSellInNse.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInNse.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInNse.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnSellInNse.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSellInNse.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSellInNse.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInNse.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInNse.Size = new System.Drawing.Size(97, 25);
            this.btnSellInNse.TabIndex = 1;
            this.btnSellInNse.Text = "Sell in NSE";
            this.btnSellInNse.UseVisualStyleBackColor = false;
            this.btnSellInNse.Click += new System.EventHandler(this.btnSellInNse_Click);
            // 
            // btnSellInBse
            // 
            this.btnSellInBse.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.btnSellInBse.Location = new System.Drawing.Point(9, 14);
            this.btnSellInBse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSellInBse.Name = "btnSellInBse";
            this.btnSellInBse.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInBse.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnSellInBse.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInBse.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSellInBse.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnSellInBse.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSellInBse.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInBse.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSellInBse.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSellInBse.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInBse.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSellInBse.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnSellInBse.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnSellInBse.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSellInBse.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInBse.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInBse.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnSellInBse.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnSellInBse.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSellInBse.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnSellInBse.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSellInBse.Size = new System.Drawing.Size(97, 25);
            this.btnSellInBse.TabIndex = 0;
            this.btnSellInBse.Text = "Sell in BSE";
            this.btnSellInBse.UseVisualStyleBackColor = false;
            this.btnSellInBse.Click += new System.EventHandler(this.btnSellInBse_Click);
            // 
            // t1HoldingContextMenuStrip
            // 
            this.t1HoldingContextMenuStrip.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.ctmPledge,
            this.ctmUnPledge,
            this.ctmSquareOff,
            this.ctmSquareOffAll,
            this.ctmWriteToCsv});
            this.t1HoldingContextMenuStrip.MenuOptions.ColumnOnLeft = false;
            this.t1HoldingContextMenuStrip.MenuOptions.ImageSpace = false;
            this.t1HoldingContextMenuStrip.MenuOptions.Shadow = false;
            // 
            // ctmPledge
            // 
            this.ctmPledge.Properties.MenuOptions.ColumnOnLeft = false;
            this.ctmPledge.Properties.MenuOptions.ImageSpace = false;
            this.ctmPledge.Properties.MenuOptions.Shadow = false;
            this.ctmPledge.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.ctmPledge.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Text;
            this.ctmPledge.Properties.Text = "Pledge";
            this.ctmPledge.Properties.TooltipHeading = false;
            this.ctmPledge.Properties.TooltipImage = false;
            this.ctmPledge.Properties.TooltipShortcut = false;
            this.ctmPledge.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ctmPledge_Click);
            // 
            // ctmUnPledge
            // 
            this.ctmUnPledge.Properties.MenuOptions.ColumnOnLeft = false;
            this.ctmUnPledge.Properties.MenuOptions.ImageSpace = false;
            this.ctmUnPledge.Properties.MenuOptions.Shadow = false;
            this.ctmUnPledge.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.ctmUnPledge.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Text;
            this.ctmUnPledge.Properties.Text = "UnPledge";
            this.ctmUnPledge.Properties.TooltipHeading = false;
            this.ctmUnPledge.Properties.TooltipImage = false;
            this.ctmUnPledge.Properties.TooltipShortcut = false;
            this.ctmUnPledge.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ctmUnPledge_Click);
            // 
            // ctmSquareOff
            // 
            this.ctmSquareOff.Properties.MenuOptions.ColumnOnLeft = false;
            this.ctmSquareOff.Properties.MenuOptions.ImageSpace = false;
            this.ctmSquareOff.Properties.MenuOptions.Shadow = false;
            this.ctmSquareOff.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.ctmSquareOff.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Text;
            this.ctmSquareOff.Properties.Text = "Square Off";
            this.ctmSquareOff.Properties.TooltipHeading = false;
            this.ctmSquareOff.Properties.TooltipImage = false;
            this.ctmSquareOff.Properties.TooltipShortcut = false;
            this.ctmSquareOff.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ctmSquareOff_Click);
            // 
            // ctmSquareOffAll
            // 
            this.ctmSquareOffAll.Properties.Text = "Square Off All";
            this.ctmSquareOffAll.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.btnSquareOffAll_Click);
            // 
            // ctmWriteToCsv
            // 
            this.ctmWriteToCsv.Properties.MenuOptions.ColumnOnLeft = false;
            this.ctmWriteToCsv.Properties.MenuOptions.ImageSpace = false;
            this.ctmWriteToCsv.Properties.MenuOptions.Shadow = false;
            this.ctmWriteToCsv.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.ctmWriteToCsv.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Text;
            this.ctmWriteToCsv.Properties.Text = "Write To Csv";
            this.ctmWriteToCsv.Properties.TooltipHeading = false;
            this.ctmWriteToCsv.Properties.TooltipImage = false;
            this.ctmWriteToCsv.Properties.TooltipShortcut = false;
            this.ctmWriteToCsv.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ctmWriteToExcel_Click);
            // 
            // DematHoldingDataGridView
            // 
            this.DematHoldingDataGridView.AllowUserToAddRows = false;
            this.DematHoldingDataGridView.AllowUserToDeleteRows = false;
            this.DematHoldingDataGridView.AllowUserToOrderColumns = true;
            this.DematHoldingDataGridView.AllowUserToResizeRows = false;
            this.DematHoldingDataGridView.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.DematHoldingDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DematHoldingDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DematHoldingDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DematHoldingDataGridView.ColumnHeadersHeight = 22;
            this.DematHoldingDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DematHoldingDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clientId,
            this.exchange,
            this.series,
            this.symbol,
            this.tradingSymbol,
            this.isin,
            this.qty,
            this.branchCode,
            this.t1Qty,
            this.t2qty,
            this.t1price,
            this.t2price,
            this.usedQty,
            this.priceNSE,
            this.priceBSE,
            this.tokenNse,
            this.tokenBse,
            this.nseValue,
            this.bseValue,
            this.pledgeQty,
            this.lastTransactionType,
            this.dailyPledgeQty,
            this.pendingQty,
            this.freeQty});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DematHoldingDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.DematHoldingDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DematHoldingDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DematHoldingDataGridView.EnableHeadersVisualStyles = false;
            this.DematHoldingDataGridView.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.DematHoldingDataGridView.Location = new System.Drawing.Point(0, 0);
            this.DematHoldingDataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.DematHoldingDataGridView.MultiSelect = false;
            this.DematHoldingDataGridView.Name = "DematHoldingDataGridView";
            this.DematHoldingDataGridView.ReadOnly = true;
            this.DematHoldingDataGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DematHoldingDataGridView.RowHeadersVisible = false;
            this.DematHoldingDataGridView.RowHeadersWidth = 4;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.DematHoldingDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.DematHoldingDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DematHoldingDataGridView.ShowCellErrors = false;
            this.DematHoldingDataGridView.ShowCellToolTips = false;
            this.DematHoldingDataGridView.ShowEditingIcon = false;
            this.DematHoldingDataGridView.ShowRowErrors = false;
            this.DematHoldingDataGridView.Size = new System.Drawing.Size(1449, 520);
            this.DematHoldingDataGridView.TabIndex = 12;
            this.DematHoldingDataGridView.TabStop = false;
            this.DematHoldingDataGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView1_SortCompare);
            this.DematHoldingDataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DematHoldingDataGridView_MouseUp);
            // 
            // clientId
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.clientId.DefaultCellStyle = dataGridViewCellStyle4;
            this.clientId.HeaderText = "Client ID";
            this.clientId.Name = "clientId";
            this.clientId.ReadOnly = true;
            this.clientId.Width = 69;
            // 
            // exchange
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.exchange.DefaultCellStyle = dataGridViewCellStyle5;
            this.exchange.HeaderText = "Exchange";
            this.exchange.Name = "exchange";
            this.exchange.ReadOnly = true;
            this.exchange.Visible = false;
            // 
            // series
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.series.DefaultCellStyle = dataGridViewCellStyle6;
            this.series.HeaderText = "Series";
            this.series.Name = "series";
            this.series.ReadOnly = true;
            this.series.Visible = false;
            // 
            // symbol
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.symbol.DefaultCellStyle = dataGridViewCellStyle7;
            this.symbol.HeaderText = "Symbol";
            this.symbol.Name = "symbol";
            this.symbol.ReadOnly = true;
            // 
            // tradingSymbol
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tradingSymbol.DefaultCellStyle = dataGridViewCellStyle8;
            this.tradingSymbol.HeaderText = "Trading symbol";
            this.tradingSymbol.Name = "tradingSymbol";
            this.tradingSymbol.ReadOnly = true;
            // 
            // isin
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.isin.DefaultCellStyle = dataGridViewCellStyle9;
            this.isin.HeaderText = "ISIN";
            this.isin.Name = "isin";
            this.isin.ReadOnly = true;
            // 
            // qty
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.qty.DefaultCellStyle = dataGridViewCellStyle10;
            this.qty.HeaderText = "Available Qty";
            this.qty.Name = "availableQty";
            this.qty.ReadOnly = true;
            // 
            // branchCode
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.branchCode.DefaultCellStyle = dataGridViewCellStyle11;
            this.branchCode.HeaderText = "Branch code";
            this.branchCode.Name = "branchCode";
            this.branchCode.ReadOnly = true;
            this.branchCode.Visible = false;
            this.branchCode.Width = 69;
            // 
            // t1Qty
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.t1Qty.DefaultCellStyle = dataGridViewCellStyle12;
            this.t1Qty.HeaderText = "T1 qty";
            this.t1Qty.Name = "t1Qty";
            this.t1Qty.ReadOnly = true;
            this.t1Qty.Visible = false;
            this.t1Qty.Width = 70;
            // 
            // t2qty
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.t2qty.DefaultCellStyle = dataGridViewCellStyle13;
            this.t2qty.HeaderText = "T2 qty";
            this.t2qty.Name = "t2qty";
            this.t2qty.ReadOnly = true;
            this.t2qty.Visible = false;
            this.t2qty.Width = 70;
            // 
            // t1price
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.t1price.DefaultCellStyle = dataGridViewCellStyle14;
            this.t1price.HeaderText = "T1 price";
            this.t1price.Name = "t1price";
            this.t1price.ReadOnly = true;
            this.t1price.Visible = false;
            // 
            // t2price
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.t2price.DefaultCellStyle = dataGridViewCellStyle15;
            this.t2price.HeaderText = "T2 price";
            this.t2price.Name = "t2price";
            this.t2price.ReadOnly = true;
            this.t2price.Visible = false;
            this.t2price.Width = 70;
            // 
            // usedQty
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.usedQty.DefaultCellStyle = dataGridViewCellStyle16;
            this.usedQty.HeaderText = "Used qty";
            this.usedQty.Name = "usedQty";
            this.usedQty.ReadOnly = true;
            this.usedQty.Visible = true;
            // 
            // priceNSE
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.priceNSE.DefaultCellStyle = dataGridViewCellStyle17;
            this.priceNSE.HeaderText = "NSE Price";
            this.priceNSE.Name = "priceNSE";
            this.priceNSE.ReadOnly = true;
            // 
            // priceBSE
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.priceBSE.DefaultCellStyle = dataGridViewCellStyle18;
            this.priceBSE.HeaderText = "BSE Price";
            this.priceBSE.Name = "priceBSE";
            this.priceBSE.ReadOnly = true;
            // 
            // tokenNse
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tokenNse.DefaultCellStyle = dataGridViewCellStyle19;
            this.tokenNse.HeaderText = "NSE Token";
            this.tokenNse.Name = "tokenNse";
            this.tokenNse.ReadOnly = true;
            // 
            // tokenBse
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tokenBse.DefaultCellStyle = dataGridViewCellStyle20;
            this.tokenBse.HeaderText = "BSE Token";
            this.tokenBse.Name = "tokenBse";
            this.tokenBse.ReadOnly = true;
            // 
            // nseValue
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nseValue.DefaultCellStyle = dataGridViewCellStyle21;
            this.nseValue.HeaderText = "NSE Value";
            this.nseValue.Name = "nseValue";
            this.nseValue.ReadOnly = true;
            // 
            // bseValue
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.bseValue.DefaultCellStyle = dataGridViewCellStyle22;
            this.bseValue.HeaderText = "BSE Value";
            this.bseValue.Name = "bseValue";
            this.bseValue.ReadOnly = true;
            // 
            // pledgeQty
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pledgeQty.DefaultCellStyle = dataGridViewCellStyle23;
            this.pledgeQty.HeaderText = "Pledge Qty";
            this.pledgeQty.Name = "pledgeQty";
            this.pledgeQty.ReadOnly = true;
            // 
            // lastTransactionType
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.lastTransactionType.DefaultCellStyle = dataGridViewCellStyle24;
            this.lastTransactionType.HeaderText = "Last Transaction Type";
            this.lastTransactionType.Name = "lastTransactionType";
            this.lastTransactionType.ReadOnly = true;
            // 
            // dailyPledgeQty
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dailyPledgeQty.DefaultCellStyle = dataGridViewCellStyle25;
            this.dailyPledgeQty.HeaderText = "Daily Pledge Qty";
            this.dailyPledgeQty.Name = "dailyPledgeQty";
            this.dailyPledgeQty.ReadOnly = true;
            // 
            // pendingQty
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pendingQty.DefaultCellStyle = dataGridViewCellStyle26;
            this.pendingQty.HeaderText = "Pending Qty";
            this.pendingQty.Name = "pendingQty";
            this.pendingQty.ReadOnly = true;
            // 
            // freeQty
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.freeQty.DefaultCellStyle = dataGridViewCellStyle27;
            this.freeQty.HeaderText = "Free Qty";
            this.freeQty.Name = "freeQty";
            this.freeQty.ReadOnly = true;
            // 
            // tmrDematHoldingPriceUpdate
            // 
            this.tmrDematHoldingPriceUpdate.Interval = 5000;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.headerPanel);
            this.pnlMain.Controls.Add(this.footerPanel);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1449, 632);
            this.pnlMain.TabIndex = 2;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.DematHoldingDataGridView);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 55);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(1449, 520);
            this.pnlGrid.TabIndex = 2;
            // 
            // ctlDematHoldings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ctlDematHoldings";
            this.Size = new System.Drawing.Size(1449, 632);
            this.Load += new System.EventHandler(this.ctlDematHoldings_Load);
            this.headerPanel.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DematHoldingDataGridView)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
