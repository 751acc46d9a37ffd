/*
 * Shows five depth levels and the last quote for one contract. ShowBtn or ShowContract hands a
 * contract to Subscribe, which stops the previous snap quote subscription, clears the grid, and
 * subscribes the new contract named in _contract. Updates from the market data source are matched
 * against _contract by token and exchange and written on the UI thread. The quote line is read
 * from the price feed's PriceUpdates. The window position is stored in main and reused by later
 * windows. A user close hides the form and stops the feed, while other closes also detach the
 * update handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Snap quote window of a market watch: five levels of market depth for one contract, from the
    /// ticker's snap quote feed, plus the last quote from the price feed. The contract is chosen
    /// with the ContractOrder cascade ("Snapquote" mode presses ShowBtn on leaving the last box) or
    /// passed in by ShowContract. Closing only hides the window and stops the feed.
    /// </summary>
    public class frmSnapQuote : Form
    {
        private readonly Main _main;
        private NewContract _contract;
        private ContractOrder contractOrder1;
        public Button ShowBtn;
        private DataGridView dgvDepth;
        private Label lblQuote;

        public frmSnapQuote(Main main)
        {
            _main = main;
            InitializeComponent();
            contractOrder1.Init(main, "Snapquote");
            // A stored position of 0,0 counts as none, so the window stays centred.
            if (main.XLocationDepth > 0 || main.YLocationDepth > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(main.XLocationDepth, main.YLocationDepth);
            }
            _main._octopusInstance.MarketDataSource.SnapQuoteUpdateEvent += MarketDataSource_SnapQuoteUpdateEvent;
        }

        /// <summary>
        /// Builds exactly five depth rows once; the update handler writes rows 0 to 4 and never
        /// adds or removes rows.
        /// </summary>
        private void InitializeComponent()
        {
            contractOrder1 = new ContractOrder { Location = new Point(3, 3) };
            ShowBtn = new Button { Text = "Show", Width = 70, Location = new Point(contractOrder1.Right + 6, 8) };
            lblQuote = new Label { Dock = DockStyle.Bottom, Height = 40 };
            dgvDepth = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            foreach (var name in new[] { "Buyers", "BidQty", "BidPrice", "AskPrice", "AskQty", "Sellers" })
                dgvDepth.Columns.Add(name, name);
            dgvDepth.Rows.Add(5);
            var top = new Panel { Dock = DockStyle.Top, Height = contractOrder1.Height + 6 };
            top.Controls.Add(contractOrder1);
            top.Controls.Add(ShowBtn);
            ShowBtn.Click += ShowBtn_Click;
            Controls.Add(dgvDepth);
            Controls.Add(lblQuote);
            Controls.Add(top);
            Text = "Snap Quote";
            Size = new Size(Math.Max(600, ShowBtn.Right + 30), 300);
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += frmSnapQuote_FormClosing;
            LocationChanged += (s, e) => { _main.XLocationDepth = Location.X; _main.YLocationDepth = Location.Y; };
        }

        private void ShowBtn_Click(object sender, EventArgs e)
        {
            // Reads the cascade's current choice into Contract; Subscribe ignores a null contract.
            contractOrder1.SetContractFromControl();
            Subscribe(contractOrder1.Contract);
        }

        internal void ShowContract(NewContract contract)
        {
            // A null contract leaves the boxes and the feed as they are but still brings the
            // window forward.
            if (contract != null) contractOrder1.SetContractToControl(contract);
            Subscribe(contract);
            Show();
            Activate();
        }

        private void Subscribe(NewContract contract)
        {
            if (contract == null) return;
            // The previous contract is unsubscribed first, so this window holds at most one snap
            // quote feed.
            StopData();
            _contract = contract;
            Text = "Snap Quote - " + contract.Exchange + " " + contract.TrdSymbol;
            foreach (DataGridViewRow row in dgvDepth.Rows)
                foreach (DataGridViewCell cell in row.Cells) cell.Value = null;
            _main.SubscribeScipSnapQuote(contract.Exchange, contract.Token1);
        }

        /// <summary>
        /// Unsubscribes the snap quote of the shown contract.
        /// </summary>
        internal void StopData()
        {
            if (_contract == null) return;
            _main.UnSubscribeScipSnapQuote(_contract.Exchange, _contract.Token1);
            // Clearing _contract also makes the update handler drop late events for the old
            // contract.
            _contract = null;
        }

        private void MarketDataSource_SnapQuoteUpdateEvent(PrimeApi.SnapQuote snap)
        {
            // Copied once, so a StopData on another thread cannot null it between the checks and
            // the invoked code.
            var contract = _contract;
            if (contract == null || snap.InstrumentToken != contract.Token1 || snap.Exchange != (int)contract.Exchange) return;
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                // Precision 4 gives four decimals, such as 1.2345; any other precision gives two.
                string format = contract.Precision == 4 ? "0.0000" : "0.00";
                for (int i = 0; i < 5; i++)
                {
                    var cells = dgvDepth.Rows[i].Cells;
                    // A missing array leaves its column empty; each array that is present is
                    // expected to hold at least five levels.
                    cells["Buyers"].Value = snap.Buyers?[i];
                    cells["BidQty"].Value = snap.BidQty?[i];
                    cells["BidPrice"].Value = snap.BidPrice == null ? "" : MarketWatch.ToPrice(snap.BidPrice[i], contract).ToString(format);
                    cells["AskPrice"].Value = snap.AskPrice == null ? "" : MarketWatch.ToPrice(snap.AskPrice[i], contract).ToString(format);
                    cells["AskQty"].Value = snap.AskQty?[i];
                    cells["Sellers"].Value = snap.Sellers?[i];
                }
                string key = contract.Exchange + "_" + contract.Token1;
                // The quote line changes only when the price feed holds the exchange and token
                // joined by an underscore; otherwise the previous text stays.
                if (_main.DataFeed != null && _main.DataFeed.PriceUpdates.ContainsKey(key))
                {
                    var data = _main.DataFeed.PriceUpdates[key];
                    lblQuote.Text = "LTP " + MarketWatch.ToPrice(data.LastTradePrice, contract).ToString(format)
                                    + "   Open " + MarketWatch.ToPrice(data.OpenPrice, contract).ToString(format)
                                    + "   High " + MarketWatch.ToPrice(data.HighPrice, contract).ToString(format)
                                    + "   Low " + MarketWatch.ToPrice(data.LowPrice, contract).ToString(format)
                                    + "   Close " + MarketWatch.ToPrice(data.ClosePrice, contract).ToString(format)
                                    + "   Volume " + data.TradeVolume;
                }
            }));
        }

        private void frmSnapQuote_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopData();
            // A user close is cancelled and the form hidden, so the instance and its handler stay
            // ready for the next ShowContract.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            // Any other close reason lets the form close, so the handler is detached here.
            _main._octopusInstance.MarketDataSource.SnapQuoteUpdateEvent -= MarketDataSource_SnapQuoteUpdateEvent;
        }
    }
}
