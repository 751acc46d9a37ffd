/*
 * Shows MTM alerts in a read-only grid backed by one DataTable that holds every alert received.
 * When the control loads, the whole list is fetched over HTTP and rebuilt, and each live alert
 * from the market data event is then marshalled onto the UI thread and inserted at the top. Users
 * who are not clients get a filter bar, where the combo box picks a column and the text box
 * narrows the rows with a prefix LIKE match. Because the grid's DataSource is reassigned often,
 * header captions and alignment are reapplied whenever a binding completes.
 */
using Obbetro.Forms;
using Obbetro.PrimeApi;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Obbetro.UserControls
{
    public partial class CtlMtmAlertsNotifications : UserControl
    {
        Main _main;
        UserDetails _userDetail;

        /// <summary>
        /// One shared instance, created lazily by GetInstance.
        /// </summary>
        static CtlMtmAlertsNotifications _instance;
        /// <summary>
        /// Master store of all alerts. The grid shows either this table or a filtered copy of it.
        /// </summary>
        DataTable dataTable = new DataTable();

        public CtlMtmAlertsNotifications(Main main)
        {
            InitializeComponent();

            _main = main;
            _userDetail = _main.UserDetails;
            // Only users of type CLIENT lose the filter bar; every other type sees it.
            if(_userDetail.UserType == UserType.CLIENT.ToString())
            {
                pnlTop.Visible=false;
                grpFilterMtmAlerts.Visible=false;
            }
            else
            {
                pnlTop.Visible = true;
                grpFilterMtmAlerts.Visible = true;
            }
            // Captions and cell styles are set on the grid's bound columns, so they are applied
            // again each time a binding completes.
            dgvAlertsNotifctn.DataBindingComplete += (s, e) => { LoadDataGridProperties(); DataGridViewAlignment(); };
            LoadDataTable();
            DataGridViewAlignment();
            // The live subscription is made after the table exists, because the handler writes
            // rows into it.
            _main._octopusInstance.MarketDataSource.MtmAlertEvent += MarketDataSource_MtmUpdate;
        }

        /// <summary>
        /// Gives each bound column its own new style: message text on the left, numeric strings on
        /// the right, and everything else, including mtm_value, centred.
        /// </summary>
        private void DataGridViewAlignment()
        {
            foreach (DataGridViewColumn col in dgvAlertsNotifctn.Columns)
            {
                string colName = col.Name;
                //check if particular coloumn present in Datatable.
                if (dataTable.Columns.Contains(colName))
                {
                    //create default cell style.
                    DataGridViewCellStyle rightAlignDefaultCellStyle = new DataGridViewCellStyle();
                    //will align left for message and client status.
                    if (colName == "message" || colName == "client_status")
                    {
                        rightAlignDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgvAlertsNotifctn.Columns[colName].DefaultCellStyle = rightAlignDefaultCellStyle;
                    }
                    //will align right for mtm,net_balance,percent_value
                    else if (colName == "mtm" || colName == "net_balance" || colName == "percent_value")
                    {
                        rightAlignDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvAlertsNotifctn.Columns[colName].DefaultCellStyle = rightAlignDefaultCellStyle;
                    }
                    //others(clientId,created_at) will align to middle.
                    else
                    {
                        rightAlignDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvAlertsNotifctn.Columns[colName].DefaultCellStyle = rightAlignDefaultCellStyle;
                    }

                }

            }
        }

        /// <summary>
        /// Adds the table's columns and binds the grid. Calling it a second time would throw,
        /// because the column names already exist.
        /// </summary>
        private void LoadDataTable()
        {
            dataTable.Columns.Add("clientId", Type.GetType("System.String"));
            dataTable.Columns.Add("message", Type.GetType("System.String"));
            dataTable.Columns.Add("mtm", Type.GetType("System.String"));
            // Keeps the raw double alongside the formatted "mtm" text. Sorting on it orders by
            // number, for example 9.5 before 10.25, where sorting the text would put "10.25"
            // first.
            dataTable.Columns.Add("mtm_value", Type.GetType("System.Double")).ColumnMapping = MappingType.Hidden;
            dataTable.Columns.Add("client_status", Type.GetType("System.String"));
            dataTable.Columns.Add("created_at", Type.GetType("System.String"));
            dataTable.Columns.Add("net_balance", Type.GetType("System.String"));
            dataTable.Columns.Add("percent_value", Type.GetType("System.String"));
            dgvAlertsNotifctn.DataSource = dataTable;
            LoadDataGridProperties();
        }

        /// <summary>
        /// Needs every named column to be bound to the grid; a missing one yields a null column and
        /// throws.
        /// </summary>
        private void LoadDataGridProperties()
        {
            dgvAlertsNotifctn.Columns["clientId"].HeaderText = "Client Id";
            dgvAlertsNotifctn.Columns["message"].HeaderText = "Msg";
            dgvAlertsNotifctn.Columns["mtm"].HeaderText = "Mtm";
            dgvAlertsNotifctn.Columns["client_status"].HeaderText = "ClientStatus";
            dgvAlertsNotifctn.Columns["created_at"].HeaderText = "created At";
            dgvAlertsNotifctn.Columns["net_balance"].HeaderText = "Net Bal";
            dgvAlertsNotifctn.Columns["percent_value"].HeaderText = "% Val";
        }

        /// <summary>
        /// The main argument is used only on the first call; later calls return the existing
        /// control and ignore it.
        /// </summary>
        public static CtlMtmAlertsNotifications GetInstance(Main main)
        {
            if (_instance == null)
            {
                _instance = new CtlMtmAlertsNotifications(main);
                return _instance;
            }
            else
                return _instance;
        }

        /// <summary>
        /// Alerts can arrive off the UI thread. BeginInvoke queues a call back to this method
        /// without blocking the sender, and on the UI thread that call takes the else branch.
        /// </summary>
        private void MarketDataSource_MtmUpdate(MTMAlerts mtmAlertUpdate)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => MarketDataSource_MtmUpdate(mtmAlertUpdate)));
            }
            else
                AddAlertsToDataGrid(mtmAlertUpdate);
        }

        private void cboFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender as ComboBox == null)
                return;
            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Choosing "All" rebinds the full table. Any choice clears the filter text.
        /// </summary>
        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboFilter.SelectedItem != null && cboFilter.SelectedItem.ToString() == "All")
            {
                dgvAlertsNotifctn.DataSource = dataTable;
            }
            txtFilter.ResetText();
        }

        /// <summary>
        /// Type-ahead for the combo box. Keys that would not prefix an item are swallowed, and
        /// matches select the item and highlight its untyped tail.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            // For backspace, a caret at or before position 1 empties the box; otherwise the
            // default deletion runs.
            if (e.KeyChar == (char)8)
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                }
            }
            else
            {
                if (xcb.Text.Length >= xcb.SelectionStart && xcb.SelectionStart >= 0)
                {
                    string strNewString;
                    if (xcb.SelectionLength == 0)
                    {
                        strNewString = xcb.Text + e.KeyChar;
                    }
                    else
                    {
                        // With the autocompleted tail selected, the typed key replaces it. For
                        // example, "C" with "lient Id" selected plus "l" becomes "Cl".
                        strNewString = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
                    }

                    // Returns the first item that starts with the candidate, or -1. Typing "c"
                    // into an empty box finds "Client Id" at index 1.
                    int intFoundAt = xcb.FindString(strNewString);

                    if (intFoundAt != -1)
                    {

                        xcb.SelectedText = "";
                        xcb.SelectedIndex = intFoundAt;
                        xcb.SelectionStart = strNewString.Length;
                        // Highlights the rest of the item so that the next key overwrites it.
                        xcb.SelectionLength = xcb.Text.Length;
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Refilters after every key release. Nothing happens while the table has no rows.
        /// </summary>
        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            if (cboFilter.SelectedItem != null)
            {
                //To remove white spaces.
                string colNameToFilter = Regex.Replace(cboFilter.SelectedItem.ToString().ToLower(), @"[^0-9a-zA-Z]+", "");

                if (colNameToFilter == "clientId")
                {
                    colNameToFilter = "clientId";
                }
                else if (colNameToFilter == "mtm")
                {
                    colNameToFilter = "mtm";
                }

                string filterValToSearch = txtFilter.Text.ToString();

                //condition to check if they have selected all and text box is empty
                if ((colNameToFilter == "all" || string.IsNullOrEmpty(filterValToSearch)) && dataTable.Rows.Count > 0)
                {
                    // "All" or an empty text box shows the full table, sorted by the numeric mtm
                    // value.
                    dataTable.DefaultView.Sort = "mtm_value";
                    dgvAlertsNotifctn.DataSource = dataTable;
                }
                else
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        // Filters a copied table, not the master one. A later fetch or incoming
                        // alert rebinds the master table and drops this filter.
                        DataView view = new DataView(dataTable);
                        view.RowFilter = string.Format(colNameToFilter + " LIKE '{0}%'", EscapeLikeValue(filterValToSearch));
                        System.Data.DataTable selected = view.ToTable();
                        selected.DefaultView.Sort = "mtm_value";
                        dgvAlertsNotifctn.DataSource = selected;
                    }
                }
            }
        }

        /// <summary>
        /// Makes user text literal inside a quoted LIKE pattern. *, %, [ and ] are bracketed and a
        /// quote is doubled, so A%B' becomes A[%]B''.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    escaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(ch);
            }
            return escaped.ToString();
        }

        private void CtlMtmAlertsNotifications_Load(object sender, EventArgs e)
        {
            // Fills the grid as soon as the control loads.
            btnFetchAll_Click(btnFetchAll, EventArgs.Empty);
        }

        private void btnFetchAll_Click(object sender, EventArgs e)
        {
            // While unsubscribed, live alerts are not delivered to this control. Removing the
            // handler before adding it back keeps a single subscription, so each alert is added
            // once.
            _main._octopusInstance.MarketDataSource.MtmAlertEvent -= MarketDataSource_MtmUpdate;
            List<MTMAlerts> mtmAlertsResponse = new List<MTMAlerts>();
            mtmAlertsResponse = _main._httpCalls.FetchAllMtmAlerts();
            // Removes the rows but keeps the columns. An empty response leaves an empty grid.
            dataTable.Clear();
            foreach (MTMAlerts alert in mtmAlertsResponse)
            {
                AddAlertsToDataGrid(alert);
            }
            _main._octopusInstance.MarketDataSource.MtmAlertEvent += MarketDataSource_MtmUpdate;
        }

        private void AddAlertsToDataGrid(MTMAlerts mtmAlerts)
        {

            // Stores mtm, net balance and percent as text with two decimals, so 1234.567 becomes
            // "1234.57".
            DataRow mtm_data = dataTable.NewRow();
            mtm_data["clientId"] = mtmAlerts.client_id;
            mtm_data["message"] = mtmAlerts.message;
            mtm_data["mtm"] = string.Format("{0:0.00}", mtmAlerts.mtm_value);
            mtm_data["mtm_value"] = mtmAlerts.mtm_value;
            mtm_data["client_status"] = mtmAlerts.client_status;
            // created_at is a count of seconds added to Global.UnixBaseTimeOrders, shown in local
            // time with tenths of a second.
            mtm_data["created_at"] = string.Format("{0:HH:mm:ss:f}", Global.UnixBaseTimeOrders.AddSeconds(mtmAlerts.created_at).ToLocalTime());
            mtm_data["net_balance"] = string.Format("{0:0.00}", mtmAlerts.net_balance);
            double percentValue = mtmAlerts.percent_value;
            mtm_data["percent_value"] = string.Format("{0:0.00}", percentValue);
            // Puts the newest alert first in table order.
            dataTable.Rows.InsertAt(mtm_data, 0);
            // Resets the view sort to newest time on every insert, replacing the mtm_value sort
            // set by filtering. Fixed-width 24-hour text sorts in time-of-day order.
            dataTable.DefaultView.Sort="created_at DESC";
            dgvAlertsNotifctn.DataSource = dataTable;
        }

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only letters, digits and backspace; all other keys are swallowed.
            e.Handled = !(Char.IsLetter(e.KeyChar) || e.KeyChar == (char)8 || Char.IsNumber(e.KeyChar));
        }
    }
}
