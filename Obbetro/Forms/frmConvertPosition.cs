using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Converts (part of) one admin position from its product type to another through
    /// primeAPI.ConvertPositionRequest. Opened modally by CtlAdminPosition's "Convert Positions".
    /// </summary>
    public class frmConvertPosition : Form
    {
        private static frmConvertPosition _instance;
        private Main _main;
        private AdminPosition _position;
        private NewContract _contract;
        private int _maxQuantity;

        private Label lblTradingSymbol;
        private Label lblExchange;
        private Label lblSide;
        private Label lblFromProduct;
        private Label lblToProduct;
        private Label lblQuantity;
        private TextBox txtTradingSymbol;
        private TextBox txtExchange;
        private TextBox txtSide;
        private TextBox txtFromProduct;
        private ComboBox cboToProduct;
        private TextBox txtQuantity;
        private Button btnConvert;
        private Button btnCancel;

        public static frmConvertPosition GetInstance(Main main, AdminPosition position, NewContract contract, string dayOrNetWise)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmConvertPosition();
            _instance._main = main;
            _instance._position = position;
            _instance._contract = contract;
            _instance.Text = "Convert Position (" + dayOrNetWise + ")";
            return _instance;
        }

        private frmConvertPosition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the position to convert and offers the other enabled products of its exchange
        /// (NSE/BSE without NRML, other exchanges without CNC and BTST, as in the order form).
        /// </summary>
        public void PopulateFields(string tradingSymbol, string positionTradingSymbol, string exchange, int quantity, string product, string side)
        {
            txtTradingSymbol.Text = string.IsNullOrEmpty(tradingSymbol) ? positionTradingSymbol : tradingSymbol;
            txtExchange.Text = exchange;
            txtSide.Text = side;
            txtFromProduct.Text = product;
            txtQuantity.Text = quantity.ToString();
            _maxQuantity = quantity;

            bool cashExchange = exchange == "NSE" || exchange == "BSE";
            cboToProduct.Items.Clear();
            foreach (var prd in Global.ProductEnabled)
            {
                if (prd == product)
                    continue;
                if (cashExchange && prd == "NRML")
                    continue;
                if (!cashExchange && (prd == "CNC" || prd == "BTST"))
                    continue;
                cboToProduct.Items.Add(prd);
            }
            if (cboToProduct.Items.Count > 0)
                cboToProduct.SelectedIndex = 0;
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            int quantity;
            if (!int.TryParse(txtQuantity.Text.Trim(), out quantity) || quantity <= 0 || quantity > _maxQuantity)
            {
                MessageBox.Show("Quantity must be between 1 and " + _maxQuantity + ".", Global.AppName);
                return;
            }
            if (cboToProduct.SelectedItem == null)
            {
                MessageBox.Show("Select the product to convert to.", Global.AppName);
                return;
            }

            var convertPosition = new ConvertPosition
            {
                Exchange = txtExchange.Text,
                Token = _contract != null ? _contract.Token1 : _position.InstrumentToken,
                ClientId = _position.ClientId,
                FromProductType = txtFromProduct.Text,
                ToProductType = cboToProduct.SelectedItem.ToString(),
                Quantity = quantity,
                Validity = "DAY",
                OrderSide = txtSide.Text
            };

            bool converted = _main._httpCalls.ConvertPositionRequest(convertPosition);
            MessageBox.Show(_main._httpCalls.message, Global.AppName);
            if (!converted)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void txtQuantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back);
        }

        private void InitializeComponent()
        {
            lblTradingSymbol = new Label { Text = "Trading Symbol", Location = new Point(12, 15), AutoSize = true };
            lblExchange = new Label { Text = "Exchange", Location = new Point(12, 45), AutoSize = true };
            lblSide = new Label { Text = "Side", Location = new Point(12, 75), AutoSize = true };
            lblFromProduct = new Label { Text = "From Product", Location = new Point(12, 105), AutoSize = true };
            lblToProduct = new Label { Text = "To Product", Location = new Point(12, 135), AutoSize = true };
            lblQuantity = new Label { Text = "Quantity", Location = new Point(12, 165), AutoSize = true };
            txtTradingSymbol = new TextBox { Location = new Point(120, 12), Size = new Size(180, 22), ReadOnly = true };
            txtExchange = new TextBox { Location = new Point(120, 42), Size = new Size(180, 22), ReadOnly = true };
            txtSide = new TextBox { Location = new Point(120, 72), Size = new Size(180, 22), ReadOnly = true };
            txtFromProduct = new TextBox { Location = new Point(120, 102), Size = new Size(180, 22), ReadOnly = true };
            cboToProduct = new ComboBox { Location = new Point(120, 132), Size = new Size(180, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            txtQuantity = new TextBox { Location = new Point(120, 162), Size = new Size(180, 22) };
            txtQuantity.KeyPress += txtQuantity_KeyPress;
            btnConvert = new Button { Text = "Convert", Location = new Point(120, 200), Size = new Size(85, 27) };
            btnConvert.Click += btnConvert_Click;
            btnCancel = new Button { Text = "Cancel", Location = new Point(215, 200), Size = new Size(85, 27) };
            btnCancel.Click += btnCancel_Click;

            Controls.AddRange(new Control[] { lblTradingSymbol, lblExchange, lblSide, lblFromProduct, lblToProduct, lblQuantity,
                txtTradingSymbol, txtExchange, txtSide, txtFromProduct, cboToProduct, txtQuantity, btnConvert, btnCancel });
            AcceptButton = btnConvert;
            CancelButton = btnCancel;
            ClientSize = new Size(320, 240);
            Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmConvertPosition";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Convert Position";
        }
    }
}
