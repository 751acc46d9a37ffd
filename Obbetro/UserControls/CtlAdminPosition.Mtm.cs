/*
 * Keeps a grid of per-client admin positions and their mark-to-market (MTM) figures current as
 * position updates and price ticks arrive. A position update goes through UpdateAdminPosition to
 * DisplayPosition. That step writes or refreshes a row in dataTable, seeds the shared MTM
 * dictionaries, records the position in instrumentList and subscribes its instrument to the market
 * feed; filterData then copies the row into the active filter table. A price tick goes through
 * UpdateLtpPosition to calculateMTM, which rewrites the price and profit columns of the row in
 * whichever table is shown. It also moves the per-client and overall totals by the change in that
 * position's mtm. UpdateAdminPosition, DisplayPosition and UpdateLtpPosition re-post themselves
 * with BeginInvoke when called off the UI thread, so their table and dictionary edits run on that
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    public partial class CtlAdminPosition : UserControl
    {
        /// <summary>
        /// Applies one price tick to one position's row: it finds the contract and the row by the
        /// composite key, then hands the work to calculateMTM.
        /// </summary>
        private void UpdateLtpPosition(AdminPosition adminPosition, int ltp, int prevClose)
        {
            // When called from a feed thread, the call is queued on the UI thread and this call
            // returns at once, so the DataTable is only touched from the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateLtpPosition(adminPosition, ltp, prevClose)));
                return;
            }
            // Chooses the table that is on screen. With no filter it is dataTable, with one filter
            // it is dtFilter, and with the second-level filter it is rowFilter. Filter tables hold
            // their own row copies, so while a filter is active only the filtered copy gets the
            // new price.
            DataTable dt = new DataTable();
            if (!Filterflag)
            {
                dt = this.dataTable;
            }
            else
            {
                if (!rowFilterflag)
                {
                    dt = this.dtFilter;
                }
                else
                {
                    dt = this.rowFilter;
                }

            }
            // Rows.Find throws unless the table has a primary key, so the key column is set on the
            // chosen table before the lookup.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["primaryKey"] };

            this.dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["primaryKey"] };
            DataRow dtrow = null;
            DataRow dtrowClientTotalMTM = null;
            string exchange = adminPosition.Exchange;
            Exchange myExch = (Exchange)Enum.Parse(typeof(Exchange), exchange);

            int instrumentToken = adminPosition.InstrumentToken;
            string clientId = adminPosition.ClientId;
            string product = adminPosition.Product;
            NewContract contract = null;
            // Both dictionary levels are checked first, so an unknown exchange or token leaves
            // contract null instead of throwing.
            if (_main.ContractDictionary.ContainsKey(myExch) && _main.ContractDictionary[myExch].ContainsKey(instrumentToken))
            {
                contract = _main.ContractDictionary[myExch][instrumentToken];
                if (_main.ContractDictionary.ContainsKey(myExch) && _main.ContractDictionary[myExch].ContainsKey(instrumentToken))
                    contract = _main.ContractDictionary[myExch][instrumentToken];
            }
            // A tick for an instrument missing from the contract list is dropped without touching
            // any row.
            if (contract == null) return;
            string format = contract.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";

            // The key has the same clientId_product_exchange_token shape that DisplayPosition
            // stores in primaryKey. A tick for a position not yet shown, or filtered out of the
            // current view, finds no row and is ignored.
            dtrow = dt.Rows.Find(clientId + "_" + product + "_" + myExch.ToString() + "_" + instrumentToken.ToString());
            if (dtrow == null) return;
            if (dt.Rows.IndexOf(dtrow) < 0) return;
            calculateMTM(dtrow, contract, adminPosition, ltp, prevClose, clientId);
        }
        /// <summary>
        /// Returns the MTM total for the current view by summing the mtm values cached on the
        /// AdminPosition objects in instrumentList, not the grid cells.
        /// </summary>
        private decimal filterMTM()
        {
            if (Filterflag)
            {
                if (cboFilter.SelectedItem != null)
                {
                    // Lower-cases the filter caption and strips every non-alphanumeric character,
                    // so "Client Id" becomes "clientid" and "Trading Symbol" becomes
                    // "tradingsymbol".
                    string value = Regex.Replace(cboFilter.SelectedItem.ToString().ToLower(), "[^0-9a-zA-Z]+", "");

                    // Each branch keeps positions whose field starts with the filter text, in an
                    // ordinal-free default StartsWith comparison, and sums their mtm. With a
                    // filter on but an unmatched caption or no selection, MTM keeps its previous
                    // value.
                    if (value == "clientid")
                    {
                        MTM = instrumentList.SelectMany(p => p.Value.Where(pa => pa.ClientId.StartsWith(txtFilter.Text))).Sum(item => item.mtm);
                    }
                    if (value == "product")
                    {
                        MTM = instrumentList.SelectMany(p => p.Value.Where(pa => pa.Product.StartsWith(txtFilter.Text))).Sum(item => item.mtm);
                    }
                    if (value == "tradingsymbol")
                    {
                        MTM = instrumentList.SelectMany(p => p.Value.Where(pa => pa.TradingSymbol.StartsWith(txtFilter.Text))).Sum(item => item.mtm);
                    }
                    if (value == "segment")
                    {
                        MTM = instrumentList.SelectMany(p => p.Value.Where(pa => pa.Exchange.StartsWith(txtFilter.Text))).Sum(item => item.mtm);
                    }
                }
            }
            else
            {
                // Without a filter, the result is the sum over every instrument list of every
                // position's mtm.
                MTM = instrumentList.Sum(item => item.Value.Sum(val => val.mtm));
            }
            return MTM;
        }
        /// <summary>
        /// Rewrites LastTradedPrice, MarkToMarket, RealizedM2M, UnRealizedM2M and PreviousClose on
        /// the row. It stores the new MTM on adminPosition and shifts the per-client and overall
        /// totals by the change since the last computation.
        /// </summary>
        private void calculateMTM(DataRow dtrow, NewContract contract, AdminPosition adminPosition, int ltp, int prevClose, string clientId)
        {
            string format = contract.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";
            // Raw prices are integers scaled by Multiplier and 10^Precision. For example, ltp
            // 123450 with Multiplier 1 and Precision 2 becomes 1234.50, rounded through the format
            // string.
            dtrow["LastTradedPrice"] = (Convert.ToDecimal(string.Format(format, ltp / (contract.Multiplier * Math.Pow(10, contract.Precision)))));
            double mtm = 0d;
            double ltp_ = Convert.ToDouble(dtrow["LastTradedPrice"] != System.DBNull.Value ? dtrow["LastTradedPrice"] : 0);
            // PreviousClose is read here before this call overwrites it further down, so the
            // fallback price is the close stored by the previous tick; a row that has never had
            // one reads DBNull and gives 0.
            double prevClose_ = Convert.ToDouble(dtrow["PreviousClose"] != System.DBNull.Value ? dtrow["PreviousClose"] : 0);
            // MCX amounts are scaled by lot size times trading_unit_factor. Other exchanges are
            // scaled by contract.Multiplier, which DisplayPosition has already forced to at least
            // 1.
            if (contract.Exchange == Exchange.MCX)
            {
                if (contract != null)
                {
                    double trdUnits = contract.LotSize * contract.trading_unit_factor;
                    // A zero unit factor or lot size would zero every amount, so 1 is used in its
                    // place.
                    if (trdUnits == 0) trdUnits = 1;
                    double bAmount = 0;
                    double sAmount = 0;
                    bAmount = Convert.ToDouble(dtrow["overallBuyAvgPrice"] != System.DBNull.Value ? dtrow["overallBuyAvgPrice"] : 0) * Convert.ToInt32(dtrow["NetBuyQty"] != System.DBNull.Value ? dtrow["NetBuyQty"] : 0) * trdUnits;
                    sAmount = Convert.ToDouble(dtrow["overallSellAvgPrice"] != System.DBNull.Value ? dtrow["overallSellAvgPrice"] : 0) * Convert.ToInt32(dtrow["NetSellQty"] != System.DBNull.Value ? dtrow["NetSellQty"] : 0) * trdUnits;
                    // MTM is the cash already exchanged plus the open quantity valued at the live
                    // price, or at the previous close when the live price is 0.
                    if (ltp_ != 0)
                        mtm = (sAmount - bAmount) + ((Convert.ToInt32(dtrow["NetQty"] != System.DBNull.Value ? dtrow["NetQty"] : 0) * ltp_) * trdUnits);
                    else
                        mtm = (sAmount - bAmount) + ((Convert.ToInt32(dtrow["NetQty"] != System.DBNull.Value ? dtrow["NetQty"] : 0) * prevClose_) * trdUnits);
                }
            }
            else
            {
                double bAmount = 0;
                double sAmount = 0;
                bAmount = Convert.ToDouble(dtrow["overallBuyAvgPrice"] != System.DBNull.Value ? dtrow["overallBuyAvgPrice"] : 0) * Convert.ToInt32(dtrow["NetBuyQty"] != System.DBNull.Value ? dtrow["NetBuyQty"] : 0);
                sAmount = Convert.ToDouble(dtrow["overallSellAvgPrice"] != System.DBNull.Value ? dtrow["overallSellAvgPrice"] : 0) * Convert.ToInt32(dtrow["NetSellQty"] != System.DBNull.Value ? dtrow["NetSellQty"] : 0);
                // Worked case with Multiplier 1: buy average 100 on 10 units gives 1000, and sell
                // average 105 on 4 units gives 420. NetQty 6 at ltp 110 then gives (420 - 1000) +
                // 6 * 110 = 80.
                if (ltp_ != 0)
                    mtm = ((sAmount - bAmount) * contract.Multiplier) + (Convert.ToInt32(dtrow["NetQty"] != System.DBNull.Value ? dtrow["NetQty"] : 0) * ltp_) * contract.Multiplier;
                else
                    mtm = ((sAmount - bAmount) * contract.Multiplier) + (Convert.ToInt32(dtrow["NetQty"] != System.DBNull.Value ? dtrow["NetQty"] : 0) * prevClose_) * contract.Multiplier;
            }
            string mtmString = string.Format(format, mtm);
            // The old value is kept so the running totals can be moved by the difference alone
            // rather than re-summed.
            decimal oldAdmMTmVal = adminPosition.mtm;
            adminPosition.mtm = Convert.ToDecimal(mtm);
            // When the MTM display setting is off, the MarkToMarket column shows the last traded
            // price instead.
            if (_main.AppSettings.PositionSettings.MTM)
            {
                dtrow["MarkToMarket"] = (Convert.ToDecimal(mtmString));
            }
            else
            {
                dtrow["MarkToMarket"] = dtrow["LastTradedPrice"];
            }
            double buyAvgAmt = Convert.ToDouble(dtrow["overallBuyAvgPrice"] != System.DBNull.Value ? dtrow["overallBuyAvgPrice"] : 0);
            double sellAvgAmt = Convert.ToDouble(dtrow["overallSellAvgPrice"] != System.DBNull.Value ? dtrow["overallSellAvgPrice"] : 0);
            // Realised profit is the per-unit spread between the average sell and average buy
            // prices, applied to the quantity that has been closed.
            double mtmPerUnit = sellAvgAmt - buyAvgAmt;
            int netQty = Convert.ToInt32(dtrow["NetBuyQty"] != System.DBNull.Value ? dtrow["NetBuyQty"] : 0) - Convert.ToInt32(dtrow["NetSellQty"] != System.DBNull.Value ? dtrow["NetSellQty"] : 0);
            double realizeMTM = 0;
            // If net long or flat, the sold quantity is the closed part; if net short, the bought
            // quantity is. From the example above, netQty 6 gives 4 * (105 - 100) = 20 realised,
            // and UnRealizedM2M then becomes 80 - 20 = 60.
            if (netQty >= 0)
            {
                realizeMTM = Convert.ToInt32(dtrow["NetSellQty"] != System.DBNull.Value ? dtrow["NetSellQty"] : 0) * (mtmPerUnit);

            }
            else
            {
                realizeMTM = Convert.ToInt32(dtrow["NetBuyQty"] != System.DBNull.Value ? dtrow["NetBuyQty"] : 0) * (mtmPerUnit);
            }
            dtrow["RealizedM2M"] = Convert.ToDouble(string.Format(format, (realizeMTM * contract.Multiplier)));
            // Unrealised is derived from the two cells just written, so it follows whatever
            // MarkToMarket holds, price or MTM.
            dtrow["UnRealizedM2M"] = Convert.ToDouble(string.Format(format, (Convert.ToDouble(dtrow["MarkToMarket"] != System.DBNull.Value ? dtrow["MarkToMarket"] : 0) - Convert.ToDouble(dtrow["RealizedM2M"] != System.DBNull.Value ? dtrow["RealizedM2M"] : 0))));
            dtrow["PreviousClose"] = Convert.ToDecimal(string.Format(format, (prevClose / (contract.Multiplier * Math.Pow(10, contract.Precision)))));
            // This key has the exchange_token_product shape that DisplayPosition seeds in
            // MTMPerClient. Only keys seeded there are updated; others are skipped.
            string keyName = adminPosition.Exchange + "_" + adminPosition.InstrumentToken.ToString() + "_" + adminPosition.Product;
            if (_main.MTMPerClient.ContainsKey(clientId) && _main.MTMPerClient[clientId].ContainsKey(keyName))
            {
                _main.MTMPerClient[clientId][keyName] = Convert.ToDecimal(mtmString);
            }
            // The client total moves by the change in this position's mtm. For example, a previous
            // mtm of 50, a new one of 80 and a total of 200 give 230. The overall total for all
            // clients moves by the same 30.
            if (_main.ClientCummulativeMTMDicAdmin.ContainsKey(adminPosition.ClientId))
            {
                decimal oldMTMSum = _main.ClientCummulativeMTMDicAdmin[clientId];
                decimal newMTMSum = oldMTMSum + (adminPosition.mtm - oldAdmMTmVal);
                _main.ClientCummulativeMTMDicAdmin[clientId] = newMTMSum;

                mtmSumOverAllForAllClients += (newMTMSum - oldMTMSum);
            }
            else
            {
                // A client first seen here starts at 0, so its total becomes the full new mtm
                // minus the old, and that amount is added to the overall total.
                _main.ClientCummulativeMTMDicAdmin.Add(clientId, 0.0m);
                _main.ClientCummulativeMTMDicAdmin[clientId] = (adminPosition.mtm - oldAdmMTmVal);
                mtmSumOverAllForAllClients += _main.ClientCummulativeMTMDicAdmin[clientId];
            }
        }
        /// <summary>
        /// Recomputes a client's total from scratch as the sum of the given per-instrument MTM
        /// dictionary, unlike the delta update in calculateMTM, and then refreshes the M2M label.
        /// </summary>
        private void CummulativeMTMCalculation(string clientId, Dictionary<string, decimal> ClientMTMDic)
        {
            Dictionary<string, decimal> mtmDic = ClientMTMDic;

            decimal cummulatedMTM = mtmDic.Values.Sum();

            if (_main.ClientCummulativeMTMDicAdmin.ContainsKey(clientId))
                _main.ClientCummulativeMTMDicAdmin[clientId] = cummulatedMTM;
            else
                _main.ClientCummulativeMTMDicAdmin.Add(clientId, cummulatedMTM);

            if (Filterflag)
            {
                if (cboFilter.SelectedItem != null)
                {
                    // The client figure is shown only when the caption is exactly "Client Id" and
                    // the filter text is a whole client id already present. Any other filter shows
                    // the grand total, and a filter with no selection leaves the label unchanged.
                    if (cboFilter.SelectedItem.ToString() == "Client Id" && _main.ClientCummulativeMTMDicAdmin.ContainsKey(txtFilter.Text))
                    {
                        txtM2M.Text = "Client M2M : " + String.Format("{0:0.00}", _main.ClientCummulativeMTMDicAdmin[txtFilter.Text]);
                    }
                    else
                    {
                        txtM2M.Text = "Total M2M : " + String.Format("{0:0.00}", _main.ClientCummulativeMTMDicAdmin.Values.Sum());
                    }
                }
            }
            else
            {
                // An exception while summing is swallowed, leaving the label with its previous
                // text.
                try
                {
                    txtM2M.Text = "Total M2M : " + String.Format("{0:0.00}", _main.ClientCummulativeMTMDicAdmin.Values.Sum());
                }
                catch (Exception)
                {

                }
            }
        }
        /// <summary>
        /// Marshals to the UI thread, builds or refreshes the main row, and mirrors that row into
        /// the active filter table only while a filter is on.
        /// </summary>
        private void UpdateAdminPosition(AdminPosition position)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateAdminPosition(position)));
                return;
            }
            object[] rowArrayFromMain = DisplayPosition(position);
            // A null result means the contract was unknown or the call was re-queued, so nothing
            // is mirrored.
            if (rowArrayFromMain != null)
            {
                if (Filterflag) filterData(rowArrayFromMain);
            }
        }

        /// <summary>
        /// Replaces this position's copy in the visible filter table. The old copy is always
        /// removed, and the new one is inserted at the top only when it still matches, so a
        /// position that stops matching drops out of the view.
        /// </summary>
        private void filterData(object[] rowArray)
        {
            if (!this.rowFilterflag)
            {
                if (this.cboFilter.SelectedItem != null)
                {
                    // A fresh row from the filter table is needed because a row belongs to one
                    // table; ItemArray copies the values across by column order.
                    DataRow dr = this.dtFilter.NewRow();
                    dr.ItemArray = rowArray;

                    // Index 37 holds the primaryKey value, index 1 the client id, index 3 the
                    // exchange segment, index 8 the product and index 22 the trading symbol, all
                    // by position in the main table's column order.
                    DataRow dtr = dtFilter.Rows.Find(rowArray[37].ToString());

                    if (dtr != null)
                        dtFilter.Rows.Remove(dtr);


                    // An empty filter text matches nothing, so the row is removed and not
                    // re-added.
                    if (cboFilter.SelectedItem.ToString() == "Client Id" && !string.IsNullOrEmpty(txtFilter.Text))
                    {
                        if (rowArray[1].ToString().StartsWith(txtFilter.Text))
                        {
                            dtFilter.Rows.InsertAt(dr, 0);
                        }
                    }
                    if (cboFilter.SelectedItem.ToString() == "Product" && !string.IsNullOrEmpty(txtFilter.Text))
                    {
                        if (rowArray[8].ToString().StartsWith(txtFilter.Text))
                        {
                            dtFilter.Rows.InsertAt(dr, 0);
                        }
                    }
                    if (cboFilter.SelectedItem.ToString() == "Segment" && !string.IsNullOrEmpty(txtFilter.Text))
                    {
                        if (rowArray[3].ToString().StartsWith(txtFilter.Text))
                        {
                            dtFilter.Rows.InsertAt(dr, 0);
                        }
                    }
                    if (cboFilter.SelectedItem.ToString() == "Trading Symbol" && !string.IsNullOrEmpty(txtFilter.Text))
                    {
                        if (rowArray[22].ToString().StartsWith(txtFilter.Text))
                        {
                            dtFilter.Rows.InsertAt(dr, 0);
                        }
                    }
                }
            }
            else
            {
                if (cbofilter2.SelectedItem != null)
                {
                    DataRow dr = this.rowFilter.NewRow();
                    dr.ItemArray = rowArray;
                    // With the second-level filter, the row must first pass the first filter.
                    // checkFilterText also refreshes dtFilter as a side effect, and rowFilter is
                    // touched only when that check passes.
                    bool ifFeedMatchesFilter = checkFilterText(rowArray);
                    if (ifFeedMatchesFilter)
                    {
                        DataRow dtr = rowFilter.Rows.Find(rowArray[37].ToString());
                        if (dtr != null) rowFilter.Rows.Remove(dtr);
                        if (cbofilter2.SelectedItem.ToString() == "Client Id" && !string.IsNullOrEmpty(txtfilter2.Text))
                        {
                            if (rowArray[1].ToString().StartsWith(txtfilter2.Text))
                            {
                                this.rowFilter.Rows.InsertAt(dr, 0);
                            }
                        }
                        if (cbofilter2.SelectedItem.ToString() == "Product" && !string.IsNullOrEmpty(txtfilter2.Text))
                        {
                            if (rowArray[8].ToString().StartsWith(txtfilter2.Text))
                            {
                                this.rowFilter.Rows.InsertAt(dr, 0);
                            }
                        }
                        if (cbofilter2.SelectedItem.ToString() == "Segment" && !string.IsNullOrEmpty(txtfilter2.Text))
                        {
                            if (rowArray[3].ToString().StartsWith(txtfilter2.Text))
                            {
                                this.rowFilter.Rows.InsertAt(dr, 0);
                            }
                        }
                        if (cbofilter2.SelectedItem.ToString() == "Trading Symbol" && !string.IsNullOrEmpty(txtfilter2.Text))
                        {
                            if (rowArray[22].ToString().StartsWith(txtfilter2.Text))
                            {
                                this.rowFilter.Rows.InsertAt(dr, 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests a row against the first-level filter and keeps dtFilter in step: it removes any
        /// existing copy, and re-inserts at the top and returns true only on a match. cboFilter
        /// must have a selection, since SelectedItem is dereferenced unchecked.
        /// </summary>
        private bool checkFilterText(object[] rowArray)
        {
            DataRow dr = dtFilter.NewRow();
            dr.ItemArray = rowArray;
            // The key is set before Find because Rows.Find throws on a table without a primary
            // key.
            dtFilter.PrimaryKey = new DataColumn[] { dtFilter.Columns["primaryKey"] };

            DataRow dtr = dtFilter.Rows.Find(rowArray[37].ToString());

            if (dtr != null)
                dtFilter.Rows.Remove(dtr);


            if (cboFilter.SelectedItem.ToString() == "Client Id" && !string.IsNullOrEmpty(txtFilter.Text))
            {
                if (rowArray[1].ToString().StartsWith(txtFilter.Text))
                {
                    dtFilter.Rows.InsertAt(dr, 0);
                    return true;
                }
            }
            if (cboFilter.SelectedItem.ToString() == "Product" && !string.IsNullOrEmpty(txtFilter.Text))
            {
                if (rowArray[8].ToString().StartsWith(txtFilter.Text))
                {
                    dtFilter.Rows.InsertAt(dr, 0);
                    return true;
                }
            }
            if (cboFilter.SelectedItem.ToString() == "Segment" && !string.IsNullOrEmpty(txtFilter.Text))
            {
                if (rowArray[3].ToString().StartsWith(txtFilter.Text))
                {
                    dtFilter.Rows.InsertAt(dr, 0);
                    return true;
                }
            }
            if (cboFilter.SelectedItem.ToString() == "Trading Symbol" && !string.IsNullOrEmpty(txtFilter.Text))
            {
                if (rowArray[22].ToString().StartsWith(txtFilter.Text))
                {
                    dtFilter.Rows.InsertAt(dr, 0);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Appends an empty grid row and returns the last row in the grid as the one just added.
        /// </summary>
        private DataGridViewRow CreateNewGridRow()
        {
            dgvAdminPosition.Rows.Add(new DataGridViewRow());
            int newRowIndex = dgvAdminPosition.Rows.Count - 1;
            DataGridViewRow rowToReturn = dgvAdminPosition.Rows[newRowIndex];
            return rowToReturn;
        }

        /// <summary>
        /// Gives the MCX trading unit per lot from the quantity unit, price unit and price
        /// quotation.
        /// </summary>
        private double ReturnTradingUnitForMCX(NewContract newcontract)
        {
            int unitConversionfactor = 0;
            // Kilograms count as 1000 and metric tonnes as 1000000, with grams, barrels, mmBtu and
            // any unknown unit counted as 1, so units are compared in grams.
            if (newcontract.qty_unit == "KGS")
                unitConversionfactor = 1000;
            else if (newcontract.qty_unit == "GRMS")
                unitConversionfactor = 1;
            else if (newcontract.qty_unit == "BBL" || newcontract.qty_unit == "mmBtu")
                unitConversionfactor = 1;
            else if (newcontract.qty_unit == "MT")
                unitConversionfactor = 1000000;
            else
                unitConversionfactor = 1;

            int priceConversionfactor = 0;
            if (newcontract.price_units == "KGS")
                priceConversionfactor = 1000;
            else if (newcontract.price_units == "GRMS")
                priceConversionfactor = 1;
            else if (newcontract.price_units == "BBL" || newcontract.price_units == "mmBtu")
                priceConversionfactor = 1;
            else if (newcontract.price_units == "MT")
                priceConversionfactor = 1000000;
            else
                priceConversionfactor = 1;

            double price_quotation = 0;
            price_quotation = newcontract.price_quotation;

            // Dividing by LotSize afterwards cancels it, so the result is unit factor / (price
            // factor * quotation). For example, KGS quantity against a GRMS price quoted per 10
            // gives 1000 / (1 * 10) = 100. The division is in double, so a zero quotation gives
            // infinity or NaN instead of an exception.
            double trdUnits = ((newcontract.LotSize * unitConversionfactor) / (priceConversionfactor * price_quotation));
            return trdUnits / newcontract.LotSize;
        }

        /// <summary>
        /// Builds or refreshes the main-table row for one position and returns its values for
        /// filterData. When called off the UI thread it re-queues itself and returns null, so that
        /// caller gets nothing to mirror.
        /// </summary>
        private object[] DisplayPosition(AdminPosition adminPosition)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => DisplayPosition(adminPosition)));
                return null;
            }
            {
                DataRow dr = this.dataTable.NewRow();
                NewContract contract = null;
                int instrumentToken = adminPosition.InstrumentToken;
                string exchange = adminPosition.Exchange;
                Exchange myExch = (Exchange)Enum.Parse(typeof(Exchange), exchange);
                string product = adminPosition.Product;
                string clientId = adminPosition.ClientId;
                string strkeydic = exchange + "_" + instrumentToken.ToString();
                if (_main.ContractDictionary.ContainsKey(myExch) && _main.ContractDictionary[myExch].ContainsKey(instrumentToken))
                {
                    contract = _main.ContractDictionary[myExch][instrumentToken];
                }
                // Positions whose contract is not loaded are not shown.
                if (contract == null) return null;// if contract value is null, return null. 

                // This writes back to the shared contract, so every later division by Multiplier
                // here and in calculateMTM uses at least 1.
                contract.Multiplier = contract.Multiplier > 0 ? contract.Multiplier : 1;
                string strike;
                if (contract.Exchange == Exchange.MCX)
                {
                    strike = contract.Strike.ToString();
                }
                else
                {
                    // Non-MCX strikes are stored scaled like prices and are unscaled here. The
                    // invariant culture is used so the later Convert.ToDecimal sees a dot decimal
                    // separator.
                    strike = (Math.Round(contract.Strike / (contract.Multiplier * Math.Pow(10, contract.Precision)), contract.Precision)).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                string primarykey = adminPosition.ClientId + "_" + adminPosition.Product + "_" + adminPosition.Exchange + "_" + adminPosition.InstrumentToken.ToString();

                // The feed is subscribed once per exchange_token key, however many clients or
                // products hold that instrument.
                if (!subscribedList.Contains(strkeydic))
                {
                    subscribedList.Add(strkeydic);
                    SubscribeForMarketFeed(strkeydic, contract.Exchange, contract.Token1);
                }

                int rowCount = this.dataTable.Rows.Count;
                // An existing row is edited in place; otherwise a detached new row is filled and
                // is attached below only the first time its key is seen.
                dr = this.dataTable.Rows.Find(clientId + "_" + product + "_" + myExch.ToString() + "_" + instrumentToken.ToString());

                if (dr == null)
                {
                    dr = this.dataTable.NewRow();
                }
                double lotSize = 1;
                if (contract.Exchange == Exchange.NFO)
                {
                    lotSize = contract.LotSize;
                }
                double totalAmtBuy = 0;
                double totalAmtSell = 0;
                int nBq = 0, nSq = 0;
                // The day-wise view uses only today's trades; any other view adds the
                // carried-forward amounts and quantities.
                if (cboPositionType.Text.ToLower() == _dayWise)
                {
                    totalAmtBuy = adminPosition.BuyAmount;
                    totalAmtSell = adminPosition.SellAmount;
                    nBq = adminPosition.BuyQty;
                    nSq = adminPosition.SellQty;
                }
                else
                {
                    totalAmtBuy = adminPosition.BuyAmount + adminPosition.CfBuyAmount;
                    totalAmtSell = adminPosition.SellAmount + adminPosition.CfSellAmount;
                    nBq = adminPosition.BuyQty + adminPosition.CfBuyQty;
                    nSq = adminPosition.SellQty + adminPosition.CfSellQty;
                }

                string precision = contract.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";

                string exchangeVal = adminPosition.Exchange;
                dr["ExchangeSeg"] = exchangeVal;
                dr["clientId"] = adminPosition.ClientId;
                dr["accountId"] = _main._httpCalls.loginId;
                dr["pro/cli"] = adminPosition.ProCli;

                // Cash segments show the contract series as the instrument type, and derivative
                // segments show the instrument name.
                if (exchangeVal == "NSE" || exchangeVal == "BSE")
                    dr["instruType"] = contract.Series;
                else
                    dr["instruType"] = contract.InstName;

                dr["symbol"] = contract.Symbol;
                dr["expiry"] = contract.expiry_string; ;
                // Strike and option type are filled only for instruments whose name starts with
                // "OPT".
                if (contract.InstName.StartsWith("OPT"))
                {
                    dr["strike"] = Convert.ToDecimal(strike);
                    dr["optType"] = contract.OptionTp;
                }
                dr["productType"] = adminPosition.Product.Replace("\0", string.Empty);
                dr["tradingSymbol"] = adminPosition.TradingSymbol;
                dr["Token"] = adminPosition.InstrumentToken;

                dr["NetBuyQty"] = Convert.ToDecimal(nBq);
                dr["NetSellQty"] = Convert.ToDecimal(nSq);
                dr["NetQty"] = Convert.ToDecimal(adminPosition.NetQuantity);

                string mtmKey;

                if (contract.Exchange == Exchange.MCX)
                {
                    if (contract != null)
                    {
                        double trdUnits = contract.trading_unit_factor * contract.LotSize;
                        if (trdUnits == 0) trdUnits = 1;
                        // Averages divide the amount by quantity times the unit scale. For
                        // example, 50000 bought over 10 units with a scale of 1 gives 5000.00. A
                        // zero quantity leaves the average cell unchanged: DBNull on a new row, or
                        // the previous value on an existing one.
                        if (nBq > 0)
                            dr["overallBuyAvgPrice"] = string.Format(precision, (totalAmtBuy / (nBq * trdUnits)));
                        if (nSq > 0)
                            dr["overallSellAvgPrice"] = string.Format(precision, (totalAmtSell / (nSq * trdUnits)));

                        dr["BuyQty"] = Convert.ToDecimal(string.Format("{0:0}", adminPosition.BuyQty));
                        dr["SellQty"] = Convert.ToDecimal(string.Format("{0:0}", adminPosition.SellQty));
                        dr["BuyValue"] = string.Format(precision, adminPosition.BuyAmount);
                        dr["SellValue"] = string.Format(precision, adminPosition.SellAmount);
                        dr["NetBuyValue"] = string.Format(precision, totalAmtBuy);
                        dr["NetSellValue"] = string.Format(precision, totalAmtSell);
                        // The MCX trading-unit scale is stored on the row in the mcx column.
                        dr["mcx"] = trdUnits;
                        dr["CfBuyQty"] = string.Format("{0:0}", adminPosition.CfBuyQty);
                        dr["CfSellQty"] = string.Format("{0:0}", adminPosition.CfSellQty);
                        dr["CfBuyAmount"] = string.Format(precision, adminPosition.CfBuyAmount);
                        dr["CfSellAmount"] = string.Format(precision, adminPosition.CfSellAmount);
                        if (adminPosition.CfBuyQty > 0)
                            dr["CfBuyAvg"] = string.Format(precision, (adminPosition.CfBuyAmount / (adminPosition.CfBuyQty * trdUnits)));
                        if (adminPosition.CfSellQty > 0)
                            dr["CfSellAvg"] = string.Format(precision, (adminPosition.CfSellAmount / (adminPosition.CfSellQty * trdUnits)));
                    }
                }

                else
                {
                    if (nBq > 0)
                        dr["overallBuyAvgPrice"] = (Convert.ToDecimal(string.Format(precision, (totalAmtBuy / (nBq * contract.Multiplier)))));
                    if (nSq > 0)
                        dr["overallSellAvgPrice"] = (Convert.ToDecimal(string.Format(precision, (totalAmtSell / (nSq * contract.Multiplier)))));

                    dr["BuyQty"] = Convert.ToDecimal(string.Format("{0:0}", adminPosition.BuyQty));
                    dr["SellQty"] = Convert.ToDecimal(string.Format("{0:0}", adminPosition.SellQty));
                    dr["BuyValue"] = string.Format(precision, adminPosition.BuyAmount);
                    dr["SellValue"] = string.Format(precision, adminPosition.SellAmount);
                    dr["NetBuyValue"] = string.Format(precision, totalAmtBuy);
                    dr["NetSellValue"] = string.Format(precision, totalAmtSell);
                    dr["CfBuyQty"] = string.Format("{0:0}", adminPosition.CfBuyQty);
                    dr["CfSellQty"] = string.Format("{0:0}", adminPosition.CfSellQty);
                    dr["CfBuyAmount"] = string.Format(precision, adminPosition.CfBuyAmount);
                    dr["CfSellAmount"] = string.Format(precision, adminPosition.CfSellAmount);
                    if (adminPosition.CfBuyQty > 0)
                        dr["CfBuyAvg"] = string.Format(precision, (adminPosition.CfBuyAmount / adminPosition.CfBuyQty));
                    if (adminPosition.CfSellQty > 0)
                        dr["CfSellAvg"] = string.Format(precision, (adminPosition.CfSellAmount / adminPosition.CfSellQty));
                }
                // NetBuyValue and NetSellValue are set to 0 when still empty, so readers
                // converting them never see DBNull.
                if (dr["NetBuyValue"] == System.DBNull.Value) dr["NetBuyValue"] = 0;
                if (dr["NetSellValue"] == System.DBNull.Value) dr["NetSellValue"] = 0;
                dr["NetValue"] = Convert.ToDecimal(string.Format("{0:0.00}", adminPosition.NetAmount));
                dr["primaryKey"] = primarykey;
                dr["LastTradedPrice"] = adminPosition.Ltp;

                // _dataRowPositionKeyDic keeps the latest row object per key. The row goes into
                // dataTable, at the top, only when the key is new.
                if (_dataRowPositionKeyDic.ContainsKey(primarykey))
                {
                    _dataRowPositionKeyDic[primarykey] = dr;
                }
                else
                {
                    _dataRowPositionKeyDic.Add(primarykey, dr);
                    this.dataTable.Rows.InsertAt(dr, 0);
                }


                mtmKey = adminPosition.Exchange + "_" + adminPosition.InstrumentToken.ToString() + "_" + adminPosition.Product;
                // Zero entries are seeded in MTMPerClient and the client total. calculateMTM
                // updates only MTMPerClient keys that already exist, and then finds the client
                // total present.
                if (!_main.MTMPerClient.ContainsKey(clientId))
                {
                    _main.MTMPerClient.Add(clientId, new Dictionary<string, decimal>());
                    if (!_main.MTMPerClient[clientId].ContainsKey(mtmKey))
                    {
                        _main.MTMPerClient[clientId].Add(mtmKey, decimal.Zero);
                    }
                }

                else
                {
                    if (!_main.MTMPerClient[clientId].ContainsKey(mtmKey))
                    {
                        _main.MTMPerClient[clientId].Add(mtmKey, decimal.Zero);
                    }
                }
                if (!_main.ClientCummulativeMTMDicAdmin.ContainsKey(clientId))
                {
                    _main.ClientCummulativeMTMDicAdmin.Add(clientId, decimal.Zero);
                }

                // instrumentList groups positions by exchange_token, with one entry per client,
                // product and instrument.
                if (!instrumentList.ContainsKey(strkeydic))
                {
                    instrumentList.TryAdd(strkeydic, new List<AdminPosition>() { adminPosition });
                }
                else
                {
                    AdminPosition prevMTM = instrumentList[strkeydic].Where(val => val.ClientId == adminPosition.ClientId && val.Product == adminPosition.Product && val.InstrumentToken == adminPosition.InstrumentToken && val.Exchange == adminPosition.Exchange).FirstOrDefault();
                    if (prevMTM != null)
                    {
                        // The incoming object inherits the last computed mtm. calculateMTM
                        // measures its delta from that value, so the client and overall totals do
                        // not count the existing MTM a second time.
                        adminPosition.mtm = prevMTM.mtm;
                        int index = instrumentList[strkeydic].IndexOf(prevMTM);
                        if (index >= 0)
                        {
                            instrumentList[strkeydic][index] = adminPosition;
                        }
                    }
                    else
                    {
                        instrumentList[strkeydic].Add(adminPosition);
                    }
                }

                // If a first market packet for this instrument is already cached, MTM is computed
                // immediately instead of waiting for the next tick.
                if (_main.DataFeed.FeedFirstPacket.ContainsKey(strkeydic))
                {
                    MarketData feed = _main.DataFeed.FeedFirstPacket[strkeydic];
                    UpdateLtpPosition(adminPosition, feed.LastTradePrice, feed.ClosePrice);
                }
                return dr.ItemArray;
            }
        }
    }
}
