/*
 * Closes and converts trading positions shown in the admin position grid. The square-off handlers
 * turn each position row into an opposite-side order. They find the position in instrumentList or
 * ClientWisePosition, its contract in _main.ContractDictionary and its last price in
 * _main.DataFeed.PriceUpdates. Then they check the quantity against lot size and the price against
 * tick size before calling _main._httpCalls.PlaceOrderRequest. The conversion handler passes one
 * position to frmConvertPosition, and the checkbox, text box and grid handlers keep the quantity
 * and price controls in line with the chosen square-off mode. Two helpers set and clear the
 * position-update flag in _main.SubscribeInstrumentDictionary around scrip-feed subscriptions.
 */
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    using System.Data;
    using System.Windows.Forms;
    using Forms;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections.Concurrent;
    using Nevron.UI.WinForm.Controls;
    using System.Data.SQLite;

    public partial class CtlAdminPosition : UserControl
    {
        /// <summary>
        /// Marks that the admin position view wants live prices for feedKey. The stored value works
        /// as an on/off flag, not a count, so repeated calls leave it at 1 and subscribe only once.
        /// </summary>
        private void SubscribeForMarketFeed(string feedKey, Exchange exchange, int token)
        {
            // Both branches mark the position-update interest as 1. A feed key that is not yet in
            // the dictionary, or whose interest was reset to 0, also triggers a scrip feed subscription.
            if (_main.SubscribeInstrumentDictionary.ContainsKey(feedKey))
            {
                // When the key exists but has no PositionUpdate entry, only the flag is added to
                // that key's map and no subscription call is made here.
                if (_main.SubscribeInstrumentDictionary[feedKey].ContainsKey(MarketDepth.PositionUpdate))
                {
                    if (_main.SubscribeInstrumentDictionary[feedKey][MarketDepth.PositionUpdate] == 0)
                        _main.SubscribeScripFeed(exchange, token);
                    _main.SubscribeInstrumentDictionary[feedKey][MarketDepth.PositionUpdate] = 1;
                }
                else
                    _main.SubscribeInstrumentDictionary[feedKey][MarketDepth.PositionUpdate] = 1;
            }
            else
            {
                _main.SubscribeInstrumentDictionary[feedKey] = new Dictionary<MarketDepth, int> {{MarketDepth.PositionUpdate, 1}};
                _main.SubscribeScripFeed(exchange, token);
            }
        }

        /// <summary>
        /// Turns the position-update flag to 0 and unsubscribes the scrip feed for exchange and
        /// token. It does nothing when the key or its PositionUpdate entry is missing. Other
        /// MarketDepth entries under the same key stay in the map, but the unsubscribe call is made
        /// regardless of them.
        /// </summary>
        private void UnSubscribeMarketFeed(string feedKey, Exchange exchange, int token)
        {
            if (_main.SubscribeInstrumentDictionary.ContainsKey(feedKey) &&
                _main.SubscribeInstrumentDictionary[feedKey].ContainsKey(MarketDepth.PositionUpdate))
            {
                _main.SubscribeInstrumentDictionary[feedKey][MarketDepth.PositionUpdate] = 0;
                var topic = _main.MakeTopicForAToken(12012, (int) exchange, token);
                _main.UnSubscribeScripFeed(exchange, token);
            }
        }

        /// <summary>
        /// Returns the single shared control, creating it on the first call under _lock so two
        /// threads cannot both build one. Arguments given on later calls are ignored because the
        /// first instance is returned as it is.
        /// </summary>
        public static CtlAdminPosition GetInstance(Main main, PhoenixChannels phoenixInstance)
        {
            lock (_lock)
            {
                return _instance ?? (_instance = new CtlAdminPosition(main, phoenixInstance));
            }
        }

        /// <summary>
        /// Reloads every position. The MTM timer is stopped first so it does not tick over a table
        /// that is being cleared and refilled. Both dataTable and ClientWisePosition are emptied
        /// and PopulateDataGridLogic gets a null request, then colours are reapplied and the timer
        /// restarts.
        /// </summary>
        private void btnPosition_Click(object sender, EventArgs e)
        {
            tmrMtmUpdateAdminPosition.Enabled = false;
            string requestedPositions = null;
            dataTable.Rows.Clear();
            ClientWisePosition.Clear();
            PopulateDataGridLogic(requestedPositions);
            dgvAdminPosition.UpdateGridColors(_main.m_Style);
            tmrMtmUpdateAdminPosition.Enabled = true;
        }


        /// <summary>
        /// Places one opposite-side order per selected grid row to close its net position. Input
        /// checks run before the confirmation box. Each row is then resolved to its position,
        /// contract and price record, and any failed lookup or invalid entry uses return. That ends
        /// the whole loop, so rows already processed keep their orders and later rows get none.
        /// </summary>
        private void btnSqOff_Click(object sender, EventArgs e)
        {

                string clientId;
            var netQty = 0;
            var nQty = 0;

            var side = _buy;
            var price = 0.0;
            NewContract contractFiltered = null;
            AdminPosition item = null;
            // Starts as a market order; the branches below switch it to LIMIT when an LTP or a
            // typed price is used.
            var ordertype1 = "MARKET";
            string productType = "CO";
           

            try
            {
                // With full quantity unticked, the typed quantity must parse and be non-zero
                // before anything else happens. A parse failure lands in the catch and puts the
                // caret back in the box.
                if (!chkSqOffQty.Checked)
                {

                    if (Convert.ToInt32(txtQty.Text.Trim()) == 0)
                    {
                        MessageBox.Show("Enter non-zero price", Global.AppName);
                        return;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Enter acceptable integer values as quantity.", Global.AppName);
                txtQty.SelectAll();
                txtQty.Focus();
                return;
            }

            int selectedRowsCount = dgvAdminPosition.SelectedRows.Count;

            // A typed price is checked only when a single row is selected and the market-price box
            // is available but unticked. Ticking the LTP box disables that box, so LTP mode skips
            // this test.
            if (chkSqOffMktPrice.Enabled && !chkSqOffMktPrice.Checked && selectedRowsCount == 1)
            {
                try
                {
                    var pr = Convert.ToDouble(txtPrice.Text.Trim());
                    // Values within 0.0001 of zero count as zero, so 0.00001 is refused just like
                    // 0.
                    if (Math.Abs(pr - 0.0) < 0.0001)
                    {
                        MessageBox.Show("Enter non-zero price", Global.AppName);
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Please enter valid Price", Global.AppName);
                    txtPrice.SelectAll();
                    txtPrice.Focus();
                    return;
                }
            }

            var confirmationMessage = (string)null;
            // The message names market price or LTP only when at least one row is selected. An
            // empty selection is reported only after the user has confirmed.
            if (selectedRowsCount >= 1 && chkSqOffMktPrice.Enabled && chkSqOffMktPrice.Checked)
                confirmationMessage = "Confirm Square-Off at market price";
            else if (selectedRowsCount >= 1 && chkSqOffLTP.Checked)
                confirmationMessage = "Confirm Square-Off at LTP";
            else
                confirmationMessage = "Confirm Square-Off";
            var suffixMessage = (string)null;
            if (selectedRowsCount > 1)
                suffixMessage = "Multiple selection: ";
            else
                suffixMessage = "Single selection: ";
            
            if (MessageBox.Show(suffixMessage + confirmationMessage, Global.AppName, MessageBoxButtons.YesNo)
                != DialogResult.Yes)
                return;
            if (dgvAdminPosition.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select at least a record to square-off");
            }
            else
            {
                // Each selected row is squared off with its own order.
                foreach (DataGridViewRow row in dgvAdminPosition.SelectedRows)
                {
                    contractFiltered = null;
                    var exch = row.Cells["ExchangeSeg"].Value.ToString();
                    var token = Convert.ToInt32(row.Cells["Token"].Value);
                    productType = row.Cells["productType"].Value.ToString();
                    clientId = row.Cells["clientId"].Value.ToString();
                    var pro_cli = row.Cells["pro/cli"].Value.ToString();
                    var positionType = (string)null;
                    // positionType stays null when the upper-cased pro/cli cell is neither PROP
                    // nor CLIENT, and that null is passed to the order as ProCli.
                    if (pro_cli.ToUpper() == ProCli.PROP.ToString())
                        positionType = ProCli.PROP.ToString();
                    else if (pro_cli.ToUpper() == ProCli.CLIENT.ToString())
                        positionType = ProCli.CLIENT.ToString();
                    // instrumentList is keyed by exchange and token joined with an underscore and
                    // holds every position on that instrument; the row's product and client id
                    // pick one of them.
                    if (instrumentList.ContainsKey(exch + "_" + token.ToString()))
                    {
                        var list = instrumentList[exch + "_" + token.ToString()];
                        item = list.Where(item1 => item1.Product == productType && item1.ClientId == clientId).FirstOrDefault();
                    }
                    else
                    {
                        // A row whose instrument is absent from instrumentList ends the handler
                        // without any message.
                        return;
                    }

                    if (item == null)
                        return;

                    // Enum.Parse throws ArgumentException if item.Exchange is not an Exchange
                    // name, and nothing in this handler catches it.
                    var exchType = (Exchange) Enum.Parse(typeof (Exchange), item.Exchange);
                    var symbolId = item.InstrumentToken;

                    if (_main.ContractDictionary.ContainsKey(exchType) && _main.ContractDictionary[exchType].ContainsKey(symbolId))
                        contractFiltered = _main.ContractDictionary[exchType][symbolId];
                    if (contractFiltered == null)
                        return;


                    var formatPrf = contractFiltered.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";

                    MarketData md;
                    var hashIndex = item.Exchange + "_" + item.InstrumentToken;

                    // The price record is keyed by exchange name and instrument token, such as
                    // NFO_1234. Without it neither LTP pricing nor the order can go ahead, so the
                    // user is asked to add the scrip to market watch.
                    if (_main.DataFeed.PriceUpdates.ContainsKey(hashIndex))
                        md = _main.DataFeed.PriceUpdates[hashIndex];
                    else
                    {
                        MessageBox.Show("First add this scrip" + contractFiltered.TrdSymbol + " in the market watch");
                        return;
                    }

                    try
                    {
                        // A zero net quantity stops the handler only for a single selection. With
                        // several rows selected the row passes on, and the quantity checks further
                        // down report it.
                        nQty = Convert.ToInt32(row.Cells["NetQty"].Value);

                        if (nQty == 0)
                        {
                            if (selectedRowsCount == 1)
                            {
                                MessageBox.Show("Net Qty is Zero. No standing postion to square-off.", Global.AppName);
                                return;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Enter acceptable integer values as quantity.", Global.AppName);
                        return;
                    }
                    productType = row.Cells["productType"].Value.ToString();

                    // The order side is the opposite of the position: a net of +75 sells and a net
                    // of -75 buys.
                    if (nQty != 0)
                        side = nQty > 0 ? _sell : _buy;

                    if (contractFiltered == null || md == null || item == null)
                    {
                        MessageBox.Show("Select a row to squareoff position", Global.AppName);
                        return;
                    }
                    // Cover-order and bracket-order products are refused here.
                    if (productType == "CO" || productType == "BO")
                    {
                        MessageBox.Show("Cannot square-off CO/BO orders", Global.AppName);
                        return;                    
                    }

                    // Feed prices are scaled integers. With Precision 2 and Multiplier 1,
                    // priceFactor is 100, so a LastTradePrice of 12345 becomes 123.45. A
                    // non-positive multiplier is treated as 1.
                    var priceFactor = Math.Pow(10, contractFiltered.Precision);
                    var multiplier = contractFiltered.Multiplier > 0 ? contractFiltered.Multiplier : 1;

                    int actualLots = 0;
                    if (!chkSqOffQty.Checked)
                    {
                        try
                        {
                            netQty = Convert.ToInt32(txtQty.Text.Trim());
                            // The typed quantity is capped at the position size, so entering 500
                            // against a net of -200 squares off 200.
                            netQty = netQty > Math.Abs(nQty) ? Math.Abs(nQty) : netQty;
                            // For MCX the lot count evaluates to netQty itself (3 * 10 / 10 = 3),
                            // so with a positive lot size the trim below leaves netQty unchanged.
                            if (contractFiltered.Exchange == Exchange.MCX)
                            {
                                actualLots = netQty * contractFiltered.LotSize / contractFiltered.LotSize;
                            }
                            else
                                actualLots = netQty / contractFiltered.LotSize;
                            // For other exchanges the quantity is rounded down to whole lots: 130
                            // with lot size 50 gives 2 lots and becomes 100, and a quantity below
                            // one lot becomes 0.
                            if (netQty - actualLots * contractFiltered.LotSize > 0)
                                netQty = actualLots * contractFiltered.LotSize;
                        
                            // A zero result is reported only when one row is selected. The row
                            // still carries on and normally ends at the zero-holding message
                            // below.
                            if (netQty == 0)
                            {
                                if (selectedRowsCount == 1)
                                    MessageBox.Show("Quantity must be a  multiple of lot size", Global.AppName);
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Enter acceptable integer values as quantity.", Global.AppName);
                            txtQty.SelectAll();
                            txtQty.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // With full quantity ticked, the whole absolute net quantity is used, and
                        // it must already be a whole number of lots.
                        if (contractFiltered.Exchange == Exchange.MCX)
                        {
                            netQty = Math.Abs(nQty);
                            actualLots = netQty * contractFiltered.LotSize / contractFiltered.LotSize;

                            if (!(netQty > 0))
                            {
                                MessageBox.Show("Net Qty is zero", "Order");
                                return;
                            }


                            //Only multiple of LotSize is allowed for qty

                            var rem = netQty * contractFiltered.LotSize % contractFiltered.LotSize;

                            if (rem != 0)
                            {
                                MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " +
                                                contractFiltered.LotSize, "Admin Position");
                                return;
                            }
                        }
                        else
                        {
                            netQty = Math.Abs(nQty);
                            actualLots = netQty / contractFiltered.LotSize;

                            if (!(netQty > 0))
                            {
                                MessageBox.Show("Net Qty is zero", "Order");
                                return;
                            }


                            //Only multiple of LotSize is allowed for qty

                            var rem = netQty % contractFiltered.LotSize;

                            // A net of 130 with lot size 50 leaves 30 and is refused outright
                            // rather than partly squared off.
                            if (rem != 0)
                            {
                                MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " +
                                                contractFiltered.LotSize, "Admin Position");
                                return;
                            }
                        }
                    }

                    // With several rows selected the market-price box is ticked in the UI, which
                    // also raises chkSqOffMktPrice_CheckedChanged. While that box is enabled every
                    // row goes out at market price, and the box stays ticked afterwards.
                    if (selectedRowsCount > 1 && chkSqOffMktPrice.Enabled)
                    {
                        chkSqOffMktPrice.Checked = true;
                        txtPrice.Enabled = false;
                    }

                    // Market mode sends price 0 with the default MARKET type. The LTP branch is
                    // reached only while the market box is disabled, which happens when the LTP
                    // box is ticked. Anything else becomes a LIMIT order at the typed price.
                    if (chkSqOffMktPrice.Checked && chkSqOffMktPrice.Enabled)
                        price = 0;
                    else if (chkSqOffLTP.Checked && !chkSqOffMktPrice.Enabled)
                    {
                        ordertype1 = "LIMIT";
                        price = md.LastTradePrice/(multiplier*priceFactor);
                    }
                    else
                    {
                        ordertype1= "LIMIT";
                        try
                        {
                            price = Convert.ToDouble(txtPrice.Text.Trim());
                            var tickSize = Math.Round(contractFiltered.TickSize, contractFiltered.Precision);
                            // The tick check uses decimal because double remainders are inexact:
                            // 100.05 % 0.05 is exactly 0 in decimal, while the same remainder in
                            // double can come out slightly non-zero. TickSize is first rounded to
                            // Precision places.
                            if ((decimal)price % (decimal)(tickSize) != decimal.Zero)
                            {
                                MessageBox.Show(
                                    "Enter Price as multiple of tick size of " + tickSize.ToString(),
                                    Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtPrice.Focus();
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Please enter valid Price", Global.AppName);
                            txtPrice.SelectAll();
                            txtPrice.Focus();
                            return;
                        }
                    }

                    // Orders are sent only for a positive quantity; zero reaches the else branch
                    // below.
                    if (netQty > 0)
                    {
                        // Each order is a DAY order with no disclosed quantity or trigger price, 5
                        // percent market protection and REGULAR execution, tagged with
                        // Global.ExeUserOrderId.
                        var orderParams = new PlaceOrderParams
                        {

                            UserOrderId = Global.ExeUserOrderId,
                            ClientId = item.ClientId,
                            InstrumentToken = contractFiltered.Token1,
                            Quantity = netQty,
                            DisclosedQuantity = 0,
                            Price = price,
                            TriggerPrice = 0,
                            MarketProtectionPercentage = 5,
                            Product = productType,
                   	        OrderSide = side,
                            Validity = "DAY",
                            OrderType = ordertype1,
                            ProCli = positionType,
                            ExecType = ExecutionType.REGULAR.ToString()
                        };

                        // Only these seven exchanges set orderParams.Exchange; any other value
                        // leaves it at its initial value.
                        switch ((short)(int)contractFiltered.Exchange)
                        {
                            case (short)(int)Exchange.NSE:
                                orderParams.Exchange = Exchange.NSE.ToString();
                                break;
                            case (short)(int)Exchange.NFO:
                                orderParams.Exchange = Exchange.NFO.ToString();
                                break;
                            case (short)(int)Exchange.CDS:
                                orderParams.Exchange = Exchange.CDS.ToString();
                                break;
                            case (short)(int)Exchange.MCX:
                                orderParams.Exchange = Exchange.MCX.ToString();
                                break;
                            case (short)(int)Exchange.MCXSX:
                                orderParams.Exchange = Exchange.MCXSX.ToString();
                                break;
                            case (short)(int)Exchange.BSE:
                                orderParams.Exchange = Exchange.BSE.ToString();
                                break;
                            case (short)(int)Exchange.BFO:
                                orderParams.Exchange = Exchange.BFO.ToString();
                                break;
                        }

                        // A null or empty order id means the request failed, and the text in
                        // _httpCalls.message gives the reason.
                        var orderId = _main._httpCalls.PlaceOrderRequest(orderParams);
                        if (string.IsNullOrEmpty(orderId))
                            MessageBox.Show(_main._httpCalls.message);
                        // A permissions message is shown even when an order id came back, so with
                        // an empty id it can appear twice.
                        if (_main._httpCalls.message.Contains("Permissons"))
                            MessageBox.Show(_main._httpCalls.message);


                    }
                    else
                    {
                        MessageBox.Show("Square Off can't be performed for Zero holding", Global.AppName);
                    }
                }

            }

        }

        /// <summary>
        /// Opens the position-conversion dialog for exactly one selected row. The row is matched to
        /// its AdminPosition through instrumentList. The side comes from carry-forward or net
        /// quantities, depending on whether the NETWISE view is active. After the dialog closes,
        /// the filter column and text are written back.
        /// </summary>
        private void btnPositionConv_Click(object sender, EventArgs e)
        {
            string productType;
            // _dayOrNetWise is read before any checks and passed to
            // frmConvertPosition.GetInstance.
            _dayOrNetWise = cboPositionType.Text.Trim();
            if (dgvAdminPosition.SelectedRows.Count <= 0) return;

            if (dgvAdminPosition.SelectedRows.Count > 1)
            {
                MessageBox.Show("Position conversion is possible only for single selected row", Global.AppName);
            }
            else
            {
                var row = dgvAdminPosition.SelectedRows[0];
                var productTypeOriginal = row.Cells["productType"].Value.ToString();
                var exchange = row.Cells["ExchangeSeg"].Value.ToString();
                var tradingSymbol = row.Cells["tradingSymbol"].Value.ToString();
                string clientId = row.Cells["clientId"].Value.ToString();
                var token = Convert.ToInt32(row.Cells["Token"].Value);
                productType = row.Cells["productType"].Value.ToString();
                var position = new AdminPosition();

                if (instrumentList.ContainsKey(exchange + "_" + token.ToString()))
                {
                    var list = instrumentList[exchange + "_" + token.ToString()];
                    position = list.Where(item => item.Product == productType && item.ClientId == clientId).FirstOrDefault();
                }
                else
                {
                    return;
                }

                if (position == null)
                    return;
                int netQty, absQty = 0, totalBuyQty = 0, totalSellQty = 0;
                try
                {
                    // All three quantities must parse; a missing or non-numeric cell stops the
                    // handler with a single message.
                    netQty = Convert.ToInt32(row.Cells["NetQty"].Value.ToString());
                    totalBuyQty = Convert.ToInt32(row.Cells["CfBuyQty"].Value.ToString());
                    totalSellQty = Convert.ToInt32(row.Cells["CfSellQty"].Value.ToString());
                }
                catch
                {
                    MessageBox.Show("Cannot fetch net quantity", Global.AppName);
                    return;
                }
                absQty = Math.Abs(netQty);
                var sideLocal = _buy;
                // A flat position has nothing to convert.
                if (netQty == 0)
                {
                    MessageBox.Show("Net Qty value is 0. Position cannot be converted.", Global.AppName);
                    return;
                }

                // In the NETWISE view the side comes from carry-forward quantities, with buy
                // taking priority: CfBuyQty 10 with CfSellQty 5 gives buy. If both are zero, the
                // user is told to use the DayWise view and the combo is moved there.
                if (cboPositionType.Text == "NETWISE")
                {
                    if (totalBuyQty == 0 && totalSellQty == 0)
                    {
                        MessageBox.Show("Convert " + tradingSymbol + " position using DayWise dropdown", Global.AppName);

                        filterColumnNameLocal = null;
                        filterColumnNameLocal = cboFilter.SelectedItem.ToString();
                        filterTextLocal = null;
                        filterTextLocal = txtFilter.Text.Trim();

                        // Changing the index raises cboPositionType_SelectedIndexChanged, which
                        // clicks btnFetchAll. The filter column and text are saved first and
                        // written back afterwards so the same filter is in place after the
                        // refetch.
                        cboPositionType.SelectedIndex = 1;

                        cboFilter.SelectedIndex = cboFilter.FindStringExact(filterColumnNameLocal);
                        txtFilter.Text = filterTextLocal;

                        cboPositionType.Focus();
                        return;
                    }
                    else if (totalBuyQty > 0)
                        sideLocal = _buy;
                    else if (totalSellQty > 0)
                        sideLocal = _sell;
                }
                else
                {
                    // In any other view the side follows the sign of the net quantity, with a
                    // positive net meaning buy.
                    sideLocal = netQty > 0 ? _buy : _sell;
                }

                // The contract is looked up by exchange and trading symbol rather than by token.
                var nc = _main.ReturnContractWithTradingSymbol(exchange, tradingSymbol);
                
                // GetInstance hands back the dialog, which is shown modally and disposed when the
                // using block ends; its result is not used here.
                using (Forms.frmConvertPosition frmCovertPos = Forms.frmConvertPosition.GetInstance(_main, position, nc, _dayOrNetWise))
                {
                    frmCovertPos.PopulateFields(tradingSymbol, position.TradingSymbol, exchange, absQty, productTypeOriginal, sideLocal);
                    DialogResult result1 = frmCovertPos.ShowDialog();
                    
                }

                // The filter is saved and reapplied after the dialog, in the same way as around
                // the view switch above.
                filterColumnNameLocal = null;
                filterColumnNameLocal = cboFilter.SelectedItem.ToString();
                filterTextLocal = null;
                filterTextLocal = txtFilter.Text.Trim();

                cboFilter.SelectedIndex = cboFilter.FindStringExact(filterColumnNameLocal);
                txtFilter.Text = filterTextLocal;
            }
        }

        /// <summary>
        /// Ticking full quantity disables the quantity box, since the whole net position is then
        /// used.
        /// </summary>
        private void chkSqOffQty_CheckedChanged(object sender, EventArgs e)
        {
            txtQty.Enabled = !chkSqOffQty.Checked;
        }

        /// <summary>
        /// The price box is locked when several rows are selected. It is open for a single row when
        /// market price is available but unticked, and otherwise open exactly when market price is
        /// unticked.
        /// </summary>
        private void chkSqOffMktPrice_CheckedChanged(object sender, EventArgs e)
        {
            var selectedRowsCount = dgvAdminPosition.SelectedRows.Count;

            if (selectedRowsCount > 1)
                txtPrice.Enabled = false;
            else if (selectedRowsCount == 1 && chkSqOffMktPrice.Enabled && !chkSqOffMktPrice.Checked)
                txtPrice.Enabled = true;
            else
                txtPrice.Enabled = !chkSqOffMktPrice.Checked;
        }

        /// <summary>
        /// Squares off every row of dataTable, at market price or at LTP, never at a typed price.
        /// Each position comes from ClientWisePosition. Rows missing from market watch, CO or BO
        /// products and zero quantities are skipped with continue.
        /// </summary>
        private void btnSqOffAll_Click(object sender, EventArgs e)
        {
            string side = "B";
            string ordertype1 = "MARKET";

            // One of the two modes must be ticked before anything is sent.
            if (!chkSqOffLTP.Checked && !chkSqOffMktPrice.Checked)
            {
                MessageBox.Show("Please select Square off at market price/Square off at LTP", Global.AppName);
                return;
            }
            if (!chkSqOffLTP.Checked)
            {
                // The confirmation defaults to No, the second button, so pressing Enter alone
                // sends no orders.
                if (
                MessageBox.Show("Confirm Square-Off all orders at market price ?", Global.AppName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            else
            {
                if (MessageBox.Show("Confirm Square-Off all orders at LTP ?", Global.AppName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }

            // Most lookup failures below use return, which stops the whole loop, so later rows are
            // not squared off. Rows before it have already been ordered.
            foreach (DataRow rd1 in dataTable.Rows)
            {
                double price = 0;

                MarketData md;

                var exch = rd1["ExchangeSeg"].ToString();
                var token = Convert.ToInt32(rd1["Token"]);
                string productType = rd1["productType"].ToString();
                var clientId = rd1["clientId"].ToString();
                // Positions are read from ClientWisePosition, keyed first by client id and then by
                // exchange, token and product joined with underscores, such as NSE_1234_ followed
                // by the product.
                if (!ClientWisePosition.ContainsKey(clientId))
                    return;
                var key = exch + "_" + token.ToString() + "_" + productType;
                ClientPosition clientPosition = ClientWisePosition[clientId];
                if (!clientPosition.PositionsMap.ContainsKey(key))
                    return;
                AdminPosition item = clientPosition.PositionsMap[key];

                var exchType = (Exchange)Enum.Parse(typeof(Exchange), exch);
                var symbolId = item.InstrumentToken;

                NewContract filteredNC = null;

                        if (_main.ContractDictionary.ContainsKey(exchType) && _main.ContractDictionary[exchType].ContainsKey(symbolId))
                    filteredNC = _main.ContractDictionary[exchType][symbolId];

                if (filteredNC == null)
                    return;

               
                var hashIndexLocal = exchType.ToString() + "_" + item.InstrumentToken;

                if (_main.DataFeed.PriceUpdates.ContainsKey(hashIndexLocal))
                    md = _main.DataFeed.PriceUpdates[hashIndexLocal];
                else
                {
                    // This is the one lookup failure that moves on to the next row instead of
                    // stopping the loop.
                    MessageBox.Show("First add this scrip" + filteredNC.TrdSymbol + " in the market watch");
                    continue;
                }


                var nQty = 0;

                try
                {
                    nQty = Convert.ToInt32(rd1["NetQty"]);

                }
                catch (Exception)
                {
                    MessageBox.Show("Enter acceptable integer values as quantity.", Global.AppName);
                    return;
                }

                // CO and BO products are compared case-insensitively and skipped, whereas the
                // selected-rows handler stops at them.
                if (item.Product.ToUpper() == "CO" || item.Product.ToUpper() == "BO")
                {
                    continue;
                }

                var netQty = Math.Abs(nQty);
                if (netQty == 0)
                {
                    continue;
                }
                if (nQty != 0)
                    side = nQty > 0 ? _sell : _buy;

                var actualLots = netQty / filteredNC.LotSize;

                if (!(netQty > 0))
                {
                    MessageBox.Show("Net Qty is zero", "Order");
                    return;
                }

                //Only multiple of LotSize is allowed for qty
                var rem = 0;

                if (filteredNC.Exchange == Exchange.MCX)
                {
                    rem = netQty * filteredNC.LotSize % filteredNC.LotSize;

                }
                else
                    rem = netQty % filteredNC.LotSize;

                // A quantity that is not a whole number of lots stops the loop: a net of 130 with
                // lot size 50 ends the run at that row.
                if (rem != 0)
                {
                    MessageBox.Show(string.Format("Quantity must be a multiple of Lot size, " +
                                                  "Lot size = {0}", filteredNC.LotSize), "Admin Position");
                    return;
                }



                // Market mode sends price 0 with the MARKET type. LTP mode converts the feed's
                // scaled LastTradePrice the same way as the selected-rows handler and switches the
                // type to LIMIT.
                if (chkSqOffMktPrice.Checked && chkSqOffMktPrice.Enabled)
                    price = 0;
                else if (chkSqOffLTP.Checked)
                {
                    ordertype1 = "LIMIT";
                    var multiplier = filteredNC.Multiplier > 0 ? filteredNC.Multiplier : 1;
                    price = md.LastTradePrice/(multiplier*Math.Pow(10, filteredNC.Precision));
                }

                var productType1 = rd1["productType"].ToString();
                if (netQty > 0)
                {
                    // Built like the single-row order but without ProCli or ExecType, so those two
                    // properties keep their initial values.
                    var orderParams = new PlaceOrderParams
                    {
                        UserOrderId = Global.ExeUserOrderId,
                        ClientId = item.ClientId,
                        InstrumentToken = filteredNC.Token1,
                        Quantity = netQty,
                        DisclosedQuantity = 0,
                        Price = price,
                        TriggerPrice = 0,
                        MarketProtectionPercentage = 5,
                        Product = productType1,
                        OrderSide = side,
                        Validity = "DAY",
                        OrderType = ordertype1
                    };

                    switch ((short)(int)filteredNC.Exchange)
                    {
                        case (short)(int)Exchange.NSE:
                            orderParams.Exchange = Exchange.NSE.ToString();
                            break;
                        case (short)(int)Exchange.NFO:
                            orderParams.Exchange = Exchange.NFO.ToString();
                            break;
                        case (short)(int)Exchange.CDS:
                            orderParams.Exchange = Exchange.CDS.ToString();
                            break;
                        case (short)(int)Exchange.MCX:
                            orderParams.Exchange = Exchange.MCX.ToString();
                            break;
                        case (short)(int)Exchange.MCXSX:
                            orderParams.Exchange = Exchange.MCXSX.ToString();
                            break;
                        case (short)(int)Exchange.BSE:
                            orderParams.Exchange = Exchange.BSE.ToString();
                            break;
                        case (short)(int)Exchange.BFO:
                            orderParams.Exchange = Exchange.BFO.ToString();
                            break;
                    }

                    // Only an empty order id is reported here; no permissions text is checked.
                    var orderId = _main._httpCalls.PlaceOrderRequest(orderParams);
                    if (string.IsNullOrEmpty(orderId))
                        MessageBox.Show(_main._httpCalls.message);
                }

            }
        }

        /// <summary>
        /// LTP and market price exclude each other: ticking LTP disables the market box and clears
        /// and locks the price box. Unticking it re-enables the market box. The cleared price box
        /// opens only when market price is unticked and exactly one row is selected.
        /// </summary>
        private void chkSqOffLTP_CheckedChanged(object sender, EventArgs e)
        {
            var selectedRowsCount = dgvAdminPosition.SelectedRows.Count;
            if (chkSqOffLTP.Checked)
            {
                chkSqOffMktPrice.Enabled = false;
                txtPrice.Clear();
                txtPrice.Enabled = false;
            }
            else
            {
                chkSqOffMktPrice.Enabled = true;
                if (chkSqOffMktPrice.Checked)
                {
                    txtPrice.Clear();
                    txtPrice.Enabled = false;
                }
                else
                {
                    if (selectedRowsCount == 1)
                    {
                        txtPrice.Clear();
                        txtPrice.Enabled = true;
                    }
                    else
                        txtPrice.Enabled = false;
                }

            }
        }

        private void CtlAdminPosition_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Right-click shows the context menu. Below the last row, but not on a header, the menu
        /// appears with square-off and CSV export disabled. On a cell the row is selected and its
        /// index stored in _mRowIndex. Other parts of a row read the first row's exchange only to
        /// confirm it is non-empty.
        /// </summary>
        private void dgvAdminPosition_MouseUp(object sender, MouseEventArgs e)
        {

            if (e.Button != System.Windows.Forms.MouseButtons.Right || dgvAdminPosition.RowCount < 0)
                return;

            string exchange;
            var hitTest = dgvAdminPosition.HitTest(e.X, e.Y);
            if (hitTest.RowIndex < 0)
            {
                if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                    return;
                ctmSquareOff.Enabled = false;
                ctmWriteToCsv.Enabled = false;
                cmsAdminPosition.Show(dgvAdminPosition, Cursor.Position);
            }
            else
            {
                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    exchange = dgvAdminPosition.Rows[hitTest.RowIndex].Cells["ExchangeSeg"].Value.ToString();
                    _mRowIndex = hitTest.RowIndex;
                    dgvAdminPosition.Rows[_mRowIndex].Selected = true;

                }
                else
                {
                    exchange = dgvAdminPosition.Rows[0].Cells["ExchangeSeg"].Value.ToString();
                }
                if (string.IsNullOrEmpty(exchange))
                    return;

                ctmSquareOff.Enabled = true;
                ctmWriteToCsv.Enabled = true;
                cmsAdminPosition.Show(dgvAdminPosition, Cursor.Position);
            }
        }

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through, so no sign or decimal
            // point can be typed into the quantity box.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// Up and Down arrows step the price box by one tick for the single selected row, after
        /// snapping to the tick grid. With tick 0.05, 100.07 goes up to 100.10 and down to 100.05,
        /// 100.05 goes down to 100.00, and 0 does not go below 0.
        /// </summary>
        private void txtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            int selectedRowsCount = dgvAdminPosition.SelectedRows.Count;

            if (selectedRowsCount != 1) return;

            foreach (DataGridViewRow dr1 in dgvAdminPosition.SelectedRows)
            {
                var exch = dr1.Cells["ExchangeSeg"].Value.ToString();
                var token = Convert.ToInt32(dr1.Cells["Token"].Value);
                string productType = dr1.Cells["productType"].Value.ToString();
                var clientId = dr1.Cells["clientId"].Value.ToString();
                // The position is looked up through ClientWisePosition only to reach its
                // contract's tick size and precision.
                if (!ClientWisePosition.ContainsKey(clientId))
                    return;
                var key = exch + "_" + token.ToString() + "_" + productType;
                ClientPosition clientPosition = ClientWisePosition[clientId];
                if (!clientPosition.PositionsMap.ContainsKey(key))
                    return;
                AdminPosition item = clientPosition.PositionsMap[key];
                if (item == null)
                    return;

                var exchType = (Exchange)Enum.Parse(typeof(Exchange), item.Exchange);
                var symbolId = item.InstrumentToken;
                NewContract contractFiltered = null;
                if (_main.ContractDictionary.ContainsKey(exchType) && _main.ContractDictionary[exchType].ContainsKey(symbolId))
                    contractFiltered = _main.ContractDictionary[exchType][symbolId];
                if (contractFiltered == null)
                    return;


                var txt = sender as TextBox;

                if (txt == null) return;

                try
                {
                    contractFiltered.Multiplier = contractFiltered.Multiplier > 0 ? contractFiltered.Multiplier : 1;
                    if (string.IsNullOrEmpty(txt.Text))
                    {
                        // An empty box is treated as 0 and written back, so Up from a blank box
                        // gives one tick.
                        txt.Text = "0";
                    }
                    var qty = Convert.ToDecimal(txt.Text.Trim());
                    var priceFactor = Math.Pow(10, contractFiltered.Precision);

                    var multipleOftickSize = Math.Round(contractFiltered.TickSize, contractFiltered.Precision);
                    var remx = qty % multipleOftickSize;

                    switch (e.KeyCode)
                    {
                        case Keys.Up:
                            if (qty % multipleOftickSize != 0)
                            {
                                qty = qty - remx;
                            }
                            qty = qty + multipleOftickSize;
                            txt.Text = qty.ToString();
                            break;
                        case Keys.Down:
                            if (qty > 0)
                            {
                                if (qty % multipleOftickSize != 0)
                                {
                                    qty = qty - remx;
                                    txt.Text = qty.ToString();
                                    break;
                                }
                                qty = qty - multipleOftickSize;
                            }
                            txt.Text = qty.ToString();
                            break;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Typing in the users combo runs the prefix search below.
        /// </summary>
        private void cboUsers_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;


            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Prefix auto-complete for a combo box. FindString looks for the first item that starts
        /// with the text typed so far, and a match is selected with its completed remainder
        /// highlighted. For example, with items ADMIN1 and ALPHA, typing A selects ADMIN1 with
        /// DMIN1 highlighted, and typing L then searches AL and selects ALPHA.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {

            // Backspace with the caret at or before the first character clears the text. The key
            // is not marked handled, so the normal backspace still runs afterwards.
            if (e.KeyChar == 8)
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

                    string strx = "";
                    // With nothing highlighted the character is appended to the whole text.
                    // Otherwise it replaces the highlighted tail, keeping only the text before
                    // SelectionStart.
                    if (xcb.SelectionLength == 0)
                    {
                        strx = xcb.Text + e.KeyChar;
                    }
                    else
                    {
                        strx = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
                    }

                    int indexx = xcb.FindString(strx);

                    // The key is marked handled whether or not an item matches, so a character
                    // that matches no item is dropped instead of being typed.
                    if (indexx != -1)
                    {
                        xcb.SelectedText = "";
                        xcb.SelectedIndex = indexx;

                        xcb.SelectionStart = strx.Length;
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
        #region code to FetchAll Rows
        /// <summary>
        /// Any change of position view refetches by clicking btnFetchAll.
        /// </summary>
        private void cboPositionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnFetchAll.PerformClick();
        }
        #endregion Fetch All

    }
}
