namespace Obbetro.UserControls
{
	public partial class CtlAdminPosition : System.Windows.Forms.UserControl
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlAdminPosition));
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
			this.notifyIconAdminPosition = new System.Windows.Forms.NotifyIcon(this.components);
			this.ctmWriteToCsv = new Nevron.UI.WinForm.Controls.NCommand();
			this.ctmSquareOff = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmsAdminPosition = new Nevron.UI.WinForm.Controls.NContextMenu();
			this.pnlHeaderAdminPosition = new Nevron.UI.WinForm.Controls.NUIPanel();
			this.grpfilter = new Nevron.UI.WinForm.Controls.NGroupBox();
			this.cbofilter2 = new System.Windows.Forms.ComboBox();
			this.txtfilter2 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new Nevron.UI.WinForm.Controls.NGroupBox();
			this.cboFilter = new System.Windows.Forms.ComboBox();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.btnFetchAll = new Nevron.UI.WinForm.Controls.NButton();
			this.lblErrorMessage = new System.Windows.Forms.Label();
			this.lblPositionType = new System.Windows.Forms.Label();
			this.cboPositionType = new Nevron.UI.WinForm.Controls.NComboBox();
			this.chkSqOffLTP = new Nevron.UI.WinForm.Controls.NCheckBox();
			this.chkSqOffMktPrice = new Nevron.UI.WinForm.Controls.NCheckBox();
			this.chkSqOffQty = new Nevron.UI.WinForm.Controls.NCheckBox();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblQty = new System.Windows.Forms.Label();
			this.txtQty = new Nevron.UI.WinForm.Controls.NTextBox();
			this.txtPrice = new Nevron.UI.WinForm.Controls.NTextBox();
			this.btnSqOffAll = new Nevron.UI.WinForm.Controls.NButton();
			this.btnPositionConv = new Nevron.UI.WinForm.Controls.NButton();
			this.txtM2M = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.txtNetQty = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.txtNetValue = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.txtSellQty = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.nsbAdminPosition = new Nevron.UI.WinForm.Controls.NStatusBar();
			this.txtBuyQty = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.txtBuyValue = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.txtSellValue = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.btnSqOff = new Nevron.UI.WinForm.Controls.NButton();
			this.pnlFooterAdminPosition = new Nevron.UI.WinForm.Controls.NUIPanel();
			this.nsShortCutOrderBook = new Nevron.UI.WinForm.Controls.NStatusBar();
			this.lblShortCuts = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.lblScOrderBook = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.lblScTrdBook = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.lblScSnapquote = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.lblScFetchAllPositions = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.lblFilterFocus = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.dgvAdminPosition = new Nevron.UI.WinForm.Controls.NDataGridView();
			this.accountId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clientId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.instruType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ExchangeSeg1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.symbol1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.expiry1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.strike1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.optType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.productType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NetBuyQty1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NetSellQty1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NetQty1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LastTradedPrice1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MarkToMarket1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.overallBuyAvgPrice1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.overallSellAvgPrice1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CfBuyQty1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CfSellQty1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CfBuyAvg1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CfSellAvg1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CfBuyAmount1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CfSellAmount1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tradingSymbol1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PreviousClose1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NetBuyValue1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NetSellValue1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NetValue1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UnRealizedM2M1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BuyQty1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BuyValue1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SellQty1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SellValue1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RealizedM2M1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PosHoldType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Token1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.EntityName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mcx1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ctmChooseColumn = new Nevron.UI.WinForm.Controls.NContextMenu();
			this.chooseColumnsToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
			this.tmrMtmUpdateAdminPosition = new System.Windows.Forms.Timer(this.components);
			this.pnlHeaderAdminPosition.SuspendLayout();
			this.grpfilter.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.txtM2M.BeginInit();
			this.txtNetQty.BeginInit();
			this.txtNetValue.BeginInit();
			this.txtSellQty.BeginInit();
			this.txtBuyQty.BeginInit();
			this.txtBuyValue.BeginInit();
			this.txtSellValue.BeginInit();
			this.pnlFooterAdminPosition.SuspendLayout();
			this.lblShortCuts.BeginInit();
			this.lblScOrderBook.BeginInit();
			this.lblScTrdBook.BeginInit();
			this.lblScSnapquote.BeginInit();
			this.lblScFetchAllPositions.BeginInit();
			this.lblFilterFocus.BeginInit();
			this.dgvAdminPosition.BeginInit();
			this.SuspendLayout();
			//
			// notifyIconAdminPosition
			//
			this.notifyIconAdminPosition.Text = "notifyIcon1";
			this.notifyIconAdminPosition.Visible = true;
			//
			// ctmWriteToCsv
			//
			this.ctmWriteToCsv.Properties.MenuOptions.ColumnOnLeft = false;
			this.ctmWriteToCsv.Properties.MenuOptions.ImageSpace = false;
			this.ctmWriteToCsv.Properties.MenuOptions.Shadow = false;
			this.ctmWriteToCsv.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Standard;
			this.ctmWriteToCsv.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Style2003;
			this.ctmWriteToCsv.Properties.Text = "Write To Csv";
			this.ctmWriteToCsv.Properties.TooltipHeading = false;
			this.ctmWriteToCsv.Properties.TooltipImage = false;
			this.ctmWriteToCsv.Properties.TooltipShortcut = false;
			//
			// ctmSquareOff
			//
			this.ctmSquareOff.Properties.MenuOptions.ColumnOnLeft = false;
			this.ctmSquareOff.Properties.MenuOptions.ImageSpace = false;
			this.ctmSquareOff.Properties.MenuOptions.Shadow = false;
			this.ctmSquareOff.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Standard;
			this.ctmSquareOff.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Style2003;
			this.ctmSquareOff.Properties.Text = "Square Off";
			this.ctmSquareOff.Properties.TooltipHeading = false;
			this.ctmSquareOff.Properties.TooltipImage = false;
			this.ctmSquareOff.Properties.TooltipShortcut = false;
			//
			// cmsAdminPosition
			//
			this.cmsAdminPosition.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.ctmSquareOff, this.ctmWriteToCsv });
			this.cmsAdminPosition.MenuOptions.ColumnOnLeft = false;
			this.cmsAdminPosition.MenuOptions.ImageSpace = false;
			this.cmsAdminPosition.MenuOptions.Shadow = false;
			//
			// pnlHeaderAdminPosition
			//
			this.pnlHeaderAdminPosition.Controls.Add(this.grpfilter);
			this.pnlHeaderAdminPosition.Controls.Add(this.groupBox1);
			this.pnlHeaderAdminPosition.Controls.Add(this.btnFetchAll);
			this.pnlHeaderAdminPosition.Controls.Add(this.lblErrorMessage);
			this.pnlHeaderAdminPosition.Controls.Add(this.lblPositionType);
			this.pnlHeaderAdminPosition.Controls.Add(this.cboPositionType);
			this.pnlHeaderAdminPosition.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeaderAdminPosition.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Solid;
			this.pnlHeaderAdminPosition.ForeColor = System.Drawing.SystemColors.Control;
			this.pnlHeaderAdminPosition.Location = new System.Drawing.Point(0, 0);
			this.pnlHeaderAdminPosition.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.pnlHeaderAdminPosition.Name = "pnlHeaderAdminPosition";
			this.pnlHeaderAdminPosition.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlHeaderAdminPosition.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.pnlHeaderAdminPosition.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlHeaderAdminPosition.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.pnlHeaderAdminPosition.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.pnlHeaderAdminPosition.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.pnlHeaderAdminPosition.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlHeaderAdminPosition.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.pnlHeaderAdminPosition.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.pnlHeaderAdminPosition.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlHeaderAdminPosition.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.pnlHeaderAdminPosition.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.pnlHeaderAdminPosition.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.pnlHeaderAdminPosition.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.pnlHeaderAdminPosition.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlHeaderAdminPosition.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlHeaderAdminPosition.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.pnlHeaderAdminPosition.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.pnlHeaderAdminPosition.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.pnlHeaderAdminPosition.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlHeaderAdminPosition.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlHeaderAdminPosition.Size = new System.Drawing.Size(1809, 100);
			this.pnlHeaderAdminPosition.TabIndex = 15;
			this.pnlHeaderAdminPosition.TabStop = false;
			this.pnlHeaderAdminPosition.Text = "nuiPanel1";
			//
			// grpfilter
			//
			this.grpfilter.Controls.Add(this.cbofilter2);
			this.grpfilter.Controls.Add(this.txtfilter2);
			this.grpfilter.ForeColor = System.Drawing.Color.White;
			this.grpfilter.Location = new System.Drawing.Point(1047, 22);
			this.grpfilter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.grpfilter.Name = "grpfilter";
			this.grpfilter.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.grpfilter.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.grpfilter.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.grpfilter.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.grpfilter.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.grpfilter.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.grpfilter.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.grpfilter.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.grpfilter.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.grpfilter.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.grpfilter.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.grpfilter.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.grpfilter.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.grpfilter.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.grpfilter.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.grpfilter.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.grpfilter.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.grpfilter.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.grpfilter.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.grpfilter.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.grpfilter.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.grpfilter.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.grpfilter.Size = new System.Drawing.Size(412, 60);
			this.grpfilter.TabIndex = 18;
			this.grpfilter.TabStop = false;
			this.grpfilter.Text = "Filter";
			//
			// cbofilter2
			//
			this.cbofilter2.FormattingEnabled = true;
			this.cbofilter2.Location = new System.Drawing.Point(28, 18);
			this.cbofilter2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.cbofilter2.Name = "cbofilter2";
			this.cbofilter2.Size = new System.Drawing.Size(180, 28);
			this.cbofilter2.TabIndex = 12;
			this.cbofilter2.SelectedIndexChanged += this.cbofilter2_SelectedIndexChanged;
			this.cbofilter2.KeyPress += this.cbofilter2_KeyPress;
			//
			// txtfilter2
			//
			this.txtfilter2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtfilter2.Location = new System.Drawing.Point(219, 18);
			this.txtfilter2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.txtfilter2.Name = "txtfilter2";
			this.txtfilter2.Size = new System.Drawing.Size(174, 26);
			this.txtfilter2.TabIndex = 13;
			this.txtfilter2.KeyPress += this.txtfilter2_KeyPress;
			this.txtfilter2.KeyUp += this.txtfilter2_KeyUp;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.cboFilter);
			this.groupBox1.Controls.Add(this.txtFilter);
			this.groupBox1.ForeColor = System.Drawing.Color.White;
			this.groupBox1.Location = new System.Drawing.Point(590, 22);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBox1.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.groupBox1.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.groupBox1.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.groupBox1.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.groupBox1.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.groupBox1.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.groupBox1.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.groupBox1.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.groupBox1.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.groupBox1.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.groupBox1.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.groupBox1.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.groupBox1.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.groupBox1.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.groupBox1.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.groupBox1.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.groupBox1.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.groupBox1.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.groupBox1.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.groupBox1.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.groupBox1.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.groupBox1.Size = new System.Drawing.Size(412, 60);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Filter";
			//
			// cboFilter
			//
			this.cboFilter.FormattingEnabled = true;
			this.cboFilter.Items.AddRange(new object[] { "All", "Client Id", "Product", "Segment", "Trading Symbol" });
			this.cboFilter.Location = new System.Drawing.Point(28, 18);
			this.cboFilter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.cboFilter.Name = "cboFilter";
			this.cboFilter.Size = new System.Drawing.Size(180, 28);
			this.cboFilter.TabIndex = 12;
			this.cboFilter.SelectedValueChanged += this.cboFilter_SelectedValueChanged;
			this.cboFilter.KeyPress += this.cboFilter_KeyPress;
			//
			// txtFilter
			//
			this.txtFilter.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFilter.Location = new System.Drawing.Point(219, 18);
			this.txtFilter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(174, 26);
			this.txtFilter.TabIndex = 13;
			this.txtFilter.KeyPress += this.txtFilter_KeyPress;
			this.txtFilter.KeyUp += this.txtFilter_KeyUp;
			//
			// btnFetchAll
			//
			this.btnFetchAll.Border.Style = Nevron.UI.BorderStyle3D.Raised;
			this.btnFetchAll.Location = new System.Drawing.Point(428, 40);
			this.btnFetchAll.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnFetchAll.Name = "btnFetchAll";
			this.btnFetchAll.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnFetchAll.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.btnFetchAll.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnFetchAll.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnFetchAll.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.btnFetchAll.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnFetchAll.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnFetchAll.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnFetchAll.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnFetchAll.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnFetchAll.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnFetchAll.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnFetchAll.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnFetchAll.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.btnFetchAll.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnFetchAll.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnFetchAll.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.btnFetchAll.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnFetchAll.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnFetchAll.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnFetchAll.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnFetchAll.Size = new System.Drawing.Size(136, 42);
			this.btnFetchAll.TabIndex = 2;
			this.btnFetchAll.Text = "Fetch All";
			this.btnFetchAll.UseVisualStyleBackColor = false;
			this.btnFetchAll.Click += this.btnFetchAll_Click;
			//
			// lblErrorMessage
			//
			this.lblErrorMessage.AutoSize = true;
			this.lblErrorMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblErrorMessage.Location = new System.Drawing.Point(1272, 57);
			this.lblErrorMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblErrorMessage.Name = "lblErrorMessage";
			this.lblErrorMessage.Size = new System.Drawing.Size(0, 20);
			this.lblErrorMessage.TabIndex = 14;
			//
			// lblPositionType
			//
			this.lblPositionType.BackColor = System.Drawing.Color.Transparent;
			this.lblPositionType.Location = new System.Drawing.Point(42, 57);
			this.lblPositionType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPositionType.Name = "lblPositionType";
			this.lblPositionType.Size = new System.Drawing.Size(114, 25);
			this.lblPositionType.TabIndex = 10;
			this.lblPositionType.Text = "Position Type";
			//
			// cboPositionType
			//
			this.cboPositionType.Items.AddRange(new object[] { new Nevron.UI.WinForm.Controls.NListBoxItem("NETWISE", -1, false, 0, new System.Drawing.Size(0, 0)), new Nevron.UI.WinForm.Controls.NListBoxItem("DAYWISE", -1, false, 0, new System.Drawing.Size(0, 0)) });
			this.cboPositionType.ListProperties.CheckBoxDataMember = "";
			this.cboPositionType.ListProperties.DataSource = null;
			this.cboPositionType.ListProperties.DisplayMember = "";
			this.cboPositionType.ListProperties.ItemHeight = 16;
			this.cboPositionType.Location = new System.Drawing.Point(176, 43);
			this.cboPositionType.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.cboPositionType.Name = "cboPositionType";
			this.cboPositionType.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cboPositionType.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.cboPositionType.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.cboPositionType.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.cboPositionType.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.cboPositionType.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.cboPositionType.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cboPositionType.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.cboPositionType.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.cboPositionType.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.cboPositionType.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.cboPositionType.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.cboPositionType.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.cboPositionType.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.cboPositionType.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cboPositionType.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.cboPositionType.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.cboPositionType.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.cboPositionType.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.cboPositionType.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.cboPositionType.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.cboPositionType.Size = new System.Drawing.Size(188, 38);
			this.cboPositionType.TabIndex = 1;
			this.cboPositionType.SelectedIndexChanged += this.cboPositionType_SelectedIndexChanged;
			//
			// chkSqOffLTP
			//
			this.chkSqOffLTP.AutoSize = true;
			this.chkSqOffLTP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.chkSqOffLTP.ButtonProperties.BorderOffset = 2;
			this.chkSqOffLTP.Location = new System.Drawing.Point(243, 54);
			this.chkSqOffLTP.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.chkSqOffLTP.Name = "chkSqOffLTP";
			this.chkSqOffLTP.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffLTP.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.chkSqOffLTP.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffLTP.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffLTP.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.chkSqOffLTP.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffLTP.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffLTP.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.chkSqOffLTP.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffLTP.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffLTP.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffLTP.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffLTP.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffLTP.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.chkSqOffLTP.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffLTP.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffLTP.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.chkSqOffLTP.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.chkSqOffLTP.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.chkSqOffLTP.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffLTP.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffLTP.Size = new System.Drawing.Size(163, 24);
			this.chkSqOffLTP.TabIndex = 25;
			this.chkSqOffLTP.Text = "Square Off at LTP";
			this.chkSqOffLTP.TransparentBackground = true;
			this.chkSqOffLTP.UseVisualStyleBackColor = false;
			this.chkSqOffLTP.CheckedChanged += this.chkSqOffLTP_CheckedChanged;
			//
			// chkSqOffMktPrice
			//
			this.chkSqOffMktPrice.AutoSize = true;
			this.chkSqOffMktPrice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.chkSqOffMktPrice.ButtonProperties.BorderOffset = 2;
			this.chkSqOffMktPrice.Checked = true;
			this.chkSqOffMktPrice.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSqOffMktPrice.Location = new System.Drawing.Point(243, 15);
			this.chkSqOffMktPrice.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.chkSqOffMktPrice.Name = "chkSqOffMktPrice";
			this.chkSqOffMktPrice.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffMktPrice.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.chkSqOffMktPrice.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffMktPrice.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffMktPrice.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.chkSqOffMktPrice.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffMktPrice.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffMktPrice.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.chkSqOffMktPrice.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffMktPrice.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffMktPrice.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffMktPrice.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffMktPrice.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffMktPrice.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.chkSqOffMktPrice.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffMktPrice.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffMktPrice.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.chkSqOffMktPrice.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.chkSqOffMktPrice.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.chkSqOffMktPrice.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffMktPrice.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffMktPrice.Size = new System.Drawing.Size(223, 24);
			this.chkSqOffMktPrice.TabIndex = 7;
			this.chkSqOffMktPrice.Text = "Square Off at Market Price";
			this.chkSqOffMktPrice.TransparentBackground = true;
			this.chkSqOffMktPrice.UseVisualStyleBackColor = false;
			this.chkSqOffMktPrice.CheckedChanged += this.chkSqOffMktPrice_CheckedChanged;
			//
			// chkSqOffQty
			//
			this.chkSqOffQty.AutoSize = true;
			this.chkSqOffQty.ButtonProperties.BorderOffset = 2;
			this.chkSqOffQty.Checked = true;
			this.chkSqOffQty.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSqOffQty.Location = new System.Drawing.Point(10, 15);
			this.chkSqOffQty.Margin = new System.Windows.Forms.Padding(0);
			this.chkSqOffQty.Name = "chkSqOffQty";
			this.chkSqOffQty.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffQty.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.chkSqOffQty.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffQty.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffQty.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.chkSqOffQty.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffQty.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffQty.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.chkSqOffQty.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffQty.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffQty.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffQty.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.chkSqOffQty.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.chkSqOffQty.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.chkSqOffQty.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffQty.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffQty.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.chkSqOffQty.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.chkSqOffQty.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.chkSqOffQty.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.chkSqOffQty.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.chkSqOffQty.Size = new System.Drawing.Size(187, 24);
			this.chkSqOffQty.TabIndex = 6;
			this.chkSqOffQty.Text = "Square Off Entire Qty";
			this.chkSqOffQty.TransparentBackground = true;
			this.chkSqOffQty.UseVisualStyleBackColor = false;
			this.chkSqOffQty.CheckedChanged += this.chkSqOffQty_CheckedChanged;
			//
			// lblPrice
			//
			this.lblPrice.BackColor = System.Drawing.Color.Transparent;
			this.lblPrice.ForeColor = System.Drawing.SystemColors.Control;
			this.lblPrice.Location = new System.Drawing.Point(758, 15);
			this.lblPrice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(50, 25);
			this.lblPrice.TabIndex = 24;
			this.lblPrice.Text = "Price";
			//
			// lblQty
			//
			this.lblQty.BackColor = System.Drawing.Color.Transparent;
			this.lblQty.ForeColor = System.Drawing.SystemColors.Control;
			this.lblQty.Location = new System.Drawing.Point(520, 15);
			this.lblQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblQty.Name = "lblQty";
			this.lblQty.Size = new System.Drawing.Size(44, 25);
			this.lblQty.TabIndex = 23;
			this.lblQty.Text = "Qty";
			//
			// txtQty
			//
			this.txtQty.Border.Style = Nevron.UI.BorderStyle3D.Etched;
			this.txtQty.Enabled = false;
			this.txtQty.Location = new System.Drawing.Point(567, 9);
			this.txtQty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.txtQty.Name = "txtQty";
			this.txtQty.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.txtQty.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.txtQty.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtQty.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.txtQty.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.txtQty.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.txtQty.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.txtQty.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.txtQty.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.txtQty.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtQty.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.txtQty.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.txtQty.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.txtQty.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.txtQty.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.txtQty.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtQty.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.txtQty.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.txtQty.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.txtQty.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.txtQty.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.txtQty.Size = new System.Drawing.Size(176, 26);
			this.txtQty.TabIndex = 8;
			this.txtQty.KeyPress += this.txtQty_KeyPress;
			//
			// txtPrice
			//
			this.txtPrice.Border.Style = Nevron.UI.BorderStyle3D.Etched;
			this.txtPrice.Enabled = false;
			this.txtPrice.Location = new System.Drawing.Point(816, 9);
			this.txtPrice.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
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
			this.txtPrice.Size = new System.Drawing.Size(176, 26);
			this.txtPrice.TabIndex = 9;
			this.txtPrice.KeyDown += this.txtPrice_KeyDown;
			this.txtPrice.KeyPress += this.txtPrice_KeyPress;
			//
			// btnSqOffAll
			//
			this.btnSqOffAll.Border.Style = Nevron.UI.BorderStyle3D.Raised;
			this.btnSqOffAll.Location = new System.Drawing.Point(1188, 9);
			this.btnSqOffAll.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.btnSqOffAll.Name = "btnSqOffAll";
			this.btnSqOffAll.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOffAll.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.btnSqOffAll.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOffAll.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnSqOffAll.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.btnSqOffAll.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnSqOffAll.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOffAll.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnSqOffAll.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnSqOffAll.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOffAll.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnSqOffAll.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnSqOffAll.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnSqOffAll.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.btnSqOffAll.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOffAll.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOffAll.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.btnSqOffAll.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnSqOffAll.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnSqOffAll.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOffAll.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOffAll.Size = new System.Drawing.Size(166, 38);
			this.btnSqOffAll.TabIndex = 11;
			this.btnSqOffAll.Text = "Square Off All";
			this.btnSqOffAll.UseVisualStyleBackColor = false;
			this.btnSqOffAll.Click += this.btnSqOffAll_Click;
			//
			// btnPositionConv
			//
			this.btnPositionConv.Border.Style = Nevron.UI.BorderStyle3D.Raised;
			this.btnPositionConv.Location = new System.Drawing.Point(1370, 9);
			this.btnPositionConv.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.btnPositionConv.Name = "btnPositionConv";
			this.btnPositionConv.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnPositionConv.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.btnPositionConv.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnPositionConv.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnPositionConv.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.btnPositionConv.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnPositionConv.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnPositionConv.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnPositionConv.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnPositionConv.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnPositionConv.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnPositionConv.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnPositionConv.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnPositionConv.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.btnPositionConv.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnPositionConv.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnPositionConv.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.btnPositionConv.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnPositionConv.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnPositionConv.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnPositionConv.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnPositionConv.Size = new System.Drawing.Size(212, 38);
			this.btnPositionConv.TabIndex = 12;
			this.btnPositionConv.Text = "Convert Positions";
			this.btnPositionConv.UseVisualStyleBackColor = false;
			this.btnPositionConv.Click += this.btnPositionConv_Click;
			//
			// txtM2M
			//
			this.txtM2M.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.txtM2M.BackColor = System.Drawing.Color.Transparent;
			this.txtM2M.BorderStyle = Nevron.UI.BorderStyle3D.Etched;
			this.txtM2M.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtM2M.Name = "txtM2M";
			this.txtM2M.Text = "M2M: 0";
			this.txtM2M.Width = 258;
			//
			// txtNetQty
			//
			this.txtNetQty.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.txtNetQty.BackColor = System.Drawing.Color.Transparent;
			this.txtNetQty.BorderStyle = Nevron.UI.BorderStyle3D.Etched;
			this.txtNetQty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtNetQty.Name = "txtNetQty";
			this.txtNetQty.Text = "NQ: 0";
			this.txtNetQty.Width = 258;
			//
			// txtNetValue
			//
			this.txtNetValue.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.txtNetValue.BackColor = System.Drawing.Color.Transparent;
			this.txtNetValue.BorderStyle = Nevron.UI.BorderStyle3D.Etched;
			this.txtNetValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtNetValue.Name = "txtNetValue";
			this.txtNetValue.Text = "NV: 0";
			this.txtNetValue.Width = 258;
			//
			// txtSellQty
			//
			this.txtSellQty.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.txtSellQty.BackColor = System.Drawing.Color.Transparent;
			this.txtSellQty.BorderStyle = Nevron.UI.BorderStyle3D.Etched;
			this.txtSellQty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtSellQty.Name = "txtSellQty";
			this.txtSellQty.Text = "SQ: 0";
			this.txtSellQty.Width = 258;
			//
			// nsbAdminPosition
			//
			this.nsbAdminPosition.Location = new System.Drawing.Point(0, 137);
			this.nsbAdminPosition.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.nsbAdminPosition.Name = "nsbAdminPosition";
			this.nsbAdminPosition.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.nsbAdminPosition.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsbAdminPosition.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.nsbAdminPosition.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsbAdminPosition.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nsbAdminPosition.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.nsbAdminPosition.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nsbAdminPosition.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsbAdminPosition.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nsbAdminPosition.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nsbAdminPosition.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsbAdminPosition.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nsbAdminPosition.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nsbAdminPosition.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nsbAdminPosition.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nsbAdminPosition.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsbAdminPosition.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsbAdminPosition.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nsbAdminPosition.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nsbAdminPosition.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nsbAdminPosition.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsbAdminPosition.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsbAdminPosition.Panels.AddRange(new Nevron.UI.WinForm.Controls.NStatusBarPanel[] { this.txtBuyQty, this.txtBuyValue, this.txtSellValue, this.txtSellQty, this.txtNetValue, this.txtNetQty, this.txtM2M });
			this.nsbAdminPosition.ShowPanels = true;
			this.nsbAdminPosition.Size = new System.Drawing.Size(1807, 38);
			this.nsbAdminPosition.SizingGrip = false;
			this.nsbAdminPosition.TabIndex = 14;
			//
			// txtBuyQty
			//
			this.txtBuyQty.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.txtBuyQty.BackColor = System.Drawing.Color.Transparent;
			this.txtBuyQty.BorderStyle = Nevron.UI.BorderStyle3D.Etched;
			this.txtBuyQty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtBuyQty.Name = "txtBuyQty";
			this.txtBuyQty.Text = "BQ: 0";
			this.txtBuyQty.Width = 258;
			//
			// txtBuyValue
			//
			this.txtBuyValue.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.txtBuyValue.BackColor = System.Drawing.Color.Transparent;
			this.txtBuyValue.BorderStyle = Nevron.UI.BorderStyle3D.Etched;
			this.txtBuyValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtBuyValue.Name = "txtBuyValue";
			this.txtBuyValue.Text = "BV: 0";
			this.txtBuyValue.Width = 258;
			//
			// txtSellValue
			//
			this.txtSellValue.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.txtSellValue.BackColor = System.Drawing.Color.Transparent;
			this.txtSellValue.BorderStyle = Nevron.UI.BorderStyle3D.Etched;
			this.txtSellValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtSellValue.Name = "txtSellValue";
			this.txtSellValue.Text = "SV: 0";
			this.txtSellValue.Width = 258;
			//
			// btnSqOff
			//
			this.btnSqOff.Border.Style = Nevron.UI.BorderStyle3D.Raised;
			this.btnSqOff.Location = new System.Drawing.Point(1006, 9);
			this.btnSqOff.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.btnSqOff.Name = "btnSqOff";
			this.btnSqOff.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOff.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.btnSqOff.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOff.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnSqOff.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.btnSqOff.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnSqOff.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOff.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnSqOff.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnSqOff.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOff.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnSqOff.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.btnSqOff.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.btnSqOff.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.btnSqOff.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOff.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOff.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.btnSqOff.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btnSqOff.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnSqOff.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.btnSqOff.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.btnSqOff.Size = new System.Drawing.Size(166, 38);
			this.btnSqOff.TabIndex = 10;
			this.btnSqOff.Text = "Square Off";
			this.btnSqOff.UseVisualStyleBackColor = false;
			this.btnSqOff.Click += this.btnSqOff_Click;
			//
			// pnlFooterAdminPosition
			//
			this.pnlFooterAdminPosition.Controls.Add(this.nsShortCutOrderBook);
			this.pnlFooterAdminPosition.Controls.Add(this.chkSqOffLTP);
			this.pnlFooterAdminPosition.Controls.Add(this.chkSqOffMktPrice);
			this.pnlFooterAdminPosition.Controls.Add(this.chkSqOffQty);
			this.pnlFooterAdminPosition.Controls.Add(this.lblPrice);
			this.pnlFooterAdminPosition.Controls.Add(this.lblQty);
			this.pnlFooterAdminPosition.Controls.Add(this.txtQty);
			this.pnlFooterAdminPosition.Controls.Add(this.txtPrice);
			this.pnlFooterAdminPosition.Controls.Add(this.btnSqOffAll);
			this.pnlFooterAdminPosition.Controls.Add(this.btnPositionConv);
			this.pnlFooterAdminPosition.Controls.Add(this.nsbAdminPosition);
			this.pnlFooterAdminPosition.Controls.Add(this.btnSqOff);
			this.pnlFooterAdminPosition.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFooterAdminPosition.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Solid;
			this.pnlFooterAdminPosition.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlFooterAdminPosition.Location = new System.Drawing.Point(0, 601);
			this.pnlFooterAdminPosition.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.pnlFooterAdminPosition.Name = "pnlFooterAdminPosition";
			this.pnlFooterAdminPosition.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlFooterAdminPosition.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.pnlFooterAdminPosition.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlFooterAdminPosition.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.pnlFooterAdminPosition.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.pnlFooterAdminPosition.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.pnlFooterAdminPosition.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlFooterAdminPosition.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.pnlFooterAdminPosition.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.pnlFooterAdminPosition.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlFooterAdminPosition.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.pnlFooterAdminPosition.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.pnlFooterAdminPosition.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.pnlFooterAdminPosition.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.pnlFooterAdminPosition.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlFooterAdminPosition.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlFooterAdminPosition.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.pnlFooterAdminPosition.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.pnlFooterAdminPosition.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.pnlFooterAdminPosition.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pnlFooterAdminPosition.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.pnlFooterAdminPosition.Size = new System.Drawing.Size(1809, 177);
			this.pnlFooterAdminPosition.TabIndex = 16;
			this.pnlFooterAdminPosition.Text = "nuiPanel1";
			this.pnlFooterAdminPosition.TooltipInfo.AnimationInfo = new Nevron.UI.NPopupAnimationInfo(15, 15, false, false);
			//
			// nsShortCutOrderBook
			//
			this.nsShortCutOrderBook.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.250000f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nsShortCutOrderBook.Location = new System.Drawing.Point(0, 99);
			this.nsShortCutOrderBook.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.nsShortCutOrderBook.Name = "nsShortCutOrderBook";
			this.nsShortCutOrderBook.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.nsShortCutOrderBook.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsShortCutOrderBook.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
			this.nsShortCutOrderBook.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsShortCutOrderBook.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nsShortCutOrderBook.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
			this.nsShortCutOrderBook.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nsShortCutOrderBook.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsShortCutOrderBook.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nsShortCutOrderBook.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nsShortCutOrderBook.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsShortCutOrderBook.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nsShortCutOrderBook.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nsShortCutOrderBook.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nsShortCutOrderBook.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nsShortCutOrderBook.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsShortCutOrderBook.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsShortCutOrderBook.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nsShortCutOrderBook.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nsShortCutOrderBook.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nsShortCutOrderBook.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nsShortCutOrderBook.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
			this.nsShortCutOrderBook.Panels.AddRange(new Nevron.UI.WinForm.Controls.NStatusBarPanel[] { this.lblShortCuts, this.lblScOrderBook, this.lblScTrdBook, this.lblScSnapquote, this.lblScFetchAllPositions, this.lblFilterFocus });
			this.nsShortCutOrderBook.ShowPanels = true;
			this.nsShortCutOrderBook.Size = new System.Drawing.Size(1807, 38);
			this.nsShortCutOrderBook.SizingGrip = false;
			this.nsShortCutOrderBook.TabIndex = 19;
			//
			// lblShortCuts
			//
			this.lblShortCuts.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.lblShortCuts.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblShortCuts.BorderStyle = Nevron.UI.BorderStyle3D.Flat;
			this.lblShortCuts.ForeColor = System.Drawing.Color.Fuchsia;
			this.lblShortCuts.Name = "lblShortCuts";
			this.lblShortCuts.Text = "Keyboard Shortcuts:";
			this.lblShortCuts.Width = 170;
			//
			// lblScOrderBook
			//
			this.lblScOrderBook.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.lblScOrderBook.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.lblScOrderBook.BackColor = System.Drawing.Color.Transparent;
			this.lblScOrderBook.ForeColor = System.Drawing.Color.Blue;
			this.lblScOrderBook.Name = "lblScOrderBook";
			this.lblScOrderBook.Text = "Order Book - F3";
			this.lblScOrderBook.Width = 137;
			//
			// lblScTrdBook
			//
			this.lblScTrdBook.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.lblScTrdBook.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.lblScTrdBook.BackColor = System.Drawing.Color.Transparent;
			this.lblScTrdBook.ForeColor = System.Drawing.Color.Blue;
			this.lblScTrdBook.Name = "lblScTrdBook";
			this.lblScTrdBook.Text = "TradeBook - F8";
			this.lblScTrdBook.Width = 134;
			//
			// lblScSnapquote
			//
			this.lblScSnapquote.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.lblScSnapquote.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.lblScSnapquote.BackColor = System.Drawing.Color.Transparent;
			this.lblScSnapquote.ForeColor = System.Drawing.Color.Blue;
			this.lblScSnapquote.Name = "lblScSnapquote";
			this.lblScSnapquote.Text = "Snapquote - F6";
			this.lblScSnapquote.Width = 133;
			//
			// lblScFetchAllPositions
			//
			this.lblScFetchAllPositions.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.lblScFetchAllPositions.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.lblScFetchAllPositions.BackColor = System.Drawing.Color.Transparent;
			this.lblScFetchAllPositions.ForeColor = System.Drawing.Color.Blue;
			this.lblScFetchAllPositions.Name = "lblScFetchAllPositions";
			this.lblScFetchAllPositions.Text = "FetchAll Positions - Alt + F6";
			this.lblScFetchAllPositions.Width = 225;
			//
			// lblFilterFocus
			//
			this.lblFilterFocus.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.lblFilterFocus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.lblFilterFocus.BackColor = System.Drawing.Color.Transparent;
			this.lblFilterFocus.ForeColor = System.Drawing.Color.Blue;
			this.lblFilterFocus.Name = "lblFilterFocus";
			this.lblFilterFocus.Text = "Filter Focus - Ctrl + F";
			this.lblFilterFocus.Width = 175;
			//
			// dgvAdminPosition
			//
			this.dgvAdminPosition.AllowDrop = true;
			this.dgvAdminPosition.AllowUserToAddRows = false;
			this.dgvAdminPosition.AllowUserToDeleteRows = false;
			this.dgvAdminPosition.AllowUserToOrderColumns = true;
			this.dgvAdminPosition.AllowUserToResizeRows = false;
			this.dgvAdminPosition.BackgroundColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.dgvAdminPosition.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvAdminPosition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvAdminPosition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvAdminPosition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.accountId1, this.clientId1, this.instruType1, this.ExchangeSeg1, this.symbol1, this.expiry1, this.strike1, this.optType1, this.productType1, this.NetBuyQty1, this.NetSellQty1, this.NetQty1, this.LastTradedPrice1, this.MarkToMarket1, this.overallBuyAvgPrice1, this.overallSellAvgPrice1, this.CfBuyQty1, this.CfSellQty1, this.CfBuyAvg1, this.CfSellAvg1, this.CfBuyAmount1, this.CfSellAmount1, this.tradingSymbol1, this.PreviousClose1, this.NetBuyValue1, this.NetSellValue1, this.NetValue1, this.UnRealizedM2M1, this.BuyQty1, this.BuyValue1, this.SellQty1, this.SellValue1, this.RealizedM2M1, this.PosHoldType1, this.Token1, this.EntityName1, this.mcx1 });
			this.dgvAdminPosition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvAdminPosition.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgvAdminPosition.EnableHeadersVisualStyles = false;
			this.dgvAdminPosition.GridColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.dgvAdminPosition.Location = new System.Drawing.Point(0, 100);
			this.dgvAdminPosition.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
			this.dgvAdminPosition.Name = "dgvAdminPosition";
			this.dgvAdminPosition.Palette = ((Nevron.UI.WinForm.Controls.NPalette)(resources.GetObject("dgvAdminPosition.Palette")));
			this.dgvAdminPosition.ReadOnly = true;
			this.dgvAdminPosition.RowHeadersVisible = false;
			this.dgvAdminPosition.RowHeadersWidth = 4;
			this.dgvAdminPosition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvAdminPosition.ShowCellToolTips = false;
			this.dgvAdminPosition.Size = new System.Drawing.Size(1809, 501);
			this.dgvAdminPosition.TabIndex = 14;
			this.dgvAdminPosition.TabStop = false;
			this.dgvAdminPosition.UseColumnContextMenu = false;
			this.dgvAdminPosition.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdminPosition_CellDoubleClick);
			this.dgvAdminPosition.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvAdminPosition_CellFormatting);
			this.dgvAdminPosition.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAdminPosition_ColumnHeaderMouseClick);
			this.dgvAdminPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvAdminPosition_MouseUp);
			//
			// accountId1
			//
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.accountId1.DefaultCellStyle = dataGridViewCellStyle2;
			this.accountId1.HeaderText = "Account Id";
			this.accountId1.Name = "accountId1";
			this.accountId1.ReadOnly = true;
			this.accountId1.Visible = false;
			//
			// clientId1
			//
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.clientId1.DefaultCellStyle = dataGridViewCellStyle3;
			this.clientId1.HeaderText = "Client Id";
			this.clientId1.Name = "clientId1";
			this.clientId1.ReadOnly = true;
			//
			// instruType1
			//
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.instruType1.DefaultCellStyle = dataGridViewCellStyle4;
			this.instruType1.HeaderText = "Instru type";
			this.instruType1.Name = "instruType1";
			this.instruType1.ReadOnly = true;
			//
			// ExchangeSeg1
			//
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.ExchangeSeg1.DefaultCellStyle = dataGridViewCellStyle5;
			this.ExchangeSeg1.HeaderText = "Segment";
			this.ExchangeSeg1.Name = "ExchangeSeg1";
			this.ExchangeSeg1.ReadOnly = true;
			//
			// symbol1
			//
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.symbol1.DefaultCellStyle = dataGridViewCellStyle6;
			this.symbol1.HeaderText = "Symbol";
			this.symbol1.Name = "symbol1";
			this.symbol1.ReadOnly = true;
			//
			// expiry1
			//
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.expiry1.DefaultCellStyle = dataGridViewCellStyle7;
			this.expiry1.HeaderText = "Expiry";
			this.expiry1.Name = "expiry1";
			this.expiry1.ReadOnly = true;
			//
			// strike1
			//
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.strike1.DefaultCellStyle = dataGridViewCellStyle8;
			this.strike1.HeaderText = "Strike";
			this.strike1.Name = "strike1";
			this.strike1.ReadOnly = true;
			//
			// optType1
			//
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.optType1.DefaultCellStyle = dataGridViewCellStyle9;
			this.optType1.HeaderText = "Option Type";
			this.optType1.Name = "optType1";
			this.optType1.ReadOnly = true;
			//
			// productType1
			//
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.productType1.DefaultCellStyle = dataGridViewCellStyle10;
			this.productType1.HeaderText = "Product";
			this.productType1.Name = "productType1";
			this.productType1.ReadOnly = true;
			//
			// NetBuyQty1
			//
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.NetBuyQty1.DefaultCellStyle = dataGridViewCellStyle11;
			this.NetBuyQty1.HeaderText = "Net Buy Qty";
			this.NetBuyQty1.Name = "NetBuyQty1";
			this.NetBuyQty1.ReadOnly = true;
			this.NetBuyQty1.ToolTipText = "Net Buy Qty";
			this.NetBuyQty1.Width = 101;
			//
			// NetSellQty1
			//
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.NetSellQty1.DefaultCellStyle = dataGridViewCellStyle12;
			this.NetSellQty1.HeaderText = "Net Sell Qty";
			this.NetSellQty1.Name = "NetSellQty1";
			this.NetSellQty1.ReadOnly = true;
			this.NetSellQty1.ToolTipText = "Net Sell Qty";
			//
			// NetQty1
			//
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.NetQty1.DefaultCellStyle = dataGridViewCellStyle13;
			this.NetQty1.HeaderText = "Net Qty";
			this.NetQty1.Name = "NetQty1";
			this.NetQty1.ReadOnly = true;
			this.NetQty1.ToolTipText = "Net Qty";
			this.NetQty1.Width = 101;
			//
			// LastTradedPrice1
			//
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.LastTradedPrice1.DefaultCellStyle = dataGridViewCellStyle14;
			this.LastTradedPrice1.HeaderText = "LTP";
			this.LastTradedPrice1.Name = "LastTradedPrice1";
			this.LastTradedPrice1.ReadOnly = true;
			this.LastTradedPrice1.ToolTipText = "LTP";
			this.LastTradedPrice1.Width = 101;
			//
			// MarkToMarket1
			//
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.MarkToMarket1.DefaultCellStyle = dataGridViewCellStyle15;
			this.MarkToMarket1.HeaderText = "MTM";
			this.MarkToMarket1.Name = "MarkToMarket1";
			this.MarkToMarket1.ReadOnly = true;
			this.MarkToMarket1.Width = 101;
			//
			// overallBuyAvgPrice1
			//
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.overallBuyAvgPrice1.DefaultCellStyle = dataGridViewCellStyle16;
			this.overallBuyAvgPrice1.HeaderText = "Buy Avg Price";
			this.overallBuyAvgPrice1.Name = "overallBuyAvgPrice1";
			this.overallBuyAvgPrice1.ReadOnly = true;
			this.overallBuyAvgPrice1.ToolTipText = "Buy Average Price";
			//
			// overallSellAvgPrice1
			//
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.overallSellAvgPrice1.DefaultCellStyle = dataGridViewCellStyle17;
			this.overallSellAvgPrice1.HeaderText = "Sell Avg Price";
			this.overallSellAvgPrice1.Name = "overallSellAvgPrice1";
			this.overallSellAvgPrice1.ReadOnly = true;
			this.overallSellAvgPrice1.ToolTipText = "Sell Average Price";
			this.overallSellAvgPrice1.Width = 101;
			//
			// CfBuyQty1
			//
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.CfBuyQty1.DefaultCellStyle = dataGridViewCellStyle18;
			this.CfBuyQty1.HeaderText = "Cf Buy Qty";
			this.CfBuyQty1.Name = "CfBuyQty1";
			this.CfBuyQty1.ReadOnly = true;
			this.CfBuyQty1.ToolTipText = "Carry Forward Buy Qty";
			this.CfBuyQty1.Visible = false;
			//
			// CfSellQty1
			//
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.CfSellQty1.DefaultCellStyle = dataGridViewCellStyle19;
			this.CfSellQty1.HeaderText = "Cf Sell Qty";
			this.CfSellQty1.Name = "CfSellQty1";
			this.CfSellQty1.ReadOnly = true;
			this.CfSellQty1.ToolTipText = "Carry Forward Sell Qty";
			this.CfSellQty1.Visible = false;
			//
			// CfBuyAvg1
			//
			dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.CfBuyAvg1.DefaultCellStyle = dataGridViewCellStyle20;
			this.CfBuyAvg1.HeaderText = "Cf Buy Avg";
			this.CfBuyAvg1.Name = "CfBuyAvg1";
			this.CfBuyAvg1.ReadOnly = true;
			//
			// CfSellAvg1
			//
			dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.CfSellAvg1.DefaultCellStyle = dataGridViewCellStyle21;
			this.CfSellAvg1.HeaderText = "Cf Sell Avg";
			this.CfSellAvg1.Name = "CfSellAvg1";
			this.CfSellAvg1.ReadOnly = true;
			//
			// CfBuyAmount1
			//
			dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.CfBuyAmount1.DefaultCellStyle = dataGridViewCellStyle22;
			this.CfBuyAmount1.HeaderText = "Cf Buy Value";
			this.CfBuyAmount1.Name = "CfBuyAmount1";
			this.CfBuyAmount1.ReadOnly = true;
			this.CfBuyAmount1.ToolTipText = "Carry Forward Buy Value";
			this.CfBuyAmount1.Visible = false;
			//
			// CfSellAmount1
			//
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.CfSellAmount1.DefaultCellStyle = dataGridViewCellStyle23;
			this.CfSellAmount1.HeaderText = "Cf Sell Value";
			this.CfSellAmount1.Name = "CfSellAmount1";
			this.CfSellAmount1.ReadOnly = true;
			this.CfSellAmount1.ToolTipText = "Carry Forward Sell Value";
			this.CfSellAmount1.Visible = false;
			//
			// tradingSymbol1
			//
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.tradingSymbol1.DefaultCellStyle = dataGridViewCellStyle24;
			this.tradingSymbol1.HeaderText = "Trading Symbol";
			this.tradingSymbol1.Name = "tradingSymbol1";
			this.tradingSymbol1.ReadOnly = true;
			this.tradingSymbol1.Width = 101;
			//
			// PreviousClose1
			//
			dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.PreviousClose1.DefaultCellStyle = dataGridViewCellStyle25;
			this.PreviousClose1.HeaderText = "Prev Close";
			this.PreviousClose1.Name = "PreviousClose1";
			this.PreviousClose1.ReadOnly = true;
			this.PreviousClose1.ToolTipText = "Prev Close";
			//
			// NetBuyValue1
			//
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.NetBuyValue1.DefaultCellStyle = dataGridViewCellStyle26;
			this.NetBuyValue1.HeaderText = "Net Buy Value";
			this.NetBuyValue1.Name = "NetBuyValue1";
			this.NetBuyValue1.ReadOnly = true;
			this.NetBuyValue1.Visible = false;
			//
			// NetSellValue1
			//
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.NetSellValue1.DefaultCellStyle = dataGridViewCellStyle27;
			this.NetSellValue1.HeaderText = "Net Sell Value";
			this.NetSellValue1.Name = "NetSellValue1";
			this.NetSellValue1.ReadOnly = true;
			this.NetSellValue1.Visible = false;
			//
			// NetValue1
			//
			dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.NetValue1.DefaultCellStyle = dataGridViewCellStyle28;
			this.NetValue1.HeaderText = "Net Value";
			this.NetValue1.Name = "NetValue1";
			this.NetValue1.ReadOnly = true;
			this.NetValue1.Visible = false;
			//
			// UnRealizedM2M1
			//
			dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.UnRealizedM2M1.DefaultCellStyle = dataGridViewCellStyle29;
			this.UnRealizedM2M1.HeaderText = "Unrealized MTM";
			this.UnRealizedM2M1.Name = "UnRealizedM2M1";
			this.UnRealizedM2M1.ReadOnly = true;
			this.UnRealizedM2M1.Visible = false;
			//
			// BuyQty1
			//
			dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.BuyQty1.DefaultCellStyle = dataGridViewCellStyle30;
			this.BuyQty1.HeaderText = "Buy Qty";
			this.BuyQty1.Name = "BuyQty1";
			this.BuyQty1.ReadOnly = true;
			this.BuyQty1.Visible = false;
			//
			// BuyValue1
			//
			dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.BuyValue1.DefaultCellStyle = dataGridViewCellStyle31;
			this.BuyValue1.HeaderText = "Buy Value";
			this.BuyValue1.Name = "BuyValue1";
			this.BuyValue1.ReadOnly = true;
			this.BuyValue1.Visible = false;
			//
			// SellQty1
			//
			dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.SellQty1.DefaultCellStyle = dataGridViewCellStyle32;
			this.SellQty1.HeaderText = "Sell Qty";
			this.SellQty1.Name = "SellQty1";
			this.SellQty1.ReadOnly = true;
			this.SellQty1.Visible = false;
			//
			// SellValue1
			//
			dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.SellValue1.DefaultCellStyle = dataGridViewCellStyle33;
			this.SellValue1.HeaderText = "Sell Value";
			this.SellValue1.Name = "SellValue1";
			this.SellValue1.ReadOnly = true;
			this.SellValue1.Visible = false;
			//
			// RealizedM2M1
			//
			dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.RealizedM2M1.DefaultCellStyle = dataGridViewCellStyle34;
			this.RealizedM2M1.HeaderText = "Realized MTM";
			this.RealizedM2M1.Name = "RealizedM2M1";
			this.RealizedM2M1.ReadOnly = true;
			this.RealizedM2M1.ToolTipText = "Realized MTM";
			this.RealizedM2M1.Visible = false;
			//
			// PosHoldType1
			//
			dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.PosHoldType1.DefaultCellStyle = dataGridViewCellStyle35;
			this.PosHoldType1.HeaderText = "Holding Type";
			this.PosHoldType1.Name = "PosHoldType1";
			this.PosHoldType1.ReadOnly = true;
			this.PosHoldType1.ToolTipText = "Holding type";
			this.PosHoldType1.Visible = false;
			//
			// Token1
			//
			dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Token1.DefaultCellStyle = dataGridViewCellStyle36;
			this.Token1.HeaderText = "Token";
			this.Token1.Name = "Token1";
			this.Token1.ReadOnly = true;
			this.Token1.Visible = false;
			//
			// EntityName1
			//
			dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.EntityName1.DefaultCellStyle = dataGridViewCellStyle37;
			this.EntityName1.HeaderText = "Name";
			this.EntityName1.Name = "EntityName1";
			this.EntityName1.ReadOnly = true;
			this.EntityName1.Visible = false;
			//
			// mcx1
			//
			this.mcx1.HeaderText = "mcxmulti";
			this.mcx1.Name = "mcx1";
			this.mcx1.ReadOnly = true;
			this.mcx1.Visible = false;
			//
			// ctmChooseColumn
			//
			this.ctmChooseColumn.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.chooseColumnsToolStripMenuItem });
			this.ctmChooseColumn.MenuOptions.ColumnOnLeft = false;
			this.ctmChooseColumn.MenuOptions.ImageSpace = false;
			this.ctmChooseColumn.MenuOptions.Shadow = false;
			//
			// chooseColumnsToolStripMenuItem
			//
			this.chooseColumnsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
			this.chooseColumnsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
			this.chooseColumnsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
			this.chooseColumnsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Standard;
			this.chooseColumnsToolStripMenuItem.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Style2003;
			this.chooseColumnsToolStripMenuItem.Properties.Text = "Choose Columns";
			this.chooseColumnsToolStripMenuItem.Properties.TooltipHeading = false;
			this.chooseColumnsToolStripMenuItem.Properties.TooltipImage = false;
			this.chooseColumnsToolStripMenuItem.Properties.TooltipShortcut = false;
			//
			// tmrMtmUpdateAdminPosition
			//
			this.tmrMtmUpdateAdminPosition.Enabled = true;
			this.tmrMtmUpdateAdminPosition.Interval = 1000;
			//
			// CtlAdminPosition
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(9.000000f, 20.000000f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dgvAdminPosition);
			this.Controls.Add(this.pnlHeaderAdminPosition);
			this.Controls.Add(this.pnlFooterAdminPosition);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "CtlAdminPosition";
			this.Size = new System.Drawing.Size(1809, 778);
			this.Load += new System.EventHandler(this.CtlAdminPosition_Load);
			this.pnlHeaderAdminPosition.ResumeLayout(false);
			this.pnlHeaderAdminPosition.PerformLayout();
			this.grpfilter.ResumeLayout(false);
			this.grpfilter.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.txtM2M.EndInit();
			this.txtNetQty.EndInit();
			this.txtNetValue.EndInit();
			this.txtSellQty.EndInit();
			this.txtBuyQty.EndInit();
			this.txtBuyValue.EndInit();
			this.txtSellValue.EndInit();
			this.pnlFooterAdminPosition.ResumeLayout(false);
			this.pnlFooterAdminPosition.PerformLayout();
			this.lblShortCuts.EndInit();
			this.lblScOrderBook.EndInit();
			this.lblScTrdBook.EndInit();
			this.lblScSnapquote.EndInit();
			this.lblScFetchAllPositions.EndInit();
			this.lblFilterFocus.EndInit();
			this.dgvAdminPosition.EndInit();
			this.ResumeLayout(false);
		}
	}
}
