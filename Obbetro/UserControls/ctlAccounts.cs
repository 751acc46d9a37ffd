/*
 * Shows cash position and margin figures in a grid with one row per client id, for the single
 * panel instance handed out by GetInstance. Fetch and Fetch All call the HTTP client on a worker
 * thread through PopulateLogic. PopulateLogic merges the reply into the static and configurable
 * margin maps and queues InsertOrUpdateOnAPICall on the UI thread, which creates or rewrites the
 * rows. Live fund update events then rewrite the fund columns of rows already in _staticMarginDGV.
 * Refresh Selected refetches one client synchronously and rewrites its row in place. Client users
 * see only their own login id, dealers choose from the sorted combo box, and Enter anywhere in the
 * panel triggers Fetch.
 */
using Obbetro.Forms;
using static Obbetro.http.primeAPI;
using Obbetro.PrimeApi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// The grid rows, the row map and the two margin maps are the state this control keeps between
    /// fetches. Every method that touches the grid or the combo box runs on the UI thread, either
    /// directly or after a BeginInvoke.
    /// </summary>
    public class ctlAccounts : UserControl
    {
        /// <summary>
        /// The main form supplies the user details, the user list, the HTTP client, the theme name
        /// and the fund update source, so it must be fully set up before the panel is created.
        /// </summary>
        Main _main;
        /// <summary>
        /// Set once by GetInstance. Nothing in this class sets it back to null.
        /// </summary>
        static ctlAccounts _instance = null;
        private static readonly object _lock = new object();
        PhoenixChannels _phoenixInstance;
        /// <summary>
        /// Captured once in the constructor. Its UserType decides between the client and dealer
        /// behaviour throughout the class.
        /// </summary>
        UserDetails _userDetails;
        /// <summary>
        /// Compared exactly with UserDetails.UserType, and with callback user types after ToUpper,
        /// so a callback type of "client" still matches.
        /// </summary>
        const string _client = "CLIENT";
        const string _dealer = "DEALER";

        const string _buy = "BUY";
        const string _sell = "SELL";

        #region Connection Related

        GALNOTIA.mqtt.PrimeMQTTSocket _PrimeMQTTSocket;
                
        #endregion

        /// <summary>
        /// There is one panel for the whole application. The lock stops two threads from each
        /// creating one, and later calls ignore the main argument.
        /// </summary>
        public static ctlAccounts GetInstance(Obbetro.Forms.Main main)
        {
            lock (_lock)
            {
                if (_instance == null)
                    _instance = new ctlAccounts(main);
                return _instance;
            }
        }

        
        #region Private Evnets

        /// <summary>
        /// Designer setup must run before the grid and combo box are configured below.
        /// </summary>
        private ctlAccounts(Main main)
        {
            // The main form must be stored first, because the user details and the user list below
            // are both read from it.
            _main = main;
            _userDetails = _main.UserDetails;
            InitializeComponent();

            // This makes _mappedUsersList the same list object as the main form's _allUsers,
            // replacing the empty list from the field initializer. Every later
            // PopulateUserIdComboBox call therefore reflects that shared list as it is at that
            // moment.
            _mappedUsersList = _main._allUsers;

            
                        
            // The Load handler enables double buffering again, after the control has been sited.
            cashPosDGV.DoubleBuffered(true);
            // Grid colours are applied here and again after each completed Fetch or Fetch All, so
            // rows added later are recoloured.
            cashPosDGV.UpdateGridColors(_main.m_Style);

            cashPosDGV.AllowUserToOrderColumns = true;
            cashPosDGV.AllowUserToResizeColumns = true;

            // Client users get a locked combo box and no toolbar, and their own data is fetched
            // immediately. Dealers get the mapped users list instead.
            if (_userDetails.UserType == _client)
            {
                cboClientId.Enabled = false;
                nuiPanel1.Visible = false;
                cashPosDGV.AllowUserToResizeColumns = true;
                cashPosDGV.AllowUserToOrderColumns = true;
                btnRefreshFetch.PerformClick();
            }
            else
            {
                PopulateUserIdComboBox();
            }

            if (_userDetails.UserType != _client)
                PopulateUserIdComboBox();
            else
                cboClientId.Enabled = false;

            // The panel listens for fund updates for its lifetime, since the handler is not
            // removed on dispose.
            _main._octopusInstance.MarketDataSource.FundUpdateEvent += MarketDataSource_FundUpdate;
            // Only the theme names "DarkTheme" and "LightTheme" change the panel colours. See
            // UpdateThemeColors.
            UpdateThemeColors(_main.m_Style);
        }

        /// <summary>
        /// When called off the UI thread, the method queues a call to itself. That second call runs
        /// on the UI thread and takes the else branch.
        /// </summary>
        private void MarketDataSource_FundUpdate(FundUpdate fundUpdate)
        {
            // Fund updates arrive off the UI thread. BeginInvoke queues the call so the grid is
            // only touched on its own thread without blocking the sender.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => MarketDataSource_FundUpdate(fundUpdate)));
            }
            else
            {
                string clientId = fundUpdate.ClientId;
                // Messages without a client id cannot be matched to a row.
                if (string.IsNullOrEmpty(clientId)) return;
                CashPositionUpdate(clientId, fundUpdate);
            }
        }

        /// <summary>
        /// Writes the fund fields of one live message into the client's existing row. It returns
        /// without effect when no row is mapped or the row has left the grid.
        /// </summary>
        private void CashPositionUpdate(string clientId, FundUpdate fundUpdate)
        {
            // Rows are keyed by the trimmed client id, the same key InsertOrUpdateOnAPICall uses,
            // so padded ids in fund messages still find their row.
            string key = clientId.Trim();

            // This new row is only a placeholder. When the key is mapped it is replaced by the
            // stored row, and otherwise nothing is written and the placeholder is discarded.
            DataGridViewRow dgvRow = new DataGridViewRow();

            // Fund updates only refresh rows a fetch has already created. An update for a client
            // with no row is dropped, so live messages never add rows to the grid.
            if (_staticMarginDGV.ContainsKey(key))
            {
                dgvRow = _staticMarginDGV[key];

                // Available here is the fund's available balance plus its pay-in. For example,
                // Available 1500.00 and PayIn 250.50 show as 1750.50. The fetch path uses the same
                // sum, so both kinds of refresh agree.
                double available = fundUpdate.Available + fundUpdate.PayIn;
                // A row removed from the grid has Index -1, for example after Fetch All clears the
                // rows. Writing its cells would have no effect, so the update stops here.
                if (dgvRow.Index < 0)
                    return;

                // The cell receives the id exactly as the message carries it, while the lookup
                // used the trimmed id. For example, a message id of " C1 " finds row C1 and writes
                // " C1 " into its cell.
                dgvRow.Cells["client_id"].Value = clientId;
                // Only the fund fields are written here. Category, premium, the margins and the
                // total exposure margin keep the values from the last fetch.
                dgvRow.Cells["sar_credit_for_sale"].Value = string.Format("{0:0.00}", fundUpdate.SarCreditForSale);
                // Every value uses the 0.00 custom format: two decimals with rounding and no group
                // separator, so 1234.567 shows as 1234.57 and -3 shows as -3.00. The decimal mark
                // follows the current culture, and these strings are what Hide Zero compares with
                // "0.00".
                dgvRow.Cells["sar_collateral_benefit"].Value = string.Format("{0:0.00}", fundUpdate.SarCollateralBenefit);
                dgvRow.Cells["pool_pledge_collateral"].Value = string.Format("{0:0.00}", fundUpdate.PoolPledgeCollateral);
                dgvRow.Cells["pool_collateral_benefit"].Value = string.Format("{0:0.00}", fundUpdate.PoolCollateralBenefit);
                dgvRow.Cells["pay_out"].Value = string.Format("{0:0.00}", fundUpdate.PayOut);
                dgvRow.Cells["overdraft"].Value = string.Format("{0:0.00}", fundUpdate.Overdraft);
                // Only option_credit_for_sell is written here. The opt_credit_for_sell column,
                // which the fetch path fills with the same value, keeps its fetched text.
                dgvRow.Cells["option_credit_for_sell"].Value = string.Format("{0:0.00}", fundUpdate.OptionCreditForSell);
                dgvRow.Cells["notion_deposit"].Value = string.Format("{0:0.00}", fundUpdate.NotionDeposit);
                // The column field is named payin but its Name is "pay_in", and every cell lookup
                // uses the Name.
                dgvRow.Cells["pay_in"].Value = string.Format("{0:0.00}", fundUpdate.PayIn);
                dgvRow.Cells["manual_collateral"].Value = string.Format("{0:0.00}", fundUpdate.ManualCollateral);
                dgvRow.Cells["dp_pledge_collateral"].Value = string.Format("{0:0.00}", fundUpdate.DpPledgeCollateral);
                dgvRow.Cells["dp_credit_for_sale"].Value = string.Format("{0:0.00}", fundUpdate.DpCreditForSale);
                dgvRow.Cells["dp_collateral_benefit"].Value = string.Format("{0:0.00}", fundUpdate.DpCollateralBenefit);
                dgvRow.Cells["available"].Value = string.Format("{0:0.00}", available);
                dgvRow.Cells["cash_deposit"].Value = string.Format("{0:0.00}", fundUpdate.CashDeposit);
                dgvRow.Cells["adhoc_deposit"].Value = string.Format("{0:0.00}", fundUpdate.AdHocValue);

            }
        }

        /// <summary>
        /// Records a newly mapped user in the main form's lists for its type, without duplicates,
        /// then rebuilds the combo box.
        /// </summary>
        void UserCreateUpdateCallBack(string userType, string userId)
        {
            // User types are compared in upper case against the constants. Any other type only
            // rebuilds the combo box. Duplicate ids are never added, and unknown ids are ignored
            // on removal.
            switch (userType.ToUpper())
            {
                case _client:
                    {
                        if (!_main.clientMapped.Contains(userId))
                            _main.clientMapped.Add(userId);
                        if (!_main.usersMappedWithThisAccount.Contains(userId))
                            _main.usersMappedWithThisAccount.Add(userId);
                    }
                    break;
                case _dealer:
                    {
                        if (!_main.dealersMappedWithThisAccount.Contains(userId))
                            _main.dealersMappedWithThisAccount.Add(userId);
                        if (!_main.usersMappedWithThisAccount.Contains(userId))
                            _main.usersMappedWithThisAccount.Add(userId);
                    }
                    break;
            }
            // The combo box is rebuilt from _mappedUsersList, which is the main form's _allUsers,
            // not from the lists changed above.
            PopulateUserIdComboBox();
        }

        /// <summary>
        /// Mirrors UserCreateUpdateCallBack. The Contains checks mean removing an id that was never
        /// added changes nothing.
        /// </summary>
        void UserRemoveUpdateCallBack(string userType, string userId)
        {
            switch (userType.ToUpper())
            {
                case _client:
                    {
                        if (_main.clientMapped.Contains(userId))
                            _main.clientMapped.Remove(userId);
                        if (_main.usersMappedWithThisAccount.Contains(userId))
                            _main.usersMappedWithThisAccount.Remove(userId);
                    }
                    break;
                case _dealer:
                    {
                        if (_main.dealersMappedWithThisAccount.Contains(userId))
                            _main.dealersMappedWithThisAccount.Remove(userId);
                        if (_main.usersMappedWithThisAccount.Contains(userId))
                            _main.usersMappedWithThisAccount.Remove(userId);
                    }
                    break;
            }
            PopulateUserIdComboBox();
        }

        private void Destructor()
        {
            DeRegisterEvents();
        }

        void DeRegisterEvents()
        {
           
        }

        #endregion

        #region Utility Events

        /// <summary>
        /// Can be called from any thread. Off the UI thread it only queues the work and returns
        /// before the box is filled.
        /// </summary>
        public void PopulateUserIdComboBox()
        {           
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => PopulateUserIdComboBox()));
            }
            else
            {
                // The combo box is sorted, so index 0 is the alphabetically first user, not the
                // first one mapped.
                if (cboClientId.Items.Count > 0)
                    cboClientId.Items.Clear();

                // A copy is enumerated so changes to the shared user list while items are added
                // cannot break the loop.
                foreach (string clientId in _mappedUsersList.ToList())
                {
                    cboClientId.Items.Add(clientId);
                }

                // Selecting index 0 sets the combo box Text that Fetch reads, so after a
                // repopulate Fetch targets the first id in sorted order. An empty list leaves no
                // selection and Fetch then asks the dealer to choose a user.
                if (cboClientId.Items.Count > 0)
                    cboClientId.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A synchronous HTTP call. Callers run it through Task.Run, except Refresh Selected, which
        /// calls the HTTP client directly.
        /// </summary>
        CashDetailClass FetchCashPositionDetail(string clientId)
        {
            return _main._httpCalls.GetCashPositionRequest(clientId);
        }

        /// <summary>
        /// Runs on a thread pool thread. It fills the shared maps from one reply and queues one row
        /// write per matching static margin. Any exception ends the method with no row queued and
        /// nothing shown to the user; the callers check the HTTP client's message only for an
        /// unauthorized reply.
        /// </summary>
        void PopulateLogic(string clientId)
        {
            try
            {
                CashDetailClass cashPositionDetails = FetchCashPositionDetail(clientId);

                foreach (StaticMargins position in cashPositionDetails.staticMarginValues)
                {
                    // Static margins are keyed as clientId_category. Only the first entry for a
                    // key is kept, so the maps must be cleared before a refetch or old values
                    // would stay.
                    string key = cashPositionDetails.ClientId + "_" + position.Category;
                    {
                        // For example, client C1 with categories A and B gives keys C1_A and C1_B.
                        // Both are added, but both later write the same row.
                        if (!_staticMarginMap.ContainsKey(key))
                            _staticMarginMap.Add(key, position);
                    }
                }

                foreach (ConfigurableMargins configurableMargins in cashPositionDetails.configurableMargins)
                {
                    // Configurable margins are keyed as clientId_exchange_productType_series. A
                    // duplicate key keeps the first entry.
                    string key = cashPositionDetails.ClientId + "_" + configurableMargins.Exchange + "_" + configurableMargins.ProductType + "_" + configurableMargins.Series;
                    {
                        if (!_configurableMarginMap.ContainsKey(key))
                            _configurableMarginMap.Add(key, configurableMargins);
                    }
                }

                // The loop walks the whole map, not just this reply. During Fetch All the map
                // still holds earlier clients' entries, and the id check below skips them.
                foreach (KeyValuePair<string, StaticMargins> kvp in _staticMarginMap)
                {
                    // The client id is taken as the text before the first underscore of the key.
                    // The comparison ignores case, so only this client's static margins are pushed
                    // to the grid.
                    string[] _clientIdArray = kvp.Key.Split('_');
                    string _clientId = null;
                    if (_clientIdArray.Length > 0)
                        _clientId = _clientIdArray[0];
                    if (string.IsNullOrEmpty(_clientId)) continue;

                    if (string.Compare(clientId, _clientId, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        continue;
                    }

                    // The requested clientId is passed rather than the id taken from the key, so
                    // the row key and the client cell keep the caller's spelling and casing.
                    InsertOrUpdateOnAPICall(clientId, kvp.Value);
                }

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Also handles the footer Refresh button, and is triggered through PerformClick by Enter,
        /// by a grid double-click and, for client users, by the constructor.
        /// </summary>
        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            // Only the Fetch button is disabled, even when the footer Refresh button raised the
            // click.
            btnRefresh.Enabled = false;
            // The maps are cleared before validation, so an early return still leaves them empty
            // until the next fetch.
            _staticMarginMap.Clear();
            _configurableMarginMap.Clear();


            // A disabled combo box, as client users have, skips this check because their id comes
            // from the login instead.
            if (cboClientId.Enabled && string.IsNullOrEmpty(cboClientId.Text.Trim()))
            {
                MessageBox.Show("Choose at least one user.");
                btnRefresh.Enabled = true;
                return;
            }

            string clientId = null;
            // Client users can only see their own login id. Dealers use the id chosen in the combo
            // box.
            if (_userDetails.UserType == _client)
                clientId = _main._httpCalls.loginId;
            else
                clientId = cboClientId.Text.Trim();

            // For a client user with an empty login id the method ends here without a message.
            if (string.IsNullOrEmpty(clientId))
            {
                btnRefresh.Enabled = true;
                return;
            }

            // The HTTP call runs off the UI thread so the panel stays responsive. The button stays
            // disabled until the call ends, which blocks overlapping fetches.
            await Task.Run(() => PopulateLogic(clientId));

            // The shared HTTP message is checked after the call to detect an unauthorized reply.
            // The grid colours are not reapplied in that case.
            if (_main._httpCalls.message.Contains("Unauthorized"))
            {
                MessageBox.Show("The remote server returned an error: (401) Unauthorized.");
                btnRefresh.Enabled = true;
                return;
            }

            cashPosDGV.UpdateGridColors(_main.m_Style);
            btnRefresh.Enabled = true;
        }

        private void ctlAccounts_Load(object sender, EventArgs e)
        {
            // Every header is centred except those with these captions. The client column's
            // caption is "User Id", so it is centred too.
            foreach (DataGridViewColumn dgvc in cashPosDGV.Columns
               .Cast<DataGridViewColumn>()
               .Where(dgvc => dgvc.HeaderText != "Login id" && dgvc.HeaderText != "Client id" && dgvc.HeaderText != "Category"))
            {
                dgvc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            cashPosDGV.DoubleBuffered(true);
            // This is a one-time sizing to the header text. Cell values written by later fetches
            // do not resize the columns.
            cashPosDGV.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);

            // Focus goes to the combo box, so typing applies the AutoSearch completion from the
            // start.
            cboClientId.Focus();
        }

        /// <summary>
        /// Creates the row for a client on first sight, or rewrites its mapped row, from one static
        /// margin entry. When called off the UI thread it queues itself through BeginInvoke and
        /// returns at once.
        /// </summary>
        void InsertOrUpdateOnAPICall(string clientId, StaticMargins position)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => InsertOrUpdateOnAPICall(clientId, position)));
            }
            else
            {
                // For a mapped client this placeholder is replaced by the stored row. For a new
                // one it is inserted and then read back from the grid.
                DataGridViewRow dgvRow = new DataGridViewRow();

                string key = clientId;

                // The row map is keyed by client id alone. A second category for the same client
                // overwrites the same row instead of adding one.
                if (_staticMarginDGV.ContainsKey(key))
                {
                    dgvRow = _staticMarginDGV[key];
                }
                else
                {
                    // New rows always go in at the top, so the most recently fetched client is
                    // first and selected. Both branches of the condition give 0.
                    var index = cashPosDGV.CurrentRow != null ? 0 : 0;
                    cashPosDGV.Rows.Insert(index, dgvRow);
                    // The row is read back from the grid so that the stored reference is the
                    // grid's own row at that position.
                    dgvRow = cashPosDGV.Rows[index];
                    // The map stores the row object, not its index, so it keeps pointing at the
                    // same row while later rows are inserted above it.
                    _staticMarginDGV.Add(key, dgvRow);
                    // With MultiSelect off this leaves the new row as the only selection, which
                    // Refresh Selected and the View Configurable Margin menu read.
                    cashPosDGV.Rows[index].Selected = true;
                }

                if (dgvRow.Index < 0)
                    return;

                double available = position.Available + position.PayIn;

                // Unlike the fund update path, this path writes every margin column, including
                // category, the margins, premium, delivery and extreme loss.
                dgvRow.Cells["client_id"].Value = clientId;
                dgvRow.Cells["category"].Value = position.Category;
                dgvRow.Cells["var_margin"].Value = string.Format("{0:0.00}", position.VarMargin);
                dgvRow.Cells["span_margin"].Value = string.Format("{0:0.00}", position.SpanMargin);
                dgvRow.Cells["net_margin"].Value = string.Format("{0:0.00}", position.NetMargin);
                dgvRow.Cells["sar_credit_for_sale"].Value = string.Format("{0:0.00}", position.SarCreditForSale);
                dgvRow.Cells["sar_collateral_benefit"].Value = string.Format("{0:0.00}", position.SarCollateralBenefit);
                dgvRow.Cells["premium"].Value = string.Format("{0:0.00}", position.Premium); ;
                dgvRow.Cells["pool_pledge_collateral"].Value = string.Format("{0:0.00}", position.PoolPledgeCollateral);
                dgvRow.Cells["pool_collateral_benefit"].Value = string.Format("{0:0.00}", position.PoolCollateralBenefit);
                dgvRow.Cells["pay_out"].Value = string.Format("{0:0.00}", position.PayOut);
                dgvRow.Cells["overdraft"].Value = string.Format("{0:0.00}", position.Overdraft);
                dgvRow.Cells["notion_deposit"].Value = string.Format("{0:0.00}", position.NotionDeposit);
                dgvRow.Cells["pay_in"].Value = string.Format("{0:0.00}", position.PayIn);
                dgvRow.Cells["manual_collateral"].Value = string.Format("{0:0.00}", position.ManualCollateral);
                dgvRow.Cells["dp_pledge_collateral"].Value = string.Format("{0:0.00}", position.DpPledgeCollateral);
                dgvRow.Cells["dp_credit_for_sale"].Value = string.Format("{0:0.00}", position.DpCreditForSale);
                dgvRow.Cells["dp_collateral_benefit"].Value = string.Format("{0:0.00}", position.DpCollateralBenefit);
                dgvRow.Cells["opt_credit_for_sell"].Value = string.Format("{0:0.00}", position.OptionCreditForSell);
                dgvRow.Cells["cash_deposit"].Value = string.Format("{0:0.00}", position.CashDeposit);
                dgvRow.Cells["adhoc_deposit"].Value = string.Format("{0:0.00}", position.AdHocValue);
                dgvRow.Cells["available"].Value = string.Format("{0:0.00}", available);
                dgvRow.Cells["delivery"].Value = string.Format("{0:0.00}", position.Delivery);
                dgvRow.Cells["extreme_loss_margin"].Value = string.Format("{0:0.00}", position.ExtremeLossMargin);
                dgvRow.Cells["option_credit_for_sell"].Value = string.Format("{0:0.00}", position.OptionCreditForSell);

               
                double exposureMargin = 0;

                // The total exposure margin adds up every configurable margin whose key starts with
                // this client id and an underscore. For example, two entries of 100.50 and 200.25 show as
                // 300.75. When the client has no entries it shows 0.00.
                foreach (KeyValuePair<string, ConfigurableMargins> kvp in _configurableMarginMap)
                {
                    // The underscore stops a longer id from matching. For example, client AB sums
                    // AB_NSE_X_Y but not ABC_NSE_X_Y.
                    if (kvp.Key.StartsWith(clientId + "_", StringComparison.Ordinal))
                    {
                        exposureMargin += kvp.Value.ExposureMargin;
                    }
                }
                dgvRow.Cells["total_exposure_margin"].Value = string.Format("{0:0.00}", exposureMargin);

                // Only the first position seen for a client is cached. Later fetches do not
                // replace it.
                if (!_userDetailByUserId.ContainsKey(clientId))
                {
                    _userDetailByUserId.Add(clientId, position);
                }

            }

        }
        private void cashPosDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // MultiSelect is off, so at most one row is selected. A null id gives -1, which clears
            // the combo box selection before the fetch.
            string clientId = cashPosDGV.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["client_id"].Value)).FirstOrDefault();

            // FindStringExact ignores case, so a row id of c1 selects the item C1. An id missing
            // from the list gives -1 and clears the selection.
            cboClientId.SelectedIndex = cboClientId.FindStringExact(clientId);
            // The full Fetch handler clears both margin maps before fetching this one client.
            // Other clients' configurable margins are then unavailable to the View menu until they
            // are fetched again.
            btnRefresh.PerformClick();
        }

        /// <summary>
        /// Collects the configurable margins of the selected row's client from the map and opens
        /// the margin window with them. It does nothing when no row is selected.
        /// </summary>
        void ViewConfigMarginForSelectClient()
        {
            DataGridViewSelectedRowCollection dgvSelectedRowCollection = cashPosDGV.SelectedRows;
            if (dgvSelectedRowCollection.Count > 0)
            {
                // This assumes the client cell has a value. A row with an empty cell throws here.
                string clientId = dgvSelectedRowCollection[0].Cells["client_id"].Value.ToString();

                if (string.IsNullOrEmpty(clientId)) return;

                List<ConfigurableMargins> configurableMarginsList = new List<ConfigurableMargins>();

                foreach (KeyValuePair<string, ConfigurableMargins> kvp in _configurableMarginMap)
                {
                    // The same client id and underscore prefix rule as the exposure total, so the
                    // window lists exactly the entries that were summed into that row.
                    if (kvp.Key.StartsWith(clientId + "_", StringComparison.Ordinal))
                        configurableMarginsList.Add(kvp.Value);
                }
                
                // Only clients with configurable margins loaded by an earlier fetch can open the
                // window.
                if (configurableMarginsList.Count == 0)
                {
                    MessageBox.Show("No record exist for the selected client");
                    return;
                }

                FrmConfigurableMargin frmConfigurableMargin = FrmConfigurableMargin.GetInstance(this._main, configurableMarginsList, clientId);

                // An empty saved point means no earlier position, so the form uses its default
                // placement.
                if (!Obbetro.Properties.Settings.Default.LastPositionConfigMargin.IsEmpty)
                {
                    frmConfigurableMargin.StartPosition = FormStartPosition.Manual;
                    frmConfigurableMargin.Location = Obbetro.Properties.Settings.Default.LastPositionConfigMargin;
                }

                // Show opens the window without blocking, so the panel stays usable while it is
                // open.
                frmConfigurableMargin.Show();
            }

        }

        /// <summary>
        /// Refetches the selected row's client on the UI thread. It swaps the map entries for that
        /// client for the fresh reply and rewrites the same grid row through its captured index.
        /// </summary>
        private void refreshSelectedBtn_Click(object sender, EventArgs e)
        {
            refreshSelectedBtn.Enabled = false;
            DataGridViewSelectedRowCollection dgvSelectedRowCollection = cashPosDGV.SelectedRows;
            if (dgvSelectedRowCollection.Count > 0)
            {
                DataGridViewRow dgvRow = dgvSelectedRowCollection[0];
                // The index is captured before the maps are rebuilt, so the same grid row is
                // rewritten after the fetch.
                int index = cashPosDGV.SelectedRows[0].Index;
                string clientId = dgvRow.Cells["client_id"].Value.ToString().Trim();
                string category = dgvRow.Cells["category"].Value.ToString().Trim();

                // This uses the same clientId_category format as PopulateLogic. For example,
                // client C1 with category A gives C1_A.
                string keyToFetchFromExistingRecordInDic = clientId + "_" + category;

                Dictionary<string, StaticMargins> tempStaticDic = new Dictionary<string, StaticMargins>();
                Dictionary<string, ConfigurableMargins> tempConfigurableDic = new Dictionary<string, ConfigurableMargins>();

                // The maps are rebuilt without the selected entries, so the fresh response can be
                // added under the same keys.
                foreach (var kvp in _staticMarginMap.Where(kvp => kvp.Key != keyToFetchFromExistingRecordInDic))
                {
                    tempStaticDic.Add(kvp.Key, kvp.Value);
                }
                _staticMarginMap = tempStaticDic;

                // Configurable entries are dropped when their key starts with the client id and an
                // underscore, matching how the exposure total selects them.
                foreach (var kvp in _configurableMarginMap.Where(kvp => !kvp.Key.StartsWith(clientId + "_", StringComparison.Ordinal)))
                {
                    tempConfigurableDic.Add(kvp.Key, kvp.Value);
                }
                _configurableMarginMap = tempConfigurableDic;


                // This fetch runs on the UI thread and blocks it until the reply arrives.
                CashDetailClass cashPositionDetails = _main._httpCalls.GetCashPositionRequest(clientId);


                if (_main._httpCalls.message.Contains("Unauthorized"))
                {
                    MessageBox.Show("The remote server returned an error: (401) Unauthorized.");
                    refreshSelectedBtn.Enabled = true;
                    return;
                }

                // A reply without a client id is treated as a failed fetch, so the row keeps its
                // old values.
                if (string.IsNullOrEmpty(cashPositionDetails.ClientId))
                {
                    MessageBox.Show("Unable to fetch for the request placed.");
                    refreshSelectedBtn.Enabled = true;
                    return;
                }

                // Only the first static margin in the response is stored. An empty list throws
                // here.
                string key = cashPositionDetails.ClientId + "_" + cashPositionDetails.staticMarginValues[0].Category;
                {
                    if (!_staticMarginMap.ContainsKey(key))
                        _staticMarginMap.Add(key, cashPositionDetails.staticMarginValues[0]);
                }

                // The fresh entries go back under the same clientId_exchange_productType_series
                // keys that were removed above.
                foreach (ConfigurableMargins configurableMargins in cashPositionDetails.configurableMargins)
                {
                    string configKey = cashPositionDetails.ClientId + "_" + configurableMargins.Exchange + "_" + configurableMargins.ProductType + "_" + configurableMargins.Series;
                    {
                        if (!_configurableMarginMap.ContainsKey(configKey))
                            _configurableMarginMap.Add(configKey, configurableMargins);

                    }
                }


                Dictionary<string, DataGridViewRow> tempDGVRow = new Dictionary<string, DataGridViewRow>();
                foreach (var kvp in _staticMarginDGV.Where(kvp => kvp.Key != keyToFetchFromExistingRecordInDic))
                {
                    tempDGVRow.Add(kvp.Key, kvp.Value);
                }
                _staticMarginDGV = tempDGVRow;

                // This lookup throws if the response's first category differs from the selected
                // row's category.
                StaticMargins position = _staticMarginMap[keyToFetchFromExistingRecordInDic];

                // The captured index still points at the same row, because everything since it was
                // read ran synchronously on the UI thread and no rows were added or removed.
                cashPosDGV.Rows[index].Cells["client_id"].Value = clientId;
                cashPosDGV.Rows[index].Cells["category"].Value = position.Category;
                cashPosDGV.Rows[index].Cells["var_margin"].Value = string.Format("{0:0.00}", position.VarMargin);
                cashPosDGV.Rows[index].Cells["span_margin"].Value = string.Format("{0:0.00}", position.SpanMargin);
                // Fund Utilized, Available, Delivery, Extreme Loss Margin and both option credit
                // columns are not written here and keep their last values.
                cashPosDGV.Rows[index].Cells["sar_credit_for_sale"].Value = string.Format("{0:0.00}", position.SarCreditForSale);
                cashPosDGV.Rows[index].Cells["sar_collateral_benefit"].Value = string.Format("{0:0.00}", position.SarCollateralBenefit);
                cashPosDGV.Rows[index].Cells["premium"].Value = string.Format("{0:0.00}", position.Premium);
                cashPosDGV.Rows[index].Cells["pool_pledge_collateral"].Value = string.Format("{0:0.00}", position.PoolPledgeCollateral);
                cashPosDGV.Rows[index].Cells["pool_collateral_benefit"].Value = string.Format("{0:0.00}", position.PoolCollateralBenefit);
                cashPosDGV.Rows[index].Cells["pay_out"].Value = string.Format("{0:0.00}", position.PayOut);
                cashPosDGV.Rows[index].Cells["overdraft"].Value = string.Format("{0:0.00}", position.Overdraft);
                cashPosDGV.Rows[index].Cells["notion_deposit"].Value = string.Format("{0:0.00}", position.NotionDeposit);
                cashPosDGV.Rows[index].Cells["pay_in"].Value = string.Format("{0:0.00}", position.PayIn);
                cashPosDGV.Rows[index].Cells["manual_collateral"].Value = string.Format("{0:0.00}", position.ManualCollateral);
                cashPosDGV.Rows[index].Cells["dp_pledge_collateral"].Value = string.Format("{0:0.00}", position.DpPledgeCollateral);
                cashPosDGV.Rows[index].Cells["dp_credit_for_sale"].Value = string.Format("{0:0.00}", position.DpCreditForSale);
                cashPosDGV.Rows[index].Cells["dp_collateral_benefit"].Value = string.Format("{0:0.00}", position.DpCollateralBenefit);
                cashPosDGV.Rows[index].Cells["cash_deposit"].Value = string.Format("{0:0.00}", position.CashDeposit);
                cashPosDGV.Rows[index].Cells["adhoc_deposit"].Value = string.Format("{0:0.00}", position.AdHocValue);

                double exposureMargin = 0;

                foreach (KeyValuePair<string, ConfigurableMargins> kvp in _configurableMarginMap)
                {
                    if (kvp.Key.Contains(clientId))
                    {
                        exposureMargin += kvp.Value.ExposureMargin;
                    }
                }
                dgvRow.Cells["total_exposure_margin"].Value = string.Format("{0:0.00}", exposureMargin);

                refreshSelectedBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Routes every key typed into the combo box through AutoSearch.
        /// </summary>
        private void cboClientId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender as ComboBox == null)
                return;

            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Typing jumps to the first item starting with the typed text and selects the untyped
        /// rest. Keys that match no item are swallowed, so free text beyond the list cannot be
        /// entered. Backspace within the first character clears the box.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            // Backspace sets no Handled flag, so default editing still runs after this. For
            // example, with text C12 and the caret at 1 the box is cleared, while with the caret
            // at 3 only the 2 is deleted.
            if (e.KeyChar == (char)Keys.Back)
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                }
            }
            else
            {
                // A caret position outside the text cannot be used to build the candidate string,
                // so the key is left to default handling.
                if (xcb.Text.Length < xcb.SelectionStart ||
                    xcb.SelectionStart < 0)
                    return;// don't check

                string sNew = "";

                // For example, text C1 with no selection and key 2 gives C12. Text C10 with the
                // caret at 2 and the completed 0 selected, followed by key 4, gives C14.
                if (xcb.SelectionLength == 0)
                {
                    sNew = xcb.Text + e.KeyChar.ToString(); //Typing at the end...
                }
                else
                {
                    sNew = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString(); //Editing in the middle
                }

                // FindString matches by prefix, ignores case and returns the first hit in the
                // sorted list, or -1. For example, with items C10 and C12, the text C1 finds C10.
                int nIndex = xcb.FindString(sNew);

                if (nIndex != -1)
                {
                    // The item replaces the text, then the caret goes after the typed part and the
                    // rest is highlighted. For example, typing C1 on C10 leaves 0 selected, so the
                    // next key overwrites it.
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = nIndex;
                    xcb.SelectionStart = sNew.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        private void cboClientId_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        
        #region Utility

        /// <summary>
        /// A right-click opens the context menu, first selecting the row under the cursor so that
        /// the View action reads that row.
        /// </summary>
        private void cashPosDGV_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && cashPosDGV.RowCount >= 0)
            {
                DataGridView.HitTestInfo hitTestInfo = cashPosDGV.HitTest(e.X, e.Y);
                string selectedClientId;


                // A click below the last row, on empty grid, still opens the menu. A click on a
                // column header does not.
                if (hitTestInfo.RowIndex < 0)
                {
                    if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                        return;

                    // The menu is enabled even with no row under the cursor. The View action then
                    // uses whatever row is already selected, or does nothing.
                    ctmViewConfigurableMargin.Enabled = true;
                    cmsCashPosition.Show(Cursor.Position);
                }
                else
                {
                    if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
                    {
                        selectedClientId = cashPosDGV.Rows[hitTestInfo.RowIndex].Cells["client_id"].Value.ToString();
                        // Selecting the clicked row matters because
                        // ViewConfigMarginForSelectClient reads SelectedRows, not this index.
                        _mRowIndex = hitTestInfo.RowIndex;
                        cashPosDGV.Rows[_mRowIndex].Selected = true;

                    }
                    else
                        selectedClientId = cashPosDGV.Rows[0].Cells["client_id"].Value.ToString(); //If user right clicks on empty space, could have only one row at all time

                    if (string.IsNullOrEmpty(selectedClientId)) return;

                    ctmViewConfigurableMargin.Enabled = true;
                    cmsCashPosition.Show(Cursor.Position);
                }
            }
        }

        private void ctmViewConfigurableMargin_Click(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            ViewConfigMarginForSelectClient();
        }

        /// <summary>
        /// Written and read only inside cashPosDGV_MouseUp.
        /// </summary>
        int _mRowIndex = -1;

        #endregion

        /// <summary>
        /// Grid rows keyed by the client id passed to InsertOrUpdateOnAPICall. Live fund updates
        /// look rows up here by the trimmed message id.
        /// </summary>
        private Dictionary<string, DataGridViewRow> _staticMarginDGV = new Dictionary<string, DataGridViewRow>();
        /// <summary>
        /// Static margins keyed clientId_category. It is cleared by Fetch and Fetch All and rebuilt
        /// for one key by Refresh Selected.
        /// </summary>
        private Dictionary<string, StaticMargins> _staticMarginMap = new Dictionary<string, StaticMargins>();
        /// <summary>
        /// Configurable margins keyed clientId_exchange_productType_series. The exposure total and
        /// the View window select them by their client id prefix.
        /// </summary>
        private Dictionary<string, ConfigurableMargins> _configurableMarginMap = new Dictionary<string, ConfigurableMargins>();
        /// <summary>
        /// Keyed by client id and holds the first static margin seen for each client. No method in
        /// this class removes entries.
        /// </summary>
        internal Dictionary<string, StaticMargins> _userDetailByUserId = new Dictionary<string, StaticMargins>();
        /// <summary>
        /// Replaced by the main form's _allUsers list in the constructor.
        /// </summary>
        private List<string> _mappedUsersList = new List<string>();

        private void btnHideValues_Click(object sender, EventArgs e)
        {
            // The mode follows the button caption. A column is hidden as soon as any row has an
            // empty cell or "0.00" in it. For example, if one of three clients shows 0.00 premium,
            // the whole Premium column hides.
            if (btnHideValues.Text == "Hide Zero")
            {
                for (int i = 0; i < cashPosDGV.RowCount; i++)
                {
                    for (int j = 0; j < cashPosDGV.ColumnCount; j++)
                    {
                        if (cashPosDGV.Rows[i].Cells[j].Value == null || cashPosDGV.Rows[i].Cells[j].Value.ToString() == "0.00")
                        {
                            cashPosDGV.Columns[j].Visible = false;
                        }
                    }
                }
                btnHideValues.Text = "Show Zero";
            }
            else
            {
                // Show Zero makes every column visible again, including ones the designer hid.
                // With no rows, the loop runs zero times, so nothing is shown.
                for (int i = 0; i < cashPosDGV.RowCount; i++)
                {
                    for (int j = 0; j < cashPosDGV.ColumnCount; j++)
                    {
                        cashPosDGV.Columns[j].Visible = true;
                    }
                }
                btnHideValues.Text = "Hide Zero";
            }
        }

        /// <summary>
        /// Fetch All clears every map and row first. It then fetches each client in the combo box
        /// one at a time, awaiting each before starting the next.
        /// </summary>
        private async void btnFetchAll_Click(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            btnFetchAll.Enabled = false;
            _staticMarginMap.Clear();
            _configurableMarginMap.Clear();
            _staticMarginDGV.Clear();
            // The rows and the row map are cleared together, so no stored row is left with Index
            // -1.
            cashPosDGV.Rows.Clear();

            if (cboClientId.Enabled && string.IsNullOrEmpty(cboClientId.Text.Trim()))
            {
                MessageBox.Show("Choose at least one user.");
                btnRefresh.Enabled = true;
                return;
            }

            // Client users cannot fetch all. This return leaves both buttons disabled.
            if (_userDetails.UserType == UserType.CLIENT.ToString())
                return;

            foreach (var client in cboClientId.Items)
            {
                string cli = client.ToString();
                // Each iteration copies the item into its own cli, so every lambda captures the id
                // of its own pass. The await keeps one request in flight at a time.
                await Task.Run(() => PopulateLogic(cli));
            }

            cashPosDGV.UpdateGridColors(_main.m_Style);

            btnRefresh.Enabled = true;
            btnFetchAll.Enabled = true;
        }

        
        /// <summary>
        /// An unknown theme name leaves the panel colours unchanged, but the label still follows
        /// the panel's fore colour.
        /// </summary>
        internal void UpdateThemeColors(string theme)
        {
            switch (theme)
            {
                case "DarkTheme":
                    this.BackColor = Color.FromArgb(68, 68, 68);
                    this.ForeColor = Color.White;
                    break;
                case "LightTheme":
                    this.BackColor = Color.FromKnownColor(KnownColor.Control);
                    this.ForeColor = Color.Black;
                    break;
            }
            lblClientId.ForeColor = this.ForeColor;
        }

        /// <summary>
        /// A plain holder of public fields with no behaviour of its own.
        /// </summary>
        public class CashPositioncls
        {
            public string _userId;
            public string _category;
            public double _totalMargin;
            public double _payIn;
            public double _payOut;
            public double _collateralValue;
            public double _marginUsed;
            public double _premium;
            public double _spanMargin;
            public double _exposureMargin;
            public double _adHoc;
            public double _realizedMTM;
            public double _unrealizedMTM;
            public double _freeCash;
            public double _valueInDelivery;
            public double _varMargin;
        }

        /// <summary>
        /// On key-down messages (0x100 and 0x104) the Enter key is handled here. If it is
        /// suppressed, the queued character messages are drained, so no stray character or beep
        /// follows the fetch.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Character messages skip the trap and go straight to the base class.
            if (m.Msg != WM_CHAR && m.Msg != WM_SYSCHAR && m.Msg != WM_IME_CHAR)
            {
                // WParam carries the virtual key code, and OR-ing in the current modifiers keeps
                // their state. For example, Shift+Enter still has KeyCode Return, so it also
                // triggers Fetch.
                Keys key = (Keys)(int)m.WParam | ModifierKeys;
                var eventArgs = new KeyEventArgs(key);
                // Only key-down and system key-down reach TrappedKeyDown. Key-up messages pass
                // straight to the base class.
                if (m.Msg == 0x100 || m.Msg == 0x104)
                {
                    TrappedKeyDown(eventArgs);
                }
                if (eventArgs.SuppressKeyPress)
                {
                    // These message ids equal WM_CHAR, WM_SYSCHAR and WM_IME_CHAR below, so only
                    // character messages already queued for this window are dropped.
                    RemovePendingMessages(0x102, 0x102);
                    RemovePendingMessages(0x106, 0x106);
                    RemovePendingMessages(0x286, 0x286);
                }
                // Setting SuppressKeyPress also sets Handled, so a trapped Enter returns true and
                // the base class never sees it.
                if (eventArgs.Handled)
                {
                    return eventArgs.Handled;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Window message ids for character input. ProcessKeyPreview uses them to let character
        /// messages pass untouched.
        /// </summary>
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_IME_CHAR = 0x0286;

        private void RemovePendingMessages(int msgMin, int msgMax)
        {
            // A disposed control has no handle to drain, and reading Handle would recreate it.
            if (IsDisposed)
                return;
            Msg msg = default(Msg);
            IntPtr hWnd = Handle;
            // PeekMessage with remove 1 takes one matching message off the queue per call. The
            // loop runs until none are left, and the message contents are discarded.
            try { while (PeekMessage(ref msg, new HandleRef(this, hWnd), msgMin, msgMax, 1)) ; }
            catch (EntryPointNotFoundException) { } // Mono has no user32 PeekMessage: nothing is drained there
        }

        /// <summary>
        /// This is only a receive buffer for PeekMessage. Its fields are never read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct Msg
        {
            public IntPtr Hwnd;
            public IntPtr LParam;
            public int Message;
            public int PtX;
            public int PtY;
            public int Time;
            public IntPtr WParam;
        }

        /// <summary>
        /// PeekMessage returns true while a message in the given range was found. With remove set
        /// to 1 it also takes that message off the queue.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool PeekMessage([In, Out] ref Msg msg, HandleRef hwnd, int msgMin, int msgMax, int remove);

        /// <summary>
        /// Maps key-down events seen by ProcessKeyPreview to panel actions. Only Enter has an
        /// action.
        /// </summary>
        private void TrappedKeyDown(KeyEventArgs e)
        {
            // Enter anywhere in the panel acts as the Fetch button.
            if (e.KeyCode == Keys.Return)

            {
                btnRefresh.PerformClick();
                // Suppressing the key press makes ProcessKeyPreview drain the queued Enter
                // character, so the focused combo box or grid never receives it.
                e.SuppressKeyPress = true;
            }

        }

        #region Disposing

        protected override void Dispose(bool disposing)
        {
            // Event cleanup runs first, while the child controls still exist, before the designer
            // components are disposed.
            Destructor();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Public, so code outside this class can reach the grid directly.
        /// </summary>
        public Nevron.UI.WinForm.Controls.NDataGridView cashPosDGV;
        private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel1;
        private Nevron.UI.WinForm.Controls.NButton btnRefresh;
        private Nevron.UI.WinForm.Controls.NButton refreshSelectedBtn;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.ComboBox cboClientId;
        private Nevron.UI.WinForm.Controls.NContextMenu cmsCashPosition;
        private Nevron.UI.WinForm.Controls.NCommand ctmViewConfigurableMargin;
        private Nevron.UI.WinForm.Controls.NButton btnHideValues;
        private Nevron.UI.WinForm.Controls.NUIPanel footerPanel;
        private Nevron.UI.WinForm.Controls.NButton btnRefreshFetch;
        private Nevron.UI.WinForm.Controls.NButton btnFetchAll;
        /// <summary>
        /// Each cell lookup uses the column's Name, which equals its field name except for payin,
        /// whose Name is pay_in.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn client_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn category;
        private System.Windows.Forms.DataGridViewTextBoxColumn premium;
        private System.Windows.Forms.DataGridViewTextBoxColumn total_exposure_margin;
        private System.Windows.Forms.DataGridViewTextBoxColumn var_margin;
        private System.Windows.Forms.DataGridViewTextBoxColumn span_margin;
        private System.Windows.Forms.DataGridViewTextBoxColumn net_margin;
        private System.Windows.Forms.DataGridViewTextBoxColumn sar_credit_for_sale;
        private System.Windows.Forms.DataGridViewTextBoxColumn sar_collateral_benefit;
        private System.Windows.Forms.DataGridViewTextBoxColumn pool_pledge_collateral;
        private System.Windows.Forms.DataGridViewTextBoxColumn pool_collateral_benefit;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_out;
        private System.Windows.Forms.DataGridViewTextBoxColumn overdraft;
        private System.Windows.Forms.DataGridViewTextBoxColumn notion_deposit;
        private System.Windows.Forms.DataGridViewTextBoxColumn payin;
        private System.Windows.Forms.DataGridViewTextBoxColumn manual_collateral;
        private System.Windows.Forms.DataGridViewTextBoxColumn dp_pledge_collateral;
        private System.Windows.Forms.DataGridViewTextBoxColumn dp_credit_for_sale;
        private System.Windows.Forms.DataGridViewTextBoxColumn dp_collateral_benefit;
        private System.Windows.Forms.DataGridViewTextBoxColumn opt_credit_for_sell;
        private System.Windows.Forms.DataGridViewTextBoxColumn cash_deposit;
        private System.Windows.Forms.DataGridViewTextBoxColumn adhoc_deposit;
        private System.Windows.Forms.DataGridViewTextBoxColumn available;
        private System.Windows.Forms.DataGridViewTextBoxColumn delivery;
        private System.Windows.Forms.DataGridViewTextBoxColumn extreme_loss_margin;
        private System.Windows.Forms.DataGridViewTextBoxColumn option_credit_for_sell;

        /// <summary>
        /// Builds the grid with its 26 text columns in display order, the top toolbar, the footer
        /// with the Refresh button and the context menu, then wires the handlers. Cells can only be
        /// changed from code, the frozen client column stays visible while scrolling horizontally,
        /// and the footer Refresh button shares btnRefresh_Click. Columns created hidden here, such
        /// as Payout and Overdraft, become visible when Show Zero is used.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlAccounts));
            System.Windows.Forms.DataGridViewCellStyle clientIdStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle categoryStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle premiumStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle totalExposureMarginStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle varMarginStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle spanMarginStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle netMarginStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle sarCreditForSaleStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle sarCollateralBenefitStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle poolPledgeCollateralStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle poolCollateralBenefitStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle payOutStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle overdraftStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle notionDepositStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle payInStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle manualCollateralStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dpPledgeCollateralStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dpCreditForSaleStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dpCollateralBenefitStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle optCreditForSellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cashDepositStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle adhocDepositStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle availableStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle extremeLossMarginStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle deliveryStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle optionCreditForSellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.cashPosDGV = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.client_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.premium = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.total_exposure_margin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.var_margin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.span_margin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.net_margin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sar_credit_for_sale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sar_collateral_benefit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pool_pledge_collateral = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pool_collateral_benefit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_out = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.overdraft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notion_deposit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.manual_collateral = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dp_pledge_collateral = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dp_credit_for_sale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dp_collateral_benefit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opt_credit_for_sell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cash_deposit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adhoc_deposit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.available = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.extreme_loss_margin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delivery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.option_credit_for_sell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.btnFetchAll = new Nevron.UI.WinForm.Controls.NButton();
            this.btnHideValues = new Nevron.UI.WinForm.Controls.NButton();
            this.lblClientId = new System.Windows.Forms.Label();
            this.cboClientId = new System.Windows.Forms.ComboBox();
            this.refreshSelectedBtn = new Nevron.UI.WinForm.Controls.NButton();
            this.btnRefresh = new Nevron.UI.WinForm.Controls.NButton();
            this.cmsCashPosition = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.ctmViewConfigurableMargin = new Nevron.UI.WinForm.Controls.NCommand();
            this.footerPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.btnRefreshFetch = new Nevron.UI.WinForm.Controls.NButton();
            ((System.ComponentModel.ISupportInitialize)(this.cashPosDGV)).BeginInit();
            this.nuiPanel1.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cashPosDGV
            // 
            this.cashPosDGV.AllowDrop = true;
            this.cashPosDGV.AllowUserToAddRows = false;
            this.cashPosDGV.AllowUserToDeleteRows = false;
            this.cashPosDGV.AllowUserToOrderColumns = true;
            this.cashPosDGV.AllowUserToResizeRows = false;
            this.cashPosDGV.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.cashPosDGV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.Color.White;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cashPosDGV.ColumnHeadersDefaultCellStyle = headerStyle;
            this.cashPosDGV.ColumnHeadersHeight = 22;
            this.cashPosDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cashPosDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.client_id,
            this.category,
            this.premium,
            this.total_exposure_margin,
            this.var_margin,
            this.span_margin,
            this.net_margin,
            this.sar_credit_for_sale,
            this.sar_collateral_benefit,
            this.pool_pledge_collateral,
            this.pool_collateral_benefit,
            this.pay_out,
            this.overdraft,
            this.notion_deposit,
            this.payin,
            this.manual_collateral,
            this.dp_pledge_collateral,
            this.dp_credit_for_sale,
            this.dp_collateral_benefit,
            this.opt_credit_for_sell,
            this.cash_deposit,
            this.adhoc_deposit,
            this.available,
            this.extreme_loss_margin,
            this.delivery,
            this.option_credit_for_sell});
            this.cashPosDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cashPosDGV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.cashPosDGV.EnableHeadersVisualStyles = false;
            this.cashPosDGV.GridColor = System.Drawing.Color.Black;
            this.cashPosDGV.Location = new System.Drawing.Point(0, 29);
            this.cashPosDGV.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cashPosDGV.MultiSelect = false;
            this.cashPosDGV.Name = "cashPosDGV";
            this.cashPosDGV.Palette = ((Nevron.UI.WinForm.Controls.NPalette)(resources.GetObject("cashPosDGV.Palette")));
            this.cashPosDGV.RowHeadersVisible = false;
            this.cashPosDGV.RowHeadersWidth = 4;
            this.cashPosDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cashPosDGV.Size = new System.Drawing.Size(664, 289);
            this.cashPosDGV.TabIndex = 2;
            this.cashPosDGV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cashPosDGV_CellDoubleClick);
            this.cashPosDGV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cashPosDGV_MouseUp);
            // 
            // client_id
            // 
            clientIdStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.client_id.DefaultCellStyle = clientIdStyle;
            this.client_id.HeaderText = "User Id";
            this.client_id.Name = "client_id";
            this.client_id.Frozen = true;
            // 
            // category
            // 
            categoryStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.category.DefaultCellStyle = categoryStyle;
            this.category.HeaderText = "Category";
            this.category.Name = "category";
            // 
            // premium
            // 
            premiumStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.premium.DefaultCellStyle = premiumStyle;
            this.premium.HeaderText = "Premium";
            this.premium.Name = "premium";
            // 
            // total_exposure_margin
            // 
            totalExposureMarginStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.total_exposure_margin.DefaultCellStyle = totalExposureMarginStyle;
            this.total_exposure_margin.HeaderText = "Total Exposure Margin";
            this.total_exposure_margin.Name = "total_exposure_margin";
            // 
            // var_margin
            // 
            varMarginStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.var_margin.DefaultCellStyle = varMarginStyle;
            this.var_margin.HeaderText = "Var Margin";
            this.var_margin.Name = "var_margin";
            this.var_margin.ReadOnly = true;
            this.var_margin.Width = 80;
            // 
            // span_margin
            // 
            spanMarginStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.span_margin.DefaultCellStyle = spanMarginStyle;
            this.span_margin.HeaderText = "Span Margin";
            this.span_margin.Name = "span_margin";
            this.span_margin.ReadOnly = true;
            this.span_margin.Width = 81;
            // 
            // net_margin
            // 
            netMarginStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.net_margin.DefaultCellStyle = netMarginStyle;
            this.net_margin.HeaderText = "Fund Utilized";
            this.net_margin.Name = "net_margin";
            // 
            // sar_credit_for_sale
            // 
            sarCreditForSaleStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sar_credit_for_sale.DefaultCellStyle = sarCreditForSaleStyle;
            this.sar_credit_for_sale.HeaderText = "Sar Credit for Sale";
            this.sar_credit_for_sale.Name = "sar_credit_for_sale";
            this.sar_credit_for_sale.Visible = false;
            // 
            // sar_collateral_benefit
            // 
            sarCollateralBenefitStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sar_collateral_benefit.DefaultCellStyle = sarCollateralBenefitStyle;
            this.sar_collateral_benefit.HeaderText = "Sar Collateral Benefit";
            this.sar_collateral_benefit.Name = "sar_collateral_benefit";
            this.sar_collateral_benefit.Visible = false;
            // 
            // pool_pledge_collateral
            // 
            poolPledgeCollateralStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pool_pledge_collateral.DefaultCellStyle = poolPledgeCollateralStyle;
            this.pool_pledge_collateral.HeaderText = "Pool Pledge Collateral";
            this.pool_pledge_collateral.Name = "pool_pledge_collateral";
            this.pool_pledge_collateral.ReadOnly = true;
            this.pool_pledge_collateral.Visible = false;
            // 
            // pool_collateral_benefit
            // 
            poolCollateralBenefitStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pool_collateral_benefit.DefaultCellStyle = poolCollateralBenefitStyle;
            this.pool_collateral_benefit.HeaderText = "Pool Collateral Benefit";
            this.pool_collateral_benefit.Name = "pool_collateral_benefit";
            this.pool_collateral_benefit.Visible = false;
            // 
            // pay_out
            // 
            payOutStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.pay_out.DefaultCellStyle = payOutStyle;
            this.pay_out.HeaderText = "Payout";
            this.pay_out.Name = "pay_out";
            this.pay_out.Visible = false;
            // 
            // overdraft
            // 
            overdraftStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.overdraft.DefaultCellStyle = overdraftStyle;
            this.overdraft.HeaderText = "Overdraft";
            this.overdraft.Name = "overdraft";
            this.overdraft.Visible = false;
            this.overdraft.Width = 80;
            // 
            // notion_deposit
            // 
            notionDepositStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.notion_deposit.DefaultCellStyle = notionDepositStyle;
            this.notion_deposit.HeaderText = "Notion Deposit";
            this.notion_deposit.Name = "notion_deposit";
            this.notion_deposit.ReadOnly = true;
            this.notion_deposit.Width = 81;
            // 
            // payin
            // 
            payInStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.payin.DefaultCellStyle = payInStyle;
            this.payin.HeaderText = "PayIn";
            this.payin.Name = "pay_in";
            this.payin.ReadOnly = true;
            this.payin.Visible = true;
            this.payin.Width = 50;
            // 
            // manual_collateral
            // 
            manualCollateralStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.manual_collateral.DefaultCellStyle = manualCollateralStyle;
            this.manual_collateral.HeaderText = "Manual Collateral";
            this.manual_collateral.Name = "manual_collateral";
            this.manual_collateral.Visible = false;
            // 
            // dp_pledge_collateral
            // 
            dpPledgeCollateralStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dp_pledge_collateral.DefaultCellStyle = dpPledgeCollateralStyle;
            this.dp_pledge_collateral.HeaderText = "Dp Pledge Collateral";
            this.dp_pledge_collateral.Name = "dp_pledge_collateral";
            // 
            // dp_credit_for_sale
            // 
            dpCreditForSaleStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dp_credit_for_sale.DefaultCellStyle = dpCreditForSaleStyle;
            this.dp_credit_for_sale.HeaderText = "Dp Credit for Sale";
            this.dp_credit_for_sale.Name = "dp_credit_for_sale";
            // 
            // dp_collateral_benefit
            // 
            dpCollateralBenefitStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dp_collateral_benefit.DefaultCellStyle = dpCollateralBenefitStyle;
            this.dp_collateral_benefit.HeaderText = "Dp Collateral Benefit";
            this.dp_collateral_benefit.Name = "dp_collateral_benefit";
            // 
            // opt_credit_for_sell
            // 
            optCreditForSellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.opt_credit_for_sell.DefaultCellStyle = optCreditForSellStyle;
            this.opt_credit_for_sell.HeaderText = "Opt Credit For Sell";
            this.opt_credit_for_sell.Name = "opt_credit_for_sell";
            // 
            // cash_deposit
            // 
            cashDepositStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cash_deposit.DefaultCellStyle = cashDepositStyle;
            this.cash_deposit.HeaderText = "Cash Deposit";
            this.cash_deposit.Name = "cash_deposit";
            // 
            // adhoc_deposit
            // 
            adhocDepositStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.adhoc_deposit.DefaultCellStyle = adhocDepositStyle;
            this.adhoc_deposit.HeaderText = "Adhoc Deposit";
            this.adhoc_deposit.Name = "adhoc_deposit";
            // 
            // available
            // 
            availableStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.available.DefaultCellStyle = availableStyle;
            this.available.HeaderText = "Available";
            this.available.Name = "available";
            // 
            // extreme_loss_margin
            // 
            extremeLossMarginStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.extreme_loss_margin.DefaultCellStyle = extremeLossMarginStyle;
            this.extreme_loss_margin.HeaderText = "Extreme Loss Margin";
            this.extreme_loss_margin.Name = "extreme_loss_margin";
            // 
            // delivery
            // 
            deliveryStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.delivery.DefaultCellStyle = deliveryStyle;
            this.delivery.HeaderText = "Delivery";
            this.delivery.Name = "delivery";
            // 
            // option_credit_for_sell
            // 
            optionCreditForSellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.option_credit_for_sell.DefaultCellStyle = optionCreditForSellStyle;
            this.option_credit_for_sell.HeaderText = "Option Credit For Sell";
            this.option_credit_for_sell.Name = "option_credit_for_sell";
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Controls.Add(this.btnFetchAll);
            this.nuiPanel1.Controls.Add(this.btnHideValues);
            this.nuiPanel1.Controls.Add(this.lblClientId);
            this.nuiPanel1.Controls.Add(this.cboClientId);
            this.nuiPanel1.Controls.Add(this.refreshSelectedBtn);
            this.nuiPanel1.Controls.Add(this.btnRefresh);
            this.nuiPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.nuiPanel1.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient;
            this.nuiPanel1.Location = new System.Drawing.Point(0, 0);
            this.nuiPanel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.nuiPanel1.Name = "nuiPanel1";
            this.nuiPanel1.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nuiPanel1.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.nuiPanel1.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nuiPanel1.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nuiPanel1.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.nuiPanel1.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nuiPanel1.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nuiPanel1.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nuiPanel1.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nuiPanel1.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nuiPanel1.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nuiPanel1.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nuiPanel1.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nuiPanel1.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.nuiPanel1.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nuiPanel1.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nuiPanel1.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.nuiPanel1.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nuiPanel1.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.nuiPanel1.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nuiPanel1.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nuiPanel1.Size = new System.Drawing.Size(664, 29);
            this.nuiPanel1.TabIndex = 0;
            this.nuiPanel1.TabStop = false;
            this.nuiPanel1.Text = "nuiPanel1";
            // 
            // btnFetchAll
            // 
            this.btnFetchAll.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.btnFetchAll.Location = new System.Drawing.Point(289, 5);
            this.btnFetchAll.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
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
            this.btnFetchAll.Size = new System.Drawing.Size(99, 17);
            this.btnFetchAll.TabIndex = 10;
            this.btnFetchAll.Text = "Fetch All";
            this.btnFetchAll.UseVisualStyleBackColor = false;
            this.btnFetchAll.Click += new System.EventHandler(this.btnFetchAll_Click);
            // 
            // btnHideValues
            // 
            this.btnHideValues.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.btnHideValues.Location = new System.Drawing.Point(387, 5);
            this.btnHideValues.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnHideValues.Name = "btnHideValues";
            this.btnHideValues.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnHideValues.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnHideValues.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnHideValues.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnHideValues.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnHideValues.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnHideValues.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnHideValues.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnHideValues.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnHideValues.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnHideValues.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnHideValues.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnHideValues.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnHideValues.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnHideValues.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnHideValues.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnHideValues.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnHideValues.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnHideValues.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnHideValues.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnHideValues.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnHideValues.Size = new System.Drawing.Size(99, 17);
            this.btnHideValues.TabIndex = 9;
            this.btnHideValues.Text = "Hide Zero";
            this.btnHideValues.UseVisualStyleBackColor = false;
            this.btnHideValues.Click += new System.EventHandler(this.btnHideValues_Click);
            // 
            // lblClientId
            // 
            this.lblClientId.BackColor = System.Drawing.Color.Transparent;
            this.lblClientId.ForeColor = System.Drawing.SystemColors.Control;
            this.lblClientId.Location = new System.Drawing.Point(6, 9);
            this.lblClientId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(44, 14);
            this.lblClientId.TabIndex = 8;
            this.lblClientId.Text = "User Id";
            // 
            // cboClientId
            // 
            this.cboClientId.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboClientId.Location = new System.Drawing.Point(61, 5);
            this.cboClientId.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cboClientId.Name = "cboClientId";
            this.cboClientId.Size = new System.Drawing.Size(122, 21);
            this.cboClientId.Sorted = true;
            this.cboClientId.TabIndex = 0;
            this.cboClientId.SelectedIndexChanged += new System.EventHandler(this.cboClientId_SelectedIndexChanged);
            this.cboClientId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboClientId_KeyPress);
            // 
            // refreshSelectedBtn
            // 
            this.refreshSelectedBtn.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.refreshSelectedBtn.Location = new System.Drawing.Point(555, 5);
            this.refreshSelectedBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.refreshSelectedBtn.Name = "refreshSelectedBtn";
            this.refreshSelectedBtn.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.refreshSelectedBtn.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.refreshSelectedBtn.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.refreshSelectedBtn.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.refreshSelectedBtn.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.refreshSelectedBtn.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.refreshSelectedBtn.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.refreshSelectedBtn.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.refreshSelectedBtn.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.refreshSelectedBtn.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.refreshSelectedBtn.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.refreshSelectedBtn.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.refreshSelectedBtn.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.refreshSelectedBtn.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.refreshSelectedBtn.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.refreshSelectedBtn.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.refreshSelectedBtn.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.refreshSelectedBtn.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.refreshSelectedBtn.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.refreshSelectedBtn.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.refreshSelectedBtn.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.refreshSelectedBtn.Size = new System.Drawing.Size(99, 17);
            this.refreshSelectedBtn.TabIndex = 2;
            this.refreshSelectedBtn.Text = "Refresh Selected";
            this.refreshSelectedBtn.UseVisualStyleBackColor = false;
            this.refreshSelectedBtn.Click += new System.EventHandler(this.refreshSelectedBtn_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(186, 5);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnRefresh.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnRefresh.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnRefresh.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRefresh.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnRefresh.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnRefresh.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnRefresh.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Size = new System.Drawing.Size(99, 17);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Fetch";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cmsCashPosition
            // 
            this.cmsCashPosition.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.ctmViewConfigurableMargin});
            this.cmsCashPosition.MenuOptions.ColumnOnLeft = false;
            this.cmsCashPosition.MenuOptions.ImageSpace = false;
            this.cmsCashPosition.MenuOptions.Shadow = false;
            // 
            // ctmViewConfigurableMargin
            // 
            this.ctmViewConfigurableMargin.Properties.MenuOptions.ColumnOnLeft = false;
            this.ctmViewConfigurableMargin.Properties.MenuOptions.ImageSpace = false;
            this.ctmViewConfigurableMargin.Properties.MenuOptions.Shadow = false;
            this.ctmViewConfigurableMargin.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.ctmViewConfigurableMargin.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Text;
            this.ctmViewConfigurableMargin.Properties.Text = "View Configurable Margin";
            this.ctmViewConfigurableMargin.Properties.TooltipHeading = false;
            this.ctmViewConfigurableMargin.Properties.TooltipImage = false;
            this.ctmViewConfigurableMargin.Properties.TooltipShortcut = false;
            this.ctmViewConfigurableMargin.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ctmViewConfigurableMargin_Click);
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.btnRefreshFetch);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient;
            this.footerPanel.ForeColor = System.Drawing.SystemColors.Control;
            this.footerPanel.Location = new System.Drawing.Point(0, 318);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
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
            this.footerPanel.Size = new System.Drawing.Size(664, 34);
            this.footerPanel.TabIndex = 3;
            this.footerPanel.Text = "nuiPanel1";
            // 
            // btnRefreshFetch
            // 
            this.btnRefreshFetch.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.btnRefreshFetch.Location = new System.Drawing.Point(8, 8);
            this.btnRefreshFetch.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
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
            this.btnRefreshFetch.Size = new System.Drawing.Size(90, 17);
            this.btnRefreshFetch.TabIndex = 1;
            this.btnRefreshFetch.Text = "Refresh";
            this.btnRefreshFetch.UseVisualStyleBackColor = false;
            this.btnRefreshFetch.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // ctlAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cashPosDGV);
            this.Controls.Add(this.nuiPanel1);
            this.Controls.Add(this.footerPanel);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ctlAccounts";
            this.Size = new System.Drawing.Size(664, 352);
            this.Load += new System.EventHandler(this.ctlAccounts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cashPosDGV)).EndInit();
            this.nuiPanel1.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
