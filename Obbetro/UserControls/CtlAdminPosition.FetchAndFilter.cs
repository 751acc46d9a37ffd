/*
 * Loads positions into the admin grid, keeps them subscribed to the market feed, and filters the
 * grid, sums it and colours it. A fetch detaches the feed handlers and clears every cache. It then
 * loads positions for the user type and position type. PopulateDSAndInsertInGrid and
 * InsertPositionInGrid build dataTable and the ClientWisePosition map, and the handlers are then
 * attached again. textFilter narrows dataTable into dtFilter, and SecondTextFilter narrows
 * dtFilter into rowFilter. Filterflag and rowFilterflag record which of the three tables is bound,
 * and ComputeSummations writes the totals of the bound table. txtPrice_KeyPress limits decimal
 * places by the exchange of the selected position, read from ClientWisePosition.
 */
using Nevron.UI.WinForm.Controls;
using Obbetro.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    public partial class CtlAdminPosition : UserControl
    {
        /// <summary>
        /// Needs exactly one selected row; otherwise it shows a message and returns without setting
        /// Handled, so the key still reaches the box. After the character checks, it finds the
        /// selected position's exchange through ClientWisePosition. It then caps decimals at four
        /// for CDS and at two for anything else, so with "1.25" typed and nothing selected a
        /// further digit is rejected.
        /// </summary>
        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            int selectedPositionCounts = dgvAdminPosition.SelectedRows.Count;
            if (selectedPositionCounts != 1)
            {
                MessageBox.Show("Either not selected any position or multiple positions,Please select single position and continue", Global.AppName);
                return;
            }
            // Allows only numbers and dot(.)
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                // Handled is only set here, never cleared, so a key rejected at this point stays
                // rejected even when a later check returns early.
                e.Handled = true;
            }

            // only allow one decimal point
            TextBox textBox = sender as TextBox;
            if (textBox != null && (e.KeyChar == '.'
                && textBox.Text.IndexOf('.') > -1))
            {
                // Restricing more than one '.'(dot)
                e.Handled = true;
            }
            // Stays null when the selected client or position key is not found in the maps, which
            // sends the check below to the two-decimal branch; the early returns inside the loop
            // skip the decimal limit entirely.
            string ExchangeValue = null;
            foreach (DataGridViewRow row in dgvAdminPosition.Rows)
            {
                if (row.Selected == true)
                {
                    string exchangeSeg = row.Cells["ExchangeSeg"].Value.ToString();
                    int token = Convert.ToInt32(row.Cells["Token"].Value);
                    string product = row.Cells["productType"].Value.ToString();
                    string ClientIdd = row.Cells["clientId"].Value.ToString();
                    if (!ClientWisePosition.ContainsKey(ClientIdd)) return;
                    // Built the same way as in HandlingDataStructurePopulation (exchange, token,
                    // product joined by '_'), so a segment S, token 42 and product P give "S_42_P"
                    // in both places.
                    string positionKey = exchangeSeg + "_" + token + "_" + product;
                    ClientPosition ClientIdPosition = ClientWisePosition[ClientIdd];
                    if (!ClientIdPosition.PositionsMap.ContainsKey(positionKey)) return;
                    AdminPosition POSition = ClientIdPosition.PositionsMap[positionKey];
                    ExchangeValue = POSition.Exchange.Trim();
                }
            }
            if (string.IsNullOrEmpty(ExchangeValue))
            {
                // Control keys such as backspace always pass, and a key typed over selected text
                // is allowed because it replaces the selection instead of adding a digit.
                if (!char.IsControl(e.KeyChar) && Regex.IsMatch(textBox.Text.Trim(), @"\.\d\d") && string.IsNullOrWhiteSpace(textBox.SelectedText))
                {
                    e.Handled = true;
                }
            }
            else if (string.Compare(ExchangeValue, "CDS", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // CDS allows four digits after the dot: "1.234" accepts one more digit, while
                // "1.2345" matches the pattern and blocks it.
                if (!char.IsControl(e.KeyChar) && Regex.IsMatch(textBox.Text.Trim(), @"\.\d\d\d\d") && string.IsNullOrWhiteSpace(textBox.SelectedText))
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (!char.IsControl(e.KeyChar) && Regex.IsMatch(textBox.Text.Trim(), @"\.\d\d") && string.IsNullOrWhiteSpace(textBox.SelectedText))
                {
                    e.Handled = true;
                }
            }
        }
        private void btnFetchAll_Click(object sender, EventArgs e)
        {
            // The MTM timer is stopped for the whole rebuild and restarted only at the end, after
            // the handlers and worker thread are back in place.
            tmrMtmUpdateAdminPosition.Enabled = false;

            _main.ClientCummulativeMTMDicAdmin.Clear();
            _main.MTMPerClient.Clear();
            instrumentList.Clear();
            // The feed handlers are removed before the tables and maps are cleared and added back
            // at the end. Pairing this removal with that addition keeps repeated clicks from
            // stacking extra subscriptions of the same handler.
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent -= MarketDataSource_PriceUpdateEvent;
            _main._octopusInstance.MarketDataSource.PositionUpdateEvent -= MarketDataSource_PositionUpdateEvent;

            Filterflag = false;
            rowFilterflag = false;
            FlagVisible = false;

            // Must run before subscribedList is cleared below, because it reads its keys from that
            // list.
            UnSubscribeIntrumentsInPositions();

            workerThread = null;

            ClientWisePosition.Clear();
            mtmSumOverAllForAllClients = 0.0m;
            dataTable.Rows.Clear();
            _dataRowPositionKeyDic.Clear();
            subscribedList.Clear();
            // Non-client users fetch by the position type text with the DEALER role. Client users
            // fetch only for "NETWISE" or "DAYWISE", so any other combo text leaves the grid
            // empty.
            if (_userDetails.UserType.ToUpper() != UserType.CLIENT.ToString())
            {
                List<AdminPosition> response = _main._httpCalls.FetchAllPositions(_main.UserId, cboPositionType.Text.Trim(), UserType.DEALER.ToString());
                PopulateDSAndInsertInGrid(response);
            }
            else
            {
                if (cboPositionType.Text.Trim() == "NETWISE")
                {
                    List<AdminPosition> response = _main._httpCalls.GetHistoricalAdminPositionRequest(_main.UserId);
                    PopulateDSAndInsertInGrid(response);
                }
                if (cboPositionType.Text.Trim() == "DAYWISE")
                {
                    List<AdminPosition> response = _main._httpCalls.GetLiveAdminPositionRequest(_main.UserId);
                    PopulateDSAndInsertInGrid(response);
                }
            }

            // subscribedList was cleared at the start of the fetch, so this subscribes only the
            // keys that were added to it while the grid was being filled.
            SubscribeIntrumentsInPositionsFromApiFetch();
            // to get correct sum after fetch all
            textFilter();
            // Both filter levels are reapplied against the new dataTable. With an empty first
            // filter text, textFilter resets dtFilter to an empty table, so this second pass
            // changes nothing.
            SecondTextFilter();
            filterSum();

            _main._octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
            _main._octopusInstance.MarketDataSource.PositionUpdateEvent += MarketDataSource_PositionUpdateEvent;

            InstantiateWorkerThread();

            tmrMtmUpdateAdminPosition.Enabled = true;
        }

        /// <summary>
        /// Each key is split on '_'. The first part must be an Exchange enum member name, matched
        /// case-sensitively by Enum.Parse, and the second part a whole number, so "S_42_P" becomes
        /// exchange S and token 42. A key that breaks either rule throws.
        /// </summary>
        private void UnSubscribeIntrumentsInPositions()
        {
            foreach (string strKey in subscribedList)
            {
                string[] strarrKeys = strKey.Split('_');
                string exch = strarrKeys[0];
                int token = Convert.ToInt32(strarrKeys[1]);
                Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), exch);
                _main.UnSubscribeScripFeed(exchange, token);
            }
        }

        /// <summary>
        /// Parses keys exactly as UnSubscribeIntrumentsInPositions does but subscribes each
        /// instrument instead.
        /// </summary>
        private void SubscribeIntrumentsInPositionsFromApiFetch()
        {
            foreach (string strKey in subscribedList)
            {
                string[] strarrKeys = strKey.Split('_');
                string exch = strarrKeys[0];
                int token = Convert.ToInt32(strarrKeys[1]);
                Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), exch);
                _main.SubscribeScripFeed(exchange, token);
            }
        }

        /// <summary>
        /// Turns a combo label into a dataTable column name: it lowercases the label and strips
        /// non-alphanumerics, so "Trading Symbol" becomes "tradingsymbol" and maps to
        /// "tradingSymbol". Labels outside the switch keep the lowercased form, such as "symbol".
        /// Unlike textFilter, it sets neither dtFilter nor the filter flags.
        /// </summary>
        private void FilterAfterFetchAll(string filterColumn, string textSearched)
        {
            string actualColumnName = Regex.Replace(filterColumn.ToLower(), @"[^0-9a-zA-Z]+", "");

            switch (actualColumnName)
            {
                case "tradingsymbol":
                    actualColumnName = "tradingSymbol";
                    break;
                case "clientid":
                    actualColumnName = "clientId";
                    break;

                case "product":
                    actualColumnName = "productType";
                    break;

                case "segment":
                    actualColumnName = "ExchangeSeg";
                    break;
            }

            string strtextsearch = textSearched.ToString();

            // "All" or empty text binds the full table. With search text but an empty dataTable,
            // the current binding is left as it is.
            if (actualColumnName == "all" || string.IsNullOrEmpty(strtextsearch))
            {
                dgvAdminPosition.DataSource = dataTable;
            }
            else if (dataTable.Rows.Count > 0)
            {
                DataView dv = new DataView(dataTable);
                // LIKE 'text%' is a prefix match, so "AB" keeps rows whose column starts with
                // "AB".
                dv.RowFilter = string.Format(actualColumnName + " LIKE '{0}%'", EscapeRowFilterValue(strtextsearch));
                DataTable newDt = dv.ToTable();
                dgvAdminPosition.DataSource = newDt;
            }
        }

        /// <summary>
        /// Makes user text literal inside a DataView LIKE pattern. It brackets *, %, [ and ], and
        /// it doubles a single quote so the quoted literal is not cut short. For example, "a%b'c"
        /// becomes "a[%]b''c". Null or empty text is returned unchanged.
        /// </summary>
        private static string EscapeRowFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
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

        /// <summary>
        /// Creates the dataTable schema from the grid's columns, adding each column only when it is
        /// missing, so later fetches reuse the same schema. It then skips flat positions and, for
        /// each remaining one, updates the client map before displaying it. Header texts and
        /// alignment are applied only on the first bind after FlagVisible is reset.
        /// </summary>
        private void InsertPositionInGrid(List<AdminPosition> fetchedPositions)
        {
            foreach (DataGridViewColumn column in dgvAdminPosition.Columns)
            {
                // Every '1' is removed from the designer column name, so "symbol1" maps to the
                // table column "symbol".
                string columnName = column.Name.Replace("1", "");
                if (!dataTable.Columns.Contains(columnName))
                {
                    if (columnName == "ExchangeSeg" || columnName == "instruType" || columnName == "accountId" || columnName == "symbol" || columnName == "expiry" || columnName == "optType" || columnName == "clientId" || columnName == "EntityName" || columnName == "productType" || columnName == "tradingSymbol" || columnName == "PosHoldType")
                    {
                        // The listed descriptive columns are strings; every other column is
                        // decimal, which is what the Sum expressions in ComputeSummations rely on.
                        dataTable.Columns.Add(columnName.ToString());
                    }
                    else
                        dataTable.Columns.Add(columnName, Type.GetType("System.Decimal"));
                    column.Visible = false;
                }
            }

            if (!dataTable.Columns.Contains("primaryKey"))
            {
                // primaryKey is the table's key, so each row added must carry a distinct value.
                dataTable.Columns.Add("primaryKey");
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["primaryKey"] };


                if (_userDetails.UserType.ToUpper() == UserType.ADMIN.ToString() || _userDetails.UserType.ToUpper() == UserType.SUPERADMIN.ToString())
                    dataTable.Columns.Add("templateMapped");
            }

            if (!dataTable.Columns.Contains("pro/cli"))
                dataTable.Columns.Add("pro/cli");

            foreach (AdminPosition position in fetchedPositions)
            {
                // Day-wise skips a position whose buy and sell quantities are both zero. Net-wise
                // also adds carry-forward quantities, so BuyQty 0, SellQty 0 and CfBuyQty 10 is
                // skipped day-wise but shown net-wise. Other position types keep every row.
                if (cboPositionType.Text.ToLower() == _dayWise)
                {
                    int netBuyQty = position.BuyQty;
                    int netSellQty = position.SellQty;
                    if (netBuyQty == 0 && netSellQty == 0)
                    {
                        continue;
                    }
                }
                else if (cboPositionType.Text.ToLower() == _netWise)
                {
                    int netBuyQty = position.BuyQty + position.CfBuyQty;
                    int netSellQty = position.SellQty + position.CfSellQty;
                    if (netBuyQty == 0 && netSellQty == 0)
                    {
                        continue;
                    }
                }
                // The map is updated before the row is displayed, so any code that runs during
                // display can already find the position by client and key.
                HandlingDataStructurePopulation(position);
                DisplayPosition(position);
            }
            dgvAdminPosition.DataSource = dataTable;
            if (!FlagVisible)
            {
                populateDataGridHeaderText();
                DataGridViewAlignment();
                FlagVisible = true;
                // PreviousClose stays in the table although it is hidden, because
                // dgvAdminPosition_CellFormatting reads it to colour the LTP cell.
                dgvAdminPosition.Columns["PreviousClose"].Visible = false;
                dgvAdminPosition.Columns["primaryKey"].Visible = false;

                if (_userDetails.UserType.ToUpper() == UserType.ADMIN.ToString() || _userDetails.UserType.ToUpper() == UserType.SUPERADMIN.ToString())
                    dgvAdminPosition.Columns["templateMapped"].Visible = false;
            }
        }

        /// <summary>
        /// Looks each column up by name, so it has to run after binding has created these columns;
        /// a name missing from the grid makes its assignment throw.
        /// </summary>
        private void populateDataGridHeaderText()
        {
            dgvAdminPosition.Columns["ExchangeSeg"].HeaderText = "Segment";
            dgvAdminPosition.Columns["accountId"].HeaderText = "Account Id";
            dgvAdminPosition.Columns["instruType"].HeaderText = "Instru type";
            dgvAdminPosition.Columns["symbol"].HeaderText = "Symbol";
            dgvAdminPosition.Columns["expiry"].HeaderText = "Expiry";
            dgvAdminPosition.Columns["strike"].HeaderText = "Strike";
            dgvAdminPosition.Columns["optType"].HeaderText = "Option Type";
            dgvAdminPosition.Columns["clientId"].HeaderText = "Client Id";
            dgvAdminPosition.Columns["EntityName"].HeaderText = "Name";
            dgvAdminPosition.Columns["productType"].HeaderText = "Product";
            dgvAdminPosition.Columns["tradingSymbol"].HeaderText = "Trading Symbol";
            dgvAdminPosition.Columns["NetBuyQty"].HeaderText = "Net Buy Qty";
            dgvAdminPosition.Columns["overallBuyAvgPrice"].HeaderText = "Buy Avg Price";
            dgvAdminPosition.Columns["NetSellQty"].HeaderText = "Net Sell Qty";
            dgvAdminPosition.Columns["overallSellAvgPrice"].HeaderText = "Sell Avg Price";
            dgvAdminPosition.Columns["NetQty"].HeaderText = "Net Qty";
            dgvAdminPosition.Columns["LastTradedPrice"].HeaderText = "LTP";
            dgvAdminPosition.Columns["PreviousClose"].HeaderText = "Prev Close";
            dgvAdminPosition.Columns["MarkToMarket"].HeaderText = "MTM";
            dgvAdminPosition.Columns["NetBuyValue"].HeaderText = "Net Buy Value";
            dgvAdminPosition.Columns["NetSellValue"].HeaderText = "Net Sell Value";
            dgvAdminPosition.Columns["NetValue"].HeaderText = "Net Value";
            dgvAdminPosition.Columns["UnRealizedM2M"].HeaderText = "Unrealized MTM";
            dgvAdminPosition.Columns["BuyQty"].HeaderText = "Buy Qty";
            dgvAdminPosition.Columns["BuyValue"].HeaderText = "Buy Value";
            dgvAdminPosition.Columns["SellQty"].HeaderText = "Sell Qty";
            dgvAdminPosition.Columns["SellValue"].HeaderText = "Sell Value";
            dgvAdminPosition.Columns["CfBuyQty"].HeaderText = "Cf Buy Qty";
            dgvAdminPosition.Columns["CfSellQty"].HeaderText = "Cf Sell Qty";
            dgvAdminPosition.Columns["CfBuyAvg"].HeaderText = "Cf Buy Avg";
            dgvAdminPosition.Columns["CfSellAvg"].HeaderText = "Cf Sell Avg";
            dgvAdminPosition.Columns["CfBuyAmount"].HeaderText = "Cf Buy Value";
            dgvAdminPosition.Columns["CfSellAmount"].HeaderText = "Cf Sell Value";
            dgvAdminPosition.Columns["RealizedM2M"].HeaderText = "Realized MTM";
            dgvAdminPosition.Columns["PosHoldType"].HeaderText = "Holding Type";
            dgvAdminPosition.Columns["Token"].HeaderText = "Token";
            dgvAdminPosition.Columns["mcx"].HeaderText = "mcxmulti";
            dgvAdminPosition.Columns["pro/cli"].HeaderText = "Pro/Cli";
        }

        /// <summary>
        /// Only grid columns whose names exist in dataTable are styled. Text columns are aligned
        /// left and numeric columns right, and each column gets its own style object so that they
        /// do not share one.
        /// </summary>
        private void DataGridViewAlignment()
        {
            //// Setting the Alignments
            foreach (DataGridViewColumn column in dgvAdminPosition.Columns)
            {
                string columnName = column.Name;
                if (dataTable.Columns.Contains(columnName))
                {
                    DataGridViewCellStyle dgvcsChildStyle = new DataGridViewCellStyle();
                    if (columnName == "ExchangeSeg" || columnName == "instruType" || columnName == "accountId" || columnName == "symbol" || columnName == "expiry" || columnName == "optType" || columnName == "clientId" || columnName == "EntityName" || columnName == "productType" || columnName == "tradingSymbol" || columnName == "PosHoldType" || columnName == "pro/cli")
                    {
                        dgvcsChildStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgvAdminPosition.Columns[columnName].DefaultCellStyle = dgvcsChildStyle;
                    }
                    else
                    {
                        dgvcsChildStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvAdminPosition.Columns[columnName].DefaultCellStyle = dgvcsChildStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the visibility snapshot from the second half of the columns, taking that half
        /// as the bound view; with 80 columns it reads indices 40 to 79. Entries are keyed by
        /// header text, so a repeated header keeps the last column's value. A right click on a
        /// header opens the column chooser at the cursor.
        /// </summary>
        private void dgvAdminPosition_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView != null)
                {
                    int countColumns = dataGridView.Columns.Count;
                    _columnVisibility.Clear();
                    //we are only taking visible column info from second have of the data array, first half column are for default position view .
                    for (int i = countColumns / 2; i < countColumns; i++)
                    {
                        string headerText = dataGridView.Columns[i].HeaderText;
                        _columnVisibility[headerText] = dataGridView.Columns[i].Visible;
                    }
                }
                dataGrid = dataGridView;
                if (e.Button == MouseButtons.Right)
                {
                    if (dgvAdminPosition.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        ctmChooseColumn.Show(Cursor.Position);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The modal dialog works on the grid and snapshot saved by the last header click and is
        /// disposed when it closes.
        /// </summary>
        private void chooseColumns_ItemClicked(object sender, CommandEventArgs e)
        {
            using (frmColumnProfile colfrm = new frmColumnProfile(dataGrid, _columnVisibility))
            {
                colfrm.TopMost = true;
                colfrm.ShowDialog();
            }
        }

        /// <summary>
        /// Accepts letters, digits and backspace (8) only, so spaces and punctuation cannot be
        /// typed into the filter; txtfilter2 uses the same rule.
        /// </summary>
        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsLetter(e.KeyChar) || e.KeyChar == 8 || char.IsNumber(e.KeyChar));
        }

        private void cboFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            var _combobox_sender = sender as ComboBox;
            if (_combobox_sender == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        private void cboFilter_SelectedValueChanged(object sender, EventArgs e)
        {
            // Choosing "All" binds the full table, but only client users get their totals
            // refreshed here.
            if (cboFilter.SelectedItem.ToString() == "All")
            {
                if (dataTable.Rows.Count > 0)
                {
                    dgvAdminPosition.DataSource = dataTable;
                    if (_userDetails.UserType.ToUpper() == UserType.CLIENT.ToString())
                    {
                        ComputeSummations(dataTable);
                    }

                }

            }

            // The second-level column list is rebuilt without "All" and without the first-level
            // column. The first remaining item is selected, so the list must not be empty.
            if (grpfilter.Visible)
            {
                cbofilter2.Items.Clear();
                foreach (var item in cboFilter.Items)
                {
                    if (item.ToString() == "All" || item == cboFilter.SelectedItem) continue;
                    cbofilter2.Items.Add(item);
                }

                cbofilter2.SelectedItem = cbofilter2.Items[0];
                txtfilter2.Clear();
            }
            // The first-level filter text is only cleared here; the grid is not refiltered until
            // the next key release in txtFilter.
            txtFilter.Clear();
        }

        /// <summary>
        /// The second-level group is shown before textFilter runs because textFilter hides it again
        /// for empty text or "All". Totals then come from dataTable or dtFilter according to the
        /// flag that textFilter just set.
        /// </summary>
        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            grpfilter.Visible = true;
            cbofilter2.Items.Clear();
            foreach (var item in cboFilter.Items)
            {
                if (item.ToString() == "All" || item == cboFilter.SelectedItem) continue;
                cbofilter2.Items.Add(item);
            }

            cbofilter2.SelectedItem = cbofilter2.Items[0];
            textFilter();
            txtfilter2.Clear();
            if (!Filterflag)
            {
                ComputeSummations(dataTable);
            }
            else
            {
                ComputeSummations(dtFilter);
            }
        }

        /// <summary>
        /// Same label-to-column mapping as FilterAfterFetchAll, plus "Account Id". Empty text or
        /// "All" binds dataTable, replaces dtFilter and rowFilter with empty tables and clears both
        /// flags. Otherwise the matching rows are copied into dtFilter and bound to the grid. With
        /// an empty dataTable nothing changes.
        /// </summary>
        private void textFilter()
        {
            if (cboFilter.SelectedItem != null)
            {
                string actualColumnName = Regex.Replace(cboFilter.SelectedItem.ToString().ToLower(), @"[^0-9a-zA-Z]+", "");
                switch (actualColumnName)
                {
                    case "tradingsymbol":
                        actualColumnName = "tradingSymbol";
                        break;
                    case "clientid":
                        actualColumnName = "clientId";
                        break;

                    case "product":
                        actualColumnName = "productType";
                        break;

                    case "segment":
                        actualColumnName = "ExchangeSeg";
                        break;

                    case "accountid":
                        actualColumnName = "accountId";
                        break;
                }

                string strtextsearch = txtFilter.Text.ToString();

                if (actualColumnName == "all" || string.IsNullOrEmpty(strtextsearch))
                {
                    dgvAdminPosition.DataSource = dataTable;
                    dtFilter = new DataTable();
                    rowFilter = new DataTable();
                    grpfilter.Visible = false;
                    rowFilterflag = false;
                    Filterflag = false;

                }
                else if (dataTable.Rows.Count > 0)
                {
                    DataView dv = new DataView(dataTable);
                    dv.RowFilter = string.Format(actualColumnName + " LIKE '{0}%'", EscapeRowFilterValue(strtextsearch));
                    dtFilter = dv.ToTable();
                    dgvAdminPosition.DataSource = dtFilter;
                    dgvAdminPosition.Columns["primaryKey"].Visible = false;
                    Filterflag = true;
                    rowFilterflag = false;
                }
            }
        }

        /// <summary>
        /// When called from another thread, it queues itself on the UI thread with BeginInvoke and
        /// returns at once. An empty or null table leaves the previous totals on screen. A sum of
        /// 1500 shows as "BQ: 1500.00", and a column holding only nulls sums to DBNull, which
        /// formats as an empty string after the prefix.
        /// </summary>
        private void ComputeSummations(DataTable dt)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => ComputeSummations(dt)));
            }
            else
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    txtBuyQty.Text = "BQ: " + string.Format("{0:0.00}", dt.Compute("Sum(BuyQty)", string.Empty));
                    txtBuyValue.Text = "BV: " + string.Format("{0:0.00}", dt.Compute("Sum(BuyValue)", string.Empty));
                    txtSellQty.Text = "SQ: " + string.Format("{0:0.00}", dt.Compute("Sum(SellQty)", string.Empty));
                    txtSellValue.Text = "SV: " + string.Format("{0:0.00}", dt.Compute("Sum(SellValue)", string.Empty));
                    txtNetValue.Text = "NV: " + string.Format("{0:0.00}", dt.Compute("Sum(NetValue)", string.Empty));
                    txtNetQty.Text = "NQ: " + string.Format("{0:0.00}", dt.Compute("Sum(NetQty)", string.Empty));
                }
            }
        }

        /// <summary>
        /// Only acts for non-client users given a symbol. It picks "Trading Symbol", then sets the
        /// text, because if cboFilter_SelectedValueChanged runs on that change it clears txtFilter.
        /// It then filters dataTable by symbol prefix into dtFilter; the flags change only when
        /// dataTable has rows.
        /// </summary>
        internal void ShowDataWithFiltersFromAnyModule(string PositionSymbolForFilter = null)
        {
            if (PositionSymbolForFilter != null && _userDetails.UserType.ToUpper() != UserType.CLIENT.ToString())
            {
                cboFilter.SelectedItem = "Trading Symbol";
                txtFilter.Text = PositionSymbolForFilter;
                DataView dv = new DataView(dataTable);
                dv.RowFilter = string.Format("tradingSymbol LIKE '{0}%'", EscapeRowFilterValue(PositionSymbolForFilter));
                dtFilter = dv.ToTable();
                dgvAdminPosition.DataSource = dtFilter;

                if (dataTable.Rows.Count > 0)
                {
                    Filterflag = true;
                    rowFilterflag = false;
                }


            }
        }

        /// <summary>
        /// A null response inserts nothing, so after a fetch-all the grid stays empty.
        /// </summary>
        private void PopulateDSAndInsertInGrid(List<AdminPosition> fetchedPositions)
        {
            if (fetchedPositions == null) return;
            InsertPositionInGrid(fetchedPositions);
        }

        /// <summary>
        /// Keeps a two-level map from client id to a PositionsMap keyed by exchange, token and
        /// product. A position whose key is already present replaces the stored one, so the map
        /// holds the last position fetched for each key. The new ClientPosition is stored only when
        /// the client is seen for the first time.
        /// </summary>
        private void HandlingDataStructurePopulation(AdminPosition position)
        {
            string Exchange = position.Exchange;
            int token = position.InstrumentToken;
            string product = position.Product;
            string clientId = position.ClientId;
            string PositionKey = Exchange + "_" + token + "_" + product;
            ClientPosition ClientIdPosition = new ClientPosition();

            if (!ClientWisePosition.ContainsKey(clientId))
            {
                ClientIdPosition.PositionsMap.Add(PositionKey, position);
                ClientWisePosition.Add(clientId, ClientIdPosition);
            }
            else
            {
                ClientPosition temp = ClientWisePosition[clientId];
                if (!temp.PositionsMap.ContainsKey(PositionKey))
                {
                    temp.PositionsMap.Add(PositionKey, position);
                    ClientWisePosition[clientId] = temp;
                }
                else
                    temp.PositionsMap[PositionKey] = position;
            }
        }

        /// <summary>
        /// An unknown theme name leaves the control's colours as they are, but the three labels
        /// still take the current ForeColor.
        /// </summary>
        internal void UpdateThemeColors(string theme)
        {
            switch (theme)
            {
                case "DarkTheme":
                    BackColor = Color.FromArgb(68, 68, 68);
                    ForeColor = Color.White;
                    break;
                case "LightTheme":
                    BackColor = Color.FromKnownColor(KnownColor.Control);
                    ForeColor = Color.Black;
                    break;
            }
            lblPositionType.ForeColor = ForeColor;
            lblPrice.ForeColor = ForeColor;
            lblQty.ForeColor = ForeColor;
        }

        /// <summary>
        /// An LTP at or above the previous close is green and one below it is tomato. A null
        /// previous close counts as 0, so any non-negative LTP is green. MTM is green at zero or
        /// above. Client ids found in the offline list are drawn in crimson.
        /// </summary>
        private void dgvAdminPosition_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            decimal previousClosePrice = default(decimal);
            if (dgvAdminPosition.Columns[e.ColumnIndex].Name == "LastTradedPrice" && e.Value != DBNull.Value)
            {
                if (dgvAdminPosition.Rows[e.RowIndex].Cells["PreviousClose"].Value != DBNull.Value)
                {
                    previousClosePrice = Convert.ToDecimal(dgvAdminPosition.Rows[e.RowIndex].Cells["PreviousClose"].Value);
                }
                if (Convert.ToDecimal(e.Value) >= previousClosePrice)
                {
                    e.CellStyle.BackColor = Color.SeaGreen;
                    e.CellStyle.SelectionBackColor = Color.SeaGreen;
                }
                else
                {
                    e.CellStyle.BackColor = Color.Tomato;
                    e.CellStyle.SelectionBackColor = Color.Tomato;
                }
            }
            if (dgvAdminPosition.Columns[e.ColumnIndex].Name == "MarkToMarket" && e.Value != DBNull.Value)
            {
                if (Convert.ToDecimal(e.Value) >= 0)
                {
                    e.CellStyle.BackColor = Color.SeaGreen;
                    e.CellStyle.SelectionBackColor = Color.SeaGreen;
                }
                else
                {
                    e.CellStyle.BackColor = Color.Tomato;
                    e.CellStyle.SelectionBackColor = Color.Tomato;
                }
            }

            if (dgvAdminPosition.Columns[e.ColumnIndex].Name == "clientId" && e.Value != DBNull.Value)
            {
                if (_main.offlineClientList != null && _main.offlineClientList.Count > 0 && _main.offlineClientList.Contains(e.Value))
                {
                    e.CellStyle.ForeColor = Color.Crimson;
                }
            }
        }

        private void cbofilter2_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtfilter2.Clear();

        }

        private void cbofilter2_KeyPress(object sender, KeyPressEventArgs e)
        {
            var _combobox_sender = sender as ComboBox;
            if (_combobox_sender == null) return;
            AutoSearch((ComboBox)sender, e, false);

        }

        private void txtfilter2_KeyUp(object sender, KeyEventArgs e)
        {
            SecondTextFilter();
        }
        /// <summary>
        /// Narrows dtFilter into rowFilter using the second column and text. Empty text while
        /// rowFilterflag is set goes back to showing dtFilter. Totals are recomputed only when a
        /// new rowFilter is bound. If dtFilter has no rows, nothing changes, as after a fetch-all
        /// with empty first filter text.
        /// </summary>
        private void SecondTextFilter()
        {
            if (cbofilter2.SelectedItem != null)
            {
                string actualColumnName = Regex.Replace(cbofilter2.SelectedItem.ToString().ToLower(), @"[^0-9a-zA-Z]+", "");
                switch (actualColumnName)
                {
                    case "tradingsymbol":
                        actualColumnName = "tradingSymbol";
                        break;
                    case "clientid":
                        actualColumnName = "clientId";
                        break;

                    case "product":
                        actualColumnName = "productType";
                        break;

                    case "segment":
                        actualColumnName = "ExchangeSeg";
                        break;
                }

                string strtextsearch = txtfilter2.Text.ToString();

                if (string.IsNullOrEmpty(strtextsearch) && rowFilterflag)
                {
                    dgvAdminPosition.DataSource = dtFilter;
                    rowFilterflag = false;

                }
                else if (dtFilter.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(strtextsearch))
                    {
                        DataView dv = new DataView(dtFilter);
                        dv.RowFilter = string.Format(actualColumnName + " LIKE '{0}%'", EscapeRowFilterValue(strtextsearch));
                        rowFilter = dv.ToTable();
                        dgvAdminPosition.DataSource = rowFilter;
                        dgvAdminPosition.Columns["primaryKey"].Visible = false;
                        rowFilterflag = true;
                        ComputeSummations(rowFilter);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same allowed-key rule as the first filter box.
        /// </summary>
        private void txtfilter2_KeyPress(object sender, KeyPressEventArgs e)
        {
            txtFilter_KeyPress(sender, e);
        }
    }
}
