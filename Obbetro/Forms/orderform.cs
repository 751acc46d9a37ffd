/*
 * Drives a single order-entry window used for new orders, order modifications and group orders.
 * GetInstance hands out one shared form. FrmNewOrder or FrmModifyOrder fills its fields from a
 * contract or an existing order and shows it. The Submit or Modify button then validates the
 * entries and sends them through primeAPI. Validation runs in a fixed order: quantity, price,
 * trigger price, disclosed quantity. Each check shows its own message and returns -1 or NaN, which
 * stops the caller. Key handlers step quantities by lots and prices by ticks, filter typed
 * characters, and map F1/F2, Return and Escape to buy, sell, submit and hide. The form shares
 * state with Main (stored window position, mapped clients, order settings, group id, group-order
 * flag), and the static _instance holds the live window until Dispose clears it.
 */
#region Using Directives

#region Using Directives

#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Obbetro.http;
using Obbetro.PrimeApi;
using Obbetro.UserControls;

#endregion

#endregion

#endregion

namespace Obbetro.Forms
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Obbetro.http;
    using Obbetro.PrimeApi;
    using Obbetro.UserControls;
    using Exchange = Obbetro.Exchange;

    #endregion

    /// <summary>
    ///     The Order form.
    /// </summary>
    public class OrderForm : Nevron.UI.WinForm.Controls.NForm
    {
        /// <summary>
        ///     The _instance.
        /// </summary>
        private static OrderForm _instance;

        /// <summary>
        ///     The locker for singleton thread safety
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        ///     The _http connection.
        /// </summary>
        private readonly primeAPI _httpConnection;

        /// <summary>
        ///     The _main.
        /// </summary>
        private readonly Main _main;

        /// <summary>
        ///     The transaction type.
        /// </summary>
        public string TransType = "BUY";

        /// <summary>
        ///     The execution type.
        /// </summary>
        public string ExecType = ExecutionType.REGULAR.ToString();

        /// <summary>
        ///     The _user details.
        /// </summary>
        private readonly UserDetails _userDetails;

        /// <summary>
        ///     The Buy RadioButton.
        /// </summary>
        public RadioButton rboBuy;

        /// <summary>
        ///     The Sell RadioButton.
        /// </summary>
        public RadioButton rboSell;

        /// <summary>
        ///     The _ tot traded qty.
        /// </summary>
        private int _totTradedQty = 0;

        /// <summary>
        ///     The cbo client code visible.
        /// </summary>
        private bool cboClientCodeVisible = false;

        /// <summary>
        ///     Whether to place group order .
        /// </summary>
        private bool _placeGroupOrder = false;

        /// <summary>
        ///     Whether the last key pressed in this form was Return.
        /// </summary>
        private bool _returnDown = false;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OrderForm" /> class.
        /// </summary>
        /// <param name="main">
        ///     The main.
        /// </param>
        /// <param name="httpConnection">
        ///     The http connection.
        /// </param>
        /// <param name="placeGroupOrderFlag">
        ///     A flag to place group order
        /// </param>
        private OrderForm(Main main, primeAPI httpConnection, bool placeGroupOrderFlag)
        {
            // The icon is loaded only when the file at Global.IconPath exists, so a missing file
            // leaves the default form icon instead of reaching ExtractAssociatedIcon.
            System.IO.FileInfo File = new System.IO.FileInfo(Global.IconPath);
            if (File.Exists)
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            this._main = main;
            this._httpConnection = httpConnection;
            this.InitializeComponent();
            // Setting Owner to main keeps this window in front of the main window and hides it
            // along with main when main is minimized.
            this.Owner = main;
            // KeyPreview lets OrderForm_KeyUp and the Return tracker below see keys typed in any
            // child control before that control handles them.
            this.KeyPreview = true;
            // Return submits on its key-up only when it was pressed here, so the key-up of a Return
            // pressed in a window that closed on its key-down (the group id prompt) is ignored.
            this.KeyDown += (sender, e) => this._returnDown = e.KeyCode == Keys.Return;
            // contractOrder1 is initialised before its cboExng gets the SelectedIndexChanged
            // handler below, so an exchange selection made during Init does not reach
            // cboExng_SelectedIndexChanged.
            this.contractOrder1.Init(this._main, "Orderform");
            this._userDetails = main.UserDetails;
            this.ShowInTaskbar = true;
            this.TopMost = false;
            // GetInstance overwrites this flag again on every call, so the constructor value
            // matters only until the first GetInstance returns.
            this._placeGroupOrder = placeGroupOrderFlag;
            this.contractOrder1.cboExng.SelectedIndexChanged += new System.EventHandler(this.cboExng_SelectedIndexChanged);
            // Main keeps the position that OrderForm_LocationChanged saved from an earlier window,
            // so a newly built window reopens where the last one was moved.
            int x = this._main.XlocationOrderForm;
            int y = this._main.YlocationOrderForm;
            this.Location = new Point(x, y);
            this.txtQty.Focus();
            // At this point cboProClient has its items but no selection, so its Text is empty.
            // populateCboClientCode treats empty text like CLI and fills the client list from
            // Main.clientMapped.
            this.populateCboClientCode();
        }

        /// <summary>
        /// Runs when the exchange picked in contractOrder1 changes. Resetting cboValidity to its
        /// first item (DAY in the designer list) can raise cboValidity_SelectedIndexChanged first.
        /// The branches below then see DAY: NFO forces a zero, disabled disclosed quantity; NSE,
        /// BSE and MCX enable it; any other exchange leaves the field as it was.
        /// </summary>
        private void cboExng_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cboValidity.SelectedIndex = 0;
            if (this.contractOrder1.cboExng.Text == "NFO")
            {
                this.txtDiscQty.Text = "0";
                this.txtDiscQty.Enabled = false;
            }
            else if ((this.contractOrder1.cboExng.Text == "NSE" || this.contractOrder1.cboExng.Text == "BSE") && this.cboValidity.Text == "DAY")
            {
                this.txtDiscQty.Enabled = true;
            }
            else if (this.contractOrder1.cboExng.Text == "MCX" && this.cboValidity.Text == "DAY")
            {
                this.txtDiscQty.Enabled = true;
            }
        }

        /// <summary>
        /// Initialise Order Form
        /// </summary>
        /// <param name="main"></param>
        /// <param name="httpApi"></param>
        /// <param name="groupOrderFlag"></param>
        /// <returns></returns>
        public static OrderForm GetInstance(Main main, primeAPI httpApi, bool groupOrderFlag = false)
        {
            // Reuses the live window when there is one, in the group or regular mode asked for.
            // A new window is built only after Dispose has cleared _instance.
            var instance = _instance;
            if (instance == null)
            {
                instance = new OrderForm(main, httpApi, groupOrderFlag);
            }
            // The requested mode is applied even to a reused window. A window first opened for a
            // group order therefore switches to regular mode when asked, and btnSubmit_Click and
            // PlaceOrder read this flag.
            instance._placeGroupOrder = groupOrderFlag;

            // _instance is assigned only after construction has finished, so a constructor that
            // throws leaves it null and the next call tries again.
            _instance = instance;
            return instance;
        }      

        /// <summary>
        ///     The order modify only.
        /// </summary>
        private static OrderUpdate OrderObjModifyOnly { get; set; }

        /// <summary>
        ///     The contract obj.
        /// </summary>
        public static Contract ContractObj { get; set; }

        #region Methods

        /// <summary>
        ///     The set contract obj.
        /// </summary>
        /// <param name="contract">
        ///     The contract.
        /// </param>
        private void SetContractObj(Contract contract)
        {
            // A null contract leaves the previous ContractObj in place.
            if (contract == null)
            {
                return;
            }

            // ContractObj is static, so the Contract built here from the argument is shared by
            // every OrderForm.
            ContractObj = new Contract(contract);
        }

        /// <summary>
        ///     The cbo validity_ leave.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void cboValidity_Leave(object sender, EventArgs e)
        {
            // With a bracket order chosen, leaving the validity box sends focus back to the
            // quantity box instead of following the tab order.
            if (this.rboBracketOrder.Checked)
            {
                this.txtQty.Focus();
            }
        }

        /// <summary>
        /// Order form when we just click on new order 
        /// </summary>
        /// <param name="c"></param>
        /// <param name="buySellFlag"></param>
        /// <param name="qty"></param>
        /// <param name="productType"></param>
        public void FrmNewOrder(NewContract c, string buySellFlag, int qty = 1, string productType = "CNC")
        {
            // A zero quantity becomes 1. On non-MCX exchanges the lot rounding below then raises
            // it to one lot, e.g. LotSize 25 shows 25.
            if (qty == 0)
                qty = 1;
            // An empty price box is set to 0 so the price key handlers and CheckPriceField have a
            // number to parse.
            if (string.IsNullOrEmpty(this.txtPrice.Text))
            {
                this.txtPrice.Text = "0";
            }

            this.contractOrder1.Contract = c;
            this.TransType = buySellFlag;

            // Checking a side button raises rboBuy_CheckedChanged or rboSell_CheckedChanged, which
            // colour the form green for buy or red for sell. TabStop false keeps Tab from stopping
            // on the checked button.
            if (this.TransType == "BUY")
            {
                this.rboBuy.Checked = true;
                this.rboBuy.TabStop = false;
            }
            else
            {
                this.rboSell.Checked = true;
                this.rboSell.TabStop = false;
            }
            // ExecType follows whichever execution button is already checked. If neither is
            // checked, ExecType keeps its previous value.
            if (regularRBTN.Checked)
            {
                ExecType = ExecutionType.REGULAR.ToString();
            }
            else if (amoRBTN.Checked)
            {
                ExecType = ExecutionType.AMO.ToString();
            }
            // In new-order mode Submit is shown and Modify hidden, which also decides which button
            // Return presses in OrderForm_KeyUp.
            this.btnSubmit.Show();
            this.btnModify.Hide();

            this.txtPrice.Enabled = true;
            this.txtQty.Enabled = true;
            this.txtDiscQty.Enabled = true;
            // The symbol and buy/sell panels are re-enabled because FrmModifyOrder disables them
            // for a modification.
            this.symPanel.Enabled = true;
            this.buysellPanel.Enabled = true;
            // The bracket and multi-leg order buttons stay disabled for every new order.
            this.rboBracketOrder.Enabled = false;
            this.rbo2lOrder.Enabled = false;
            this.rbo3lOrder.Enabled = false;
            // CompleteVisibleEvents resets the disclosed and trigger boxes and the side button
            // from TransType. It also clears OrderObjModifyOnly left over from an earlier
            // modification.
            this.CompleteVisibleEvents();

            // The contract is pushed into contractOrder1's controls before the exchange rules
            // below read contractOrder1.Contract.
            this.contractOrder1.SetContractToControl(this.contractOrder1.Contract);

            if (c != null)
            {
                this.lbExchange.Text = this.contractOrder1.Contract.Exchange.ToString();
                // A SPREAD contract returns right after the exchange label is set. It skips the
                // quantity, product, order type and client setup and also the final Show call, so
                // the form is not shown from this path.
                if (c.MarketType == "SPREAD")
                    return;

                // The test reduces to: enabled for NSE, CDS or BSE, disabled for every other
                // exchange. For MCX, "not NSE and not CDS" is true, its negation false, and MCX is
                // not BSE, so the box is disabled.
                if (!(this.contractOrder1.Contract.Exchange != Exchange.NSE && this.contractOrder1.Contract.Exchange != Exchange.CDS)
                    || this.contractOrder1.Contract.Exchange == Exchange.BSE)

                    this.txtDiscQty.Enabled = true;
                else
                    this.txtDiscQty.Enabled = false;
                // MCX quantities are entered in lots: qty 100 with LotSize 10 shows 10. Other
                // exchanges keep qty when it is a whole number of lots and otherwise show one lot:
                // with LotSize 25, qty 30 shows 25 and qty 50 shows 50. LotSize must be non-zero
                // for either integer division.
                if (c.Exchange == Exchange.MCX)
                {
                    var noOfLots = qty / c.LotSize;
                    this.txtQty.Text = noOfLots.ToString(CultureInfo.InvariantCulture);
                }
                else
                    this.txtQty.Text = qty % c.LotSize == 0 ? qty.ToString(CultureInfo.InvariantCulture) : c.LotSize.ToString(CultureInfo.InvariantCulture);

                // This first fill selects LIM before the saved default, so
                // cboOrderType_SelectedIndexChanged sees LIM and may prefill the price.
                // FindStringExact returns -1 for an unknown default, which clears the selection.
                this.cboOrderType.Items.Clear();
                this.cboOrderType.Items.Add("LIM");
                this.cboOrderType.Items.Add("MKT");
                this.cboOrderType.Items.Add("SL");
                this.cboOrderType.Items.Add("SLM");
                this.cboOrderType.SelectedIndex = 0;
                this.cboOrderType.SelectedIndex = this.cboOrderType.FindStringExact(this._main.AppSettings.OrderSettings.OrderType);

                // NSE and BSE list every enabled product except NRML, while other exchanges drop
                // CNC and BTST. Both keep the order of Global.ProductEnabled.
                if (c.Exchange == Exchange.NSE || c.Exchange == Exchange.BSE)
                {
                    this.cboProduct.Items.Clear();
                    foreach (var prd in Global.ProductEnabled)
                    {
                        if (prd == "NRML")
                            continue;
                        this.cboProduct.Items.Add(prd);
                    }
                }
                else
                {
                    if (productType == "CNC")
                        productType = "NRML";
                    this.cboProduct.Items.Clear();
                    foreach (var prd in Global.ProductEnabled)
                    {
                        if (prd == "CNC" || prd == "BTST")
                            continue;
                        this.cboProduct.Items.Add(prd);
                    }

                    // NFO and BFO take no disclosed quantity, so it is zeroed and locked here.
                    if (c.Exchange == Exchange.NFO || c.Exchange == Exchange.BFO)
                    {
                        this.txtDiscQty.Text = "0";
                        this.txtDiscQty.Enabled = false;
                    }
                }
            }
            else
            {
                // Without a contract the exchange box moves to its first entry. When the index
                // changes, this raises cboExng_SelectedIndexChanged and its disclosed-quantity
                // rules.
                if (this.contractOrder1.cboExng.Items.Count > 0)
                    this.contractOrder1.cboExng.SelectedIndex = 0;
            }

            this.cboProduct.Enabled = true;

            if (this.cboProduct.Items.Count > 0)
            {
                // A saved NRML default becomes CNC on NSE and BSE, and a saved CNC or BTST becomes
                // NRML on derivative exchanges. Without a contract the saved default is selected.
                if ((c?.Exchange == Exchange.NSE || c?.Exchange == Exchange.BSE) && this._main.AppSettings.OrderSettings.ProductType == "NRML")
                {
                    this.cboProduct.SelectedIndex = this.cboProduct.FindStringExact("CNC");
                }
                else if ((c?.Exchange == Exchange.NFO || c?.Exchange == Exchange.CDS || c?.Exchange == Exchange.MCX) && (this._main.AppSettings.OrderSettings.ProductType == "CNC" || this._main.AppSettings.OrderSettings.ProductType == "BTST"))
                {
                    this.cboProduct.SelectedIndex = this.cboProduct.FindStringExact("NRML");
                }
                else
                    this.cboProduct.SelectedIndex = this.cboProduct.FindStringExact(this._main.AppSettings.OrderSettings.ProductType);
            }

            // The order type list is rebuilt here whether or not a contract was given. This second
            // fill and selection is the one the form ends with.
            this.cboOrderType.Enabled = true;
            this.cboOrderType.Items.Clear();
            this.cboOrderType.Items.Add("LIM");
            this.cboOrderType.Items.Add("MKT");
            this.cboOrderType.Items.Add("SL");
            this.cboOrderType.Items.Add("SLM");
            if (this.cboOrderType.Items.Count > 0)
                this.cboOrderType.SelectedIndex = this.cboOrderType.FindStringExact(this._main.AppSettings.OrderSettings.OrderType);

            // A CLIENT user trades only for their own id, so both client combos are locked. The
            // user's ClientId is added only if missing, which avoids a duplicate when the form is
            // reused.
            if (this._userDetails.UserType == UserType.CLIENT.ToString())
            {
                this.cboClientCode.Enabled = false;
                this.cboProClient.Enabled = false;
                if (!this.cboClientCode.Items.Contains(this._userDetails.ClientId))
                    this.cboClientCode.Items.Add(this._userDetails.ClientId);
            }
            else
            {
                // Dealers choose PRO or CLI, starting from the saved ProCli setting. The selection
                // raises cboProClient_SelectedIndexChanged, which clears the client code.
                this.cboClientCode.Enabled = true;
                this.cboProClient.Enabled = true;
                this.cboProClient.SelectedIndex = this.cboProClient.FindStringExact(this._main.AppSettings.OrderSettings.ProCli);
            }

            // The side of the last placed order recorded on Main._httpCalls overrides the saved
            // default: PROP selects PRO and CLIENT selects CLI. With nothing recorded, index 0
            // (CLI in the designer list) is chosen.
            if (!string.IsNullOrEmpty(this._main._httpCalls.orderLastPlacedForClientOrPro))
            {
                if (this._main._httpCalls.orderLastPlacedForClientOrPro == "PROP")
                {
                    this.cboProClient.SelectedIndex = this.cboProClient.FindStringExact("PRO");
                    this.cboClientCode.ResetText();
                }
                else if (this._main._httpCalls.orderLastPlacedForClientOrPro == "CLIENT")
                {
                    this.cboProClient.SelectedIndex = this.cboProClient.FindStringExact("CLI");
                    
                }
            }
            else
                this.cboProClient.SelectedIndex = 0;


            // The client code stays locked only when the list holds just the CLIENT user's own id.
            // Otherwise it is enabled and its text cleared.
            if (this.cboClientCode.Items.Count == 1 && this._userDetails.UserType == UserType.CLIENT.ToString())
            {
                this.cboClientCode.SelectedIndex = this.cboClientCode.FindStringExact(this._userDetails.ClientId);
                this.cboClientCode.Enabled = false;
            }
            else
            {
                this.cboClientCode.Enabled = true;
                this.cboClientCode.ResetText();
            }
            this.cboValidity.Enabled = true;

            // Validity starts at DAY, the first designer item, and the change can raise
            // cboValidity_SelectedIndexChanged.
            if (this.cboValidity.Items.Count > 0)
                this.cboValidity.SelectedIndex = 0;

            // The preferred client is removed and added again so it appears only once. Because
            // cboClientCode is Sorted, it lands in sorted order, and selecting it replaces the
            // text cleared above.
            string preferredClient = this._main.AppSettings.OrderSettings.PreferredClient;
            if (!string.IsNullOrEmpty(preferredClient))
            {
                if (this.cboClientCode.Items.Contains(preferredClient))
                    this.cboClientCode.Items.Remove(preferredClient);
                this.cboClientCode.Items.Add(this._main.AppSettings.OrderSettings.PreferredClient);
                this.cboClientCode.SelectedIndex = this.cboClientCode.FindStringExact(this._main.AppSettings.OrderSettings.PreferredClient);
            }

            // Every call reaches Show except the SPREAD path.
            this.Show();
        }

        /// <summary>
        ///     The frm modify order.
        /// </summary>
        /// <param name="ord">
        ///     The ord.
        /// </param>
        public void FrmModifyOrder(OrderUpdate ord)
        {
            // In modify mode only Modify is visible, so Return in OrderForm_KeyUp presses Modify.
            this.btnSubmit.Visible = false;
            this.btnModify.Visible = true;
            this._totTradedQty = ord.FilledQuantity;
            // The order's exchange text is converted to the Exchange enum. The contract is then
            // looked up by exchange and instrument token in Main.ContractDictionary. Both keys
            // must exist; otherwise a message is shown and the form is not shown or changed
            // further.
            Exchange ex = this._main.ConvertToEnumValue(ord.Exchange);
            NewContract contract = null;
            if (this._main.ContractDictionary.ContainsKey(ex)
                && this._main.ContractDictionary[ex].ContainsKey(ord.InstrumentToken))
            {
                contract = this._main.ContractDictionary[this._main.ConvertToEnumValue(ord.Exchange)][ord.InstrumentToken];
            }

            if (contract == null)
            {
                MessageBox.Show("Contract missing. Contact Administrator", "Order");
                return;
            }
            // TransType and ExecType come from the order. CompleteVisibleEvents reads TransType
            // just below to set the buy or sell button.
            this.TransType = ord.OrderSide;
            this.ExecType = ord.ExecutionType;
            if (ExecType == ExecutionType.REGULAR.ToString())
            {
                regularRBTN.Checked = true;
            }
            else if (ExecType == ExecutionType.AMO.ToString())
            {
                amoRBTN.Checked = true;
            }
            // The execution type of an existing order cannot be changed from this form.
            this.pnlExecType.Enabled = false;
            // CompleteVisibleEvents must run before OrderObjModifyOnly is set below, because it
            // clears that property.
            this.CompleteVisibleEvents();
            this.contractOrder1.SetContractToControl(contract);

            // Same rule as in FrmNewOrder: the disclosed quantity is enabled for NSE, CDS and BSE
            // only.
            if (!(this.contractOrder1.Contract.Exchange != Exchange.NSE && this.contractOrder1.Contract.Exchange != Exchange.CDS)
                    || this.contractOrder1.Contract.Exchange == Exchange.BSE)

                this.txtDiscQty.Enabled = true;
            else
                this.txtDiscQty.Enabled = false;

            // btnModify_Click reads the loaded order from here for its OMS id, login and client
            // ids, product and execution type.
            OrderObjModifyOnly = ord;

            string product = ord.Product;

            this.cboOrderType.Enabled = true;
            this.cboValidity.Enabled = true;
            // Symbol and side are locked here, and product and client are locked below. Only order
            // type, validity, quantity, prices and disclosed quantity stay editable.
            this.symPanel.Enabled = false;
            this.buysellPanel.Enabled = false;
            this.cboOrderType.Items.Clear();
            // For MCX, a limit or market order can only switch between LIM and MKT, while an order
            // whose type contains SL gets all four types. An MCX type matching neither leaves the
            // list empty. Other exchanges always get all four.
            if (ord.Exchange.Equals("MCX"))
            {
                if (ord.OrderType == "LIMIT" || ord.OrderType == "L" || ord.OrderType == "MKT" || ord.OrderType == "MARKET")
                {
                    this.cboOrderType.Items.Add("LIM");
                    this.cboOrderType.Items.Add("MKT");
                }
                else if (ord.OrderType.Contains("SL"))
                {
                    this.cboOrderType.Items.Add("LIM");
                    this.cboOrderType.Items.Add("MKT");
                    this.cboOrderType.Items.Add("SL");
                    this.cboOrderType.Items.Add("SLM");
                }
            }
            else
            {
                this.cboOrderType.Items.Add("LIM");
                this.cboOrderType.Items.Add("MKT");
                this.cboOrderType.Items.Add("SL");
                this.cboOrderType.Items.Add("SLM");
            }


            if (contract.Exchange == Exchange.NSE || contract.Exchange == Exchange.BSE)
            {
                this.cboProduct.Items.Clear();
                foreach (var prd in Global.ProductEnabled)
                {
                    if (prd == "NRML")
                        continue;
                    this.cboProduct.Items.Add(prd);
                }
            }
            else
            {
                // A CNC order on a derivative exchange is shown as NRML, which is the item that
                // exchange's list holds.
                if (product == "CNC")
                    product = "NRML";

                this.cboProduct.Items.Clear();
                foreach (var prd in Global.ProductEnabled)
                {
                    if (prd == "CNC" || prd == "BTST")
                        continue;
                    this.cboProduct.Items.Add(prd);
                }
            }

            // The product is shown but locked. btnModify_Click sends OrderObjModifyOnly.Product,
            // not this box.
            this.cboProduct.SelectedItem = product;
            this.cboProduct.Enabled = false;

            Order.OrderType orderType;
            Enum.TryParse(ord.OrderType, out orderType);
            // The parsed Order.OrderType value minus one is used as the list index, so the enum's
            // numbering must match the item order added above. If TryParse fails, orderType stays
            // at its default of 0 and the index becomes -1, which clears the selection.
            this.cboOrderType.SelectedIndex = (short)orderType - 1;

            if (this._userDetails.UserType != UserType.CLIENT.ToString())
            {
                // Any Procli text containing "cli" in any case selects CLI. Anything else, such as
                // PROP, selects PRO.
                if (ord.Procli.ToLower().Contains("cli"))
                    this.cboProClient.SelectedIndex = this.cboProClient.FindStringExact("CLI");
                else
                {
                    this.cboProClient.SelectedIndex = this.cboProClient.FindStringExact("PRO");
                }
            }
            this.cboProClient.Enabled = false;
            // For a dealer's CLI order, the order's client id is added to the list so it can be
            // selected and shown.
            if (this._userDetails.UserType != UserType.CLIENT.ToString() && ord.Procli.ToLower().Contains("cli"))
            {
                this.cboClientCode.Items.Add(ord.ClientId);
                this.cboClientCode.SelectedItem = ord.ClientId;
            }
            this.cboClientCode.Enabled = false;
            // Validity is selected by its text, so it only matches an item when it reads DAY or
            // IOC.
            this.cboValidity.SelectedItem = ord.Validity.ToString();
            // Only the unfilled part is offered: Quantity 100 with FilledQuantity 40 shows 60.
            this.txtQty.Text = ((ord.Quantity - ord.FilledQuantity)).ToString(CultureInfo.InvariantCulture);
            if (this.txtDiscQty.Enabled)
                this.txtDiscQty.Text = ord.DisclosedQuantity.ToString(CultureInfo.InvariantCulture);
            // The trigger is copied from the order and then zeroed when the selected type is LIM.
            this.txtTriggerPrice.Text = ord.TriggerPrice.ToString(CultureInfo.InvariantCulture);
            if (this.cboOrderType.SelectedIndex == this.cboOrderType.FindStringExact("LIM"))
                this.txtTriggerPrice.Text = "0";
            // The price is set after the order type, so it replaces any live price SetPrice filled
            // in when the type was selected.
            this.txtPrice.Text = ord.Price.ToString(CultureInfo.InvariantCulture);
            // NFO, BFO and MCX always get a zero, locked disclosed quantity. Other exchanges show
            // the order's disclosed quantity.
            switch (this.contractOrder1.Contract.Exchange)
            {
                case Exchange.NFO:
                case Exchange.BFO:
                case Exchange.MCX:
                    this.txtDiscQty.Text = "0";
                    this.txtDiscQty.Enabled = false;
                    break;
                default:
                    this.txtDiscQty.Text = ord.DisclosedQuantity.ToString();
                    break;
            }
            // The hidden orderIdTb carries the user order id to btnModify_Click, which parses it
            // back as a long.
            this.orderIdTb.Text = ord.userOrderId.ToString();

            this.lbExchange.Text = this.contractOrder1.Contract.Exchange.ToString();
            this.txtQty.Focus();
            this.Show();
        }

        #endregion

        #region Events

        /// <summary>
        ///     The order form_ key down.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void OrderForm_KeyUp(object sender, KeyEventArgs e)
        {
            // These keys are handled on key-up at form level through KeyPreview. F1/Add and
            // F2/Subtract open a buy or sell order through Main's menu items. They work only while
            // the side panel is enabled (not in modify mode) and not when Control, Shift or Alt
            // alone is held.
            switch (e.KeyCode)
            {
                case Keys.Add:
                case Keys.F1:
                    if (this.buysellPanel.Enabled && e.Modifiers != Keys.Control
                        && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
                        this._main.BuyOrderMenuItem.PerformClick();

                    break;

                case Keys.Subtract:
                case Keys.F2:
                    if (this.buysellPanel.Enabled && e.Modifiers != Keys.Control
                        && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
                        this._main.SellorderMenuItem.PerformClick();

                    break;

                case Keys.Return:
                    if (!this._returnDown)
                        break;
                    this._returnDown = false;
                    // Only one of Submit and Modify is visible at a time, so Return presses
                    // exactly one of them.
                    if (this.btnSubmit.Visible)
                    {
                        this.btnSubmit.PerformClick();
                    }

                    if (this.btnModify.Visible)
                    {
                        this.btnModify.PerformClick();
                    }

                    break;
                // Escape hides the form rather than closing it, so the form and _instance survive
                // for the next GetInstance.
                case Keys.Escape:
                    this.Hide();
                    break;
                // The '?' and '|' keys select index 1 and index 0, which are MKT and LIM in the
                // order every list is filled.
                case Keys.OemQuestion:
                    cboOrderType.Refresh();
                    cboOrderType.SelectedIndex = 1;
                    break;
                case Keys.OemPipe:
                    cboOrderType.Refresh();
                    cboOrderType.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        ///     The txt qty_ key down.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void txtQty_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down step the quantity. A parse failure (such as empty text) or a missing
            // contract ends in the empty catch and leaves the text unchanged.
            if (!(sender is TextBox txt))
            {
                return;
            }

            try
            {
                int denomination = Convert.ToInt32(txt.Text);

                switch (e.KeyCode)
                {
                    // Non-MCX quantities first snap down to a whole lot and then add one lot: with
                    // LotSize 50, 70 becomes 50 and then 100. MCX quantities count lots, so Up
                    // adds 1.
                    case Keys.Up:
                        if (!this.contractOrder1.Contract.Exchange.ToString().Contains("MCX"))
                        {
                            if (denomination % this.contractOrder1.Contract.LotSize != 0)
                                denomination = denomination - (denomination % this.contractOrder1.Contract.LotSize);
                            denomination = denomination + this.contractOrder1.Contract.LotSize;
                        }
                        else
                            denomination = denomination + 1;

                        break;

                    // For a positive value, Down snaps to the lot boundary below when off one and
                    // otherwise subtracts a lot. With LotSize 50, 70 becomes 50 and 100 becomes
                    // 50. Zero stays 0.
                    case Keys.Down:
                        if (!this.contractOrder1.Contract.Exchange.ToString().Contains("mcx") && denomination > 0)
                        {
                            if (denomination % this.contractOrder1.Contract.LotSize != 0)
                                denomination = denomination - (denomination % this.contractOrder1.Contract.LotSize);
                            else
                                denomination = denomination - this.contractOrder1.Contract.LotSize;
                        }
                        else if (denomination > 0)
                            denomination = denomination - 1;
                        break;
                }
                // Every key down rewrites the text with the parsed number, so an entry such as 007
                // becomes 7.
                txt.Text = denomination.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     The txt price_ key down.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void txtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt == null)
                return;
            try
            {
                // A multiplier of 0 or less is replaced by 1 on the contract object itself, not
                // only in a local copy.
                this.contractOrder1.Contract.Multiplier = this.contractOrder1.Contract.Multiplier > 0 ? this.contractOrder1.Contract.Multiplier : 1;
                var price = Convert.ToDecimal(txt.Text.Trim());

                var numberOfDecimal = Math.Pow(10, this.contractOrder1.Contract.Precision);

                // The tick size is rounded to the contract's precision before use; precision 2
                // turns 0.0500001 into 0.05.
                var ticSize = Math.Round(this.contractOrder1.Contract.TickSize, this.contractOrder1.Contract.Precision);

                // gap is the distance above the last tick: price 100.03 with tick 0.05 gives 0.03.
                // A tick of zero makes % throw, and the empty catch then leaves the text
                // unchanged.
                var gap = price % ticSize;

                switch (e.KeyCode)
                {
                    // Up snaps to the tick below and then adds one tick: 100.03 becomes 100.00 and
                    // then 100.05.
                    case Keys.Up:
                        if (price % ticSize != decimal.Zero)
                        {
                            price = price - gap;
                        }
                        price = price + ticSize;
                        txt.Text = (price).ToString();
                        break;

                    // Down from an off-tick price only snaps, so 100.03 becomes 100.00. From an
                    // on-tick price it subtracts a tick, so 100.05 becomes 100.00. Zero or
                    // negative prices are written back unchanged.
                    case Keys.Down:
                        if (price > decimal.Zero)
                        {
                            if (price % ticSize != decimal.Zero)
                            {
                                price = price - gap;
                                txt.Text = (price).ToString();
                                break;
                            }
                            price = price - ticSize;
                        }
                        txt.Text = (price).ToString();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///     The rbo buy_ checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void rboBuy_CheckedChanged(object sender, EventArgs e)
        {
            // Only the button that becomes checked recolours the form, so the paired unchecking
            // event does nothing.
            if (!this.rboBuy.Checked)
                return;

            this.BackColor = Color.SeaGreen;
        }

        /// <summary>
        ///     The rbo sell_ checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void rboSell_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.rboSell.Checked)
                return;

            this.BackColor = Color.FromArgb(235, 60, 45);
        }

        /// <summary>
        /// Check Quantity Validations
        /// </summary>
        /// <returns></returns>
        private int CheckQuantityField()
        {
            // Returns the quantity, or -1 after showing a message and focusing the box. Both
            // PlaceOrder and btnModify_Click stop on -1.
            int qty = 1;
            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text, and the catch below turns
                // that into -1.
                qty = Convert.ToInt32(this.txtQty.Text.Trim());
                if (qty <= 0)
                {
                    MessageBox.Show("Please Enter Valid Quantity.", "Order");
                    this.txtQty.Focus();
                    return -1;
                }

                int rem = -1;

                // For MCX the entry counts lots, so qty times LotSize is already a whole number of
                // lots and the remainder check below does not reject it. The MCX limit here is
                // max_order_size, compared against the lot count.
                if (this.contractOrder1.Contract.Exchange == Exchange.MCX)
                {
                    rem = qty * this.contractOrder1.Contract.LotSize % this.contractOrder1.Contract.LotSize;
                    var maxOrderSize = Convert.ToInt32(this.contractOrder1.Contract.max_order_size);
                    if (qty > maxOrderSize)
                    {
                        MessageBox.Show("single order quantity cannot exceed max limit");
                        this.txtQty.Focus();
                        return -1;
                    }
                }
                else
                    rem = qty % this.contractOrder1.Contract.LotSize;

                if (rem != 0)
                {
                    MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " + this.contractOrder1.Contract.LotSize.ToString(), "Order");
                    this.txtQty.Focus();
                    return -1;
                }
            }
            catch
            {
                MessageBox.Show("Enter Valid Quantity.");
                this.txtQty.Focus();
                return -1;
            }

            return qty;
        }

        /// <summary>
        /// Check Price Validations
        /// </summary>
        /// <param name="multiplier"></param>
        /// <param name="tickSize"></param>
        /// <param name="lowCktLimit"></param>
        /// <param name="highCktLimit"></param>
        /// <param name="exchange"></param>
        /// <returns></returns>
        private double CheckPriceField(int multiplier, decimal tickSize, decimal lowCktLimit, decimal highCktLimit, Exchange exchange)
        {
            // Returns the price, or NaN after a message. MKT and SLM prices skip both checks and
            // return the 0 that cboOrderType_SelectedIndexChanged wrote into the box.
            try
            {
                double price = Convert.ToDouble(this.txtPrice.Text.Trim());

                if (this.cboOrderType.Text.ToUpper() != "MKT" && this.cboOrderType.Text != "SLM")
                {
                    // The remainder is computed in decimal after converting the double. Price
                    // 100.03 with tick 0.05 leaves 0.03 and is rejected; 100.05 passes.
                    var rem = Convert.ToDecimal(price) % tickSize;

                    if (rem != decimal.Zero)
                    {
                        MessageBox.Show("Enter price as multiple of tick size", "Order");
                        this.txtPrice.Focus();
                        // NaN tells PlaceOrder and btnModify_Click that validation failed and a
                        // message was already shown.
                        return double.NaN;
                    }

                    // Only MCX may have a zero or negative limit price, and txtPrice_KeyPress also
                    // lets '-' be typed for MCX.
                    if (price <= 0 && !(exchange == Exchange.MCX))
                    {
                        MessageBox.Show("Price cannot be zero.", "Order");
                        this.txtPrice.Focus();
                        return double.NaN;
                    }
                }

                return price;
            }
            catch (Exception)
            {
                MessageBox.Show("Enter Valid Price.");
                this.txtPrice.Focus();
                return double.NaN;
            }
        }

        /// <summary>
        /// Check Trigger price Validations
        /// </summary>
        /// <param name="price"></param>
        /// <param name="multiplier"></param>
        /// <param name="tickSize"></param>
        /// <param name="lowCktLimit"></param>
        /// <param name="highCktLimit"></param>
        /// <param name="exchange"></param>
        /// <returns></returns>
        private double CheckTriggerPrice(double price, int multiplier, decimal tickSize, decimal lowCktLimit, decimal highCktLimit, Exchange exchange)
        {
            // Returns the trigger price, or NaN after a message. For LIM and MKT the parsed value
            // is returned unchecked; it is normally 0, because the trigger box is zeroed and
            // disabled for those types.
            double triggerPrice = 0;
            try
            {
                triggerPrice = Convert.ToDouble(this.txtTriggerPrice.Text.Trim());

                if (this.cboOrderType.Text == "SL" || this.cboOrderType.Text == "SLM")
                {
                    // A zero trigger is refused only while the trigger box is enabled and the
                    // exchange is not MCX.
                    if (triggerPrice <= 0 && this.txtTriggerPrice.Enabled && !(exchange == Exchange.MCX))
                    {
                        MessageBox.Show("Trigger Price cannot be zero.", "Order");
                        this.txtTriggerPrice.Focus();
                        return double.NaN;
                    }

                    // For SL the trigger may not cross the limit price. A buy with limit 100
                    // refuses trigger 101, and a sell with limit 100 refuses trigger 99. SLM skips
                    // this comparison because its price is 0.
                    if (this.cboOrderType.Text == "SL")
                    {
                        if (this.rboBuy.Checked && triggerPrice > price)
                        {
                            MessageBox.Show("Trigger Price cannot be greater than Limit Price.", "Order");
                            this.txtTriggerPrice.Focus();
                            return double.NaN;
                        }

                        if (this.rboSell.Checked && triggerPrice < price)
                        {
                            {
                                MessageBox.Show("Trigger Price cannot be less than Limit Price.", "Order");
                                this.txtTriggerPrice.Focus();
                                return double.NaN;
                            }
                        }
                    }

                    // The trigger must also be a whole number of ticks, checked the same way as
                    // the price: 99.97 with tick 0.05 is refused.
                    var rem = Convert.ToDecimal(triggerPrice) % tickSize;

                    if (rem != decimal.Zero)
                    {
                        MessageBox.Show("Enter price as multiple of tick size", "Order");
                        this.txtTriggerPrice.Focus();
                        return double.NaN;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Enter Valid Trigger Price.");
                this.txtTriggerPrice.Focus();
                return double.NaN;
            }

            return triggerPrice;
        }

        /// <summary>
        /// Check Valid Disclosed Quantity
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        private int CheckDisclosedQuantity(Exchange exchange, int quantity)
        {
            // Returns the disclosed quantity, or -1 after a message. Zero always passes the
            // percentage rules.
            int discQty = 0;

            try
            {
                discQty = Convert.ToInt32(this.txtDiscQty.Text.Trim());

                // On NSE and BSE a non-zero value must lie between 10% of the quantity and the
                // quantity itself. With quantity 100, 5 is refused, 10 and 100 pass, and 101 is
                // refused.
                if (exchange == Exchange.NSE || exchange == Exchange.BSE)
                {
                    if (discQty > quantity)
                    {
                        MessageBox.Show("Disc. qty must be less than or equal to qty", "Order");
                        return -1;
                    }

                    if (discQty < quantity * 0.1 && discQty > 0)
                    {
                        MessageBox.Show("Disc. qty must atleast be 10% of qty", "Order");
                        return -1;
                    }
                }
                else if (exchange == Exchange.MCX)
                {
                    // MCX uses 25% of the lot count: with 8 lots, 1 is refused (below 2) and 2
                    // passes. Other exchanges skip both checks here.
                    if (discQty > quantity)
                    {
                        MessageBox.Show("Disc. qty must be less than or equal to qty", "Order");
                        return -1;
                    }

                    if (discQty < quantity * 0.25 && discQty > 0)
                    {
                        MessageBox.Show("Disc. qty must atleast be 25% of qty", "Order");
                        return -1;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Enter Valid Disclosed Quantity.");
                this.txtDiscQty.Focus();
                return -1;
            }

            return discQty;
        }

        /// <summary>
        ///     The btn submit_ click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {           
            // The group id is read here only for the confirmation text; PlaceOrder reads
            // Main.GrpId again.
            string gid = this._main.GrpId;

            // The optional pre-confirmation applies to single orders, while a group order is
            // always confirmed below with its group id. A new topmost Form owns each dialog so the
            // question appears above other windows.
            if (this._main.AppSettings.OrderSettings.PreConfirmOrderFlag && !this._placeGroupOrder)
            {
                if (MessageBox.Show(new Form{TopMost = true},"Do you want to place the Order?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            if (_placeGroupOrder)
            {
                if (MessageBox.Show(new Form { TopMost = true }, "Do you want to place the Group Order for Group Id " + gid + "?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // A dealer placing a CLI order must name a client. CLIENT users, PRO orders and group
            // orders skip this check.
            if (this._userDetails.UserType != UserType.CLIENT.ToString() && !_placeGroupOrder && this.cboProClient.Text.ToUpper() != "PRO")
            {
                if (string.IsNullOrEmpty(this.cboClientCode.Text))
                {
                    MessageBox.Show("Client code must not be empty.", Global.AppName);
                    this.cboClientCode.Focus();
                    return;
                }
            }
            // Focus returns to the main window after PlaceOrder, whether or not the order went
            // through.
            this.PlaceOrder();
            this._main.Focus();
        }

        /// <summary>
        /// Method to Place Order / Group Order
        /// </summary>
        private void PlaceOrder()
        {
            if (this.contractOrder1.Contract == null)
            {
                MessageBox.Show("Contract not found");
                return;
            }

            string clientId = null;

            // clientId starts as the login id. It is replaced by the typed client code only for a
            // dealer's CLI single order when Main has mapped clients.
            clientId = this._httpConnection.loginId;

            if (this._main.clientMapped.Count > 0 && this.cboProClient.Text.ToLower() == "cli" && !this._placeGroupOrder)
            {
                clientId = this.cboClientCode.Text;
            }

            // A group order whose login id is empty stops here without a message.
            if (string.IsNullOrEmpty(clientId) && this._placeGroupOrder)
                return;

            string loginId = this._httpConnection.loginId;
            // Any validity other than DAY is sent as IOC.
            string orderValidity = this.cboValidity.Text == "DAY" ? "DAY" : "IOC";
            string productType = this.cboProduct.Text;
            int instrumentToken = this.contractOrder1.Contract.Token1;
            // orderType stays "L" if the combo text matches none of the cases below.
            string orderType = "L";

            Exchange exchange = this.contractOrder1.Contract.Exchange;

            switch (this.cboOrderType.Text)
            {
                case "LIM":
                    orderType = "LIMIT";
                    break;
                case "MKT":
                    orderType = "MARKET";
                    break;
                case "SL":
                    orderType = "SL";
                    break;
                case "SLM":
                    orderType = "SLM";
                    break;
            }

            string transType = this.rboBuy.Checked ? "BUY" : "SELL";

            // The multiplier, DPR band and tick size are rounded to the contract precision and
            // passed to the checks. The checks run in this order because the trigger check
            // compares against the validated price and the disclosed check against the validated
            // quantity.
            var multiplier = this.contractOrder1.Contract.Multiplier > 0 ? this.contractOrder1.Contract.Multiplier : 1;
            var lowDpr = Math.Round(this.contractOrder1.Contract.LowDpr, this.contractOrder1.Contract.Precision);
            var highDpr = Math.Round(this.contractOrder1.Contract.HighDpr, this.contractOrder1.Contract.Precision);
            var ticSize = Math.Round(this.contractOrder1.Contract.TickSize, this.contractOrder1.Contract.Precision);
            int quantity = this.CheckQuantityField();

            if (quantity == -1)
                return;

            double price = this.CheckPriceField(multiplier, ticSize, lowDpr, highDpr, this.contractOrder1.Contract.Exchange);

            // NaN: the price check failed and has shown its message.
            if (double.IsNaN(price))
                return;

            double triggerPrice = this.CheckTriggerPrice(price, multiplier, ticSize, lowDpr, highDpr, this.contractOrder1.Contract.Exchange);

            // Both checks return NaN after they have shown their own message, so NaN works as a
            // "stop" marker here; no entered price can be NaN.
            if (double.IsNaN(triggerPrice))
                return;

            int discQty = this.CheckDisclosedQuantity(exchange, quantity);

            if (discQty == -1)
                return;
            string orderResult = null;
            if (this._placeGroupOrder)
            {

                PlaceGroupOrderParams placeParams = new PlaceGroupOrderParams();

                placeParams.UserOrderId = Global.ExeUserOrderId;
                placeParams.GrpId = this._main.GrpId;
                placeParams.InstrumentToken = this.contractOrder1.Contract.Token1;
                placeParams.Quantity = quantity;
                placeParams.DisclosedQuantity = discQty;
                placeParams.Price = price;
                placeParams.TriggerPrice = triggerPrice;
                // Market protection is fixed at 5 for every group and single order sent from this
                // form.
                placeParams.MarketProtectionPercentage = 5;
                placeParams.Product = productType;
                placeParams.OrderSide = transType;
                placeParams.Validity = orderValidity;
                placeParams.OrderType = orderType;

                // The exchange is sent as text. NFO never carries a disclosed quantity, and NSE
                // and CDS drop it for IOC orders. An exchange not listed leaves Exchange unset on
                // the request.
                switch (this.contractOrder1.Contract.Exchange)
                {
                    case Exchange.NSE:
                        placeParams.Exchange = "NSE";
                        if (placeParams.Validity == "IOC")
                            placeParams.DisclosedQuantity = 0;
                        break;
                    case Exchange.NFO:
                        placeParams.Exchange = "NFO";
                        placeParams.DisclosedQuantity = 0;
                        break;
                    case Exchange.CDS:
                        placeParams.Exchange = "CDS";
                        if (placeParams.Validity == "IOC")
                            placeParams.DisclosedQuantity = 0;
                        break;
                    case Exchange.MCX:
                        placeParams.Exchange = "MCX";
                        break;
                    case Exchange.MCXSX:
                        placeParams.Exchange = "MCXSX";
                        break;
                    case Exchange.BSE:
                        placeParams.Exchange = "BSE";
                        break;
                    case Exchange.BFO:
                        placeParams.Exchange = "BFO";
                        break;
                }
              

                // handle Group Order for Client
                orderResult = this._httpConnection.PlaceGroupOrderRequest(placeParams);
                // A null result means the group order failed; its message is shown and the form
                // stays open with its entries.
                if (orderResult == null)
                {
                    if (!string.IsNullOrEmpty(this._httpConnection.message))
                        MessageBox.Show(this._httpConnection.message);
                    return;
                }
                // After a group order succeeds, both this form and Main return to regular mode.
                // The form then closes, which disposes it and clears _instance.
                this._placeGroupOrder = false;
                this._main.PlaceGrpOrdFlag = this._placeGroupOrder;
                Close();

            }
            else
            {
                PlaceOrderParams placeParams = new PlaceOrderParams();

                placeParams.UserOrderId = Global.ExeUserOrderId;
                placeParams.ClientId = clientId;
                placeParams.InstrumentToken = this.contractOrder1.Contract.Token1;
                placeParams.Quantity = quantity;
                placeParams.DisclosedQuantity = discQty;
                placeParams.Price = price;
                placeParams.TriggerPrice = triggerPrice;
                placeParams.MarketProtectionPercentage = 5;
                placeParams.Product = productType;
                placeParams.OrderSide = transType;
                placeParams.Validity = orderValidity;
                placeParams.OrderType = orderType;
                // Unlike the group request, a single order also carries series, trading symbol and
                // execution type.
                placeParams.Series = this.contractOrder1.Contract.Series;
                placeParams.TradingSymbol = this.contractOrder1.Contract.TrdSymbol;
                placeParams.ExecType = ExecType;

                switch (this.contractOrder1.Contract.Exchange)
                {
                    case Exchange.NSE:
                        placeParams.Exchange = "NSE";
                        if (placeParams.Validity == "IOC")
                            placeParams.DisclosedQuantity = 0;
                        break;
                    case Exchange.NFO:
                        placeParams.Exchange = "NFO";
                        placeParams.DisclosedQuantity = 0;
                        break;
                    case Exchange.CDS:
                        placeParams.Exchange = "CDS";
                        if (placeParams.Validity == "IOC")
                            placeParams.DisclosedQuantity = 0;
                        break;
                    case Exchange.MCX:
                        placeParams.Exchange = "MCX";
                        break;
                    case Exchange.MCXSX:
                        placeParams.Exchange = "MCXSX";
                        break;
                    case Exchange.BSE:
                        placeParams.Exchange = "BSE";
                        break;
                    case Exchange.BFO:
                        placeParams.Exchange = "BFO";
                        break;
                }

                // A dealer's PRO order goes out as PROP under Main._httpCalls.loginId, replacing
                // the client id chosen above. Every other single order is sent as CLIENT.
                if (this.cboProClient.Text.ToLower() == "pro" && this._userDetails.UserType != UserType.CLIENT.ToString())
                {
                    placeParams.ProCli = "PROP";
                    placeParams.ClientId = this._main._httpCalls.loginId;
                }
                else
                    placeParams.ProCli = "CLIENT";
                orderResult = this._httpConnection.PlaceOrderRequest(placeParams);
                // A refused permission comes back as the message itself, not an order id.
                if (orderResult == this._httpConnection.message) orderResult = null;
                var name = placeParams.TradingSymbol;
                // With post-confirmation on, a successful order shows its OMS id. An empty result
                // shows the connection message, if there is one, and keeps the form open with its
                // entries.
                if (!string.IsNullOrEmpty(orderResult) && this._main.AppSettings.OrderSettings.PostConfirmOrderFlag)
                    MessageBox.Show("Order placed successfully with oms_order_id " + orderResult);
                else if (string.IsNullOrEmpty(orderResult))
                {
                    if (!string.IsNullOrEmpty(this._httpConnection.message))
                        MessageBox.Show(this._httpConnection.message);
                    return;
                }

                // A placed single order hides the form instead of closing it, so _instance stays
                // set and the next GetInstance reuses this window.
                this.Hide();

                // order placed voice notification
                if (this._main.AppSettings.OrderSettings.VoiceOrderPlace){

                    // The spoken text carries the quantity and trading symbol, with the bracketed
                    // pieces passed to Main.Speak as they are.
                    switch (placeParams.OrderSide)
                    {
                        case "BUY":
                            this._main.Speak("a buy order has been submitted,[" + Convert.ToString(quantity) + "],shares of,symbol,[" + name + "]");
                            break;
                        case "SELL":
                            this._main.Speak("a sell order has been submitted,[" + Convert.ToString(quantity) + "],shares of,symbol,[" + name + "]");
                            break;
                    }
                }
                // Main is told it is back in regular mode after any successful single order.
                this._main.PlaceGrpOrdFlag = false;
            }
        }

        /// <summary>
        ///     The btn modify_ click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void btnModify_Click(object sender, EventArgs e)
        {
            //Confirm modify order
            if (this._main.AppSettings.OrderSettings.PreConfirmOrderFlag)
            {
                // A modification is confirmed only when pre-confirmation is on; there is no group
                // form of it.
                if (MessageBox.Show(new Form { TopMost = true }, "Do you want to modify the Order?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            var contract = this.contractOrder1.Contract;
            OrderDetailLatest od = new OrderDetailLatest();

            // Without a loaded order the OMS id falls back to "0".
            var botOrderId = OrderObjModifyOnly != null ? OrderObjModifyOnly.OmsOrderId : "0";

            // An empty hidden id box falls back to Global.BackendTriggeredUserOrderId. Otherwise
            // its text must parse as a long.
            var userOrderId = string.IsNullOrEmpty(this.orderIdTb.Text) ? Global.BackendTriggeredUserOrderId : Convert.ToInt64(this.orderIdTb.Text);

            var loginId = OrderObjModifyOnly.LoginId;
            var clientId = OrderObjModifyOnly.ClientId;
            this.cboClientCode.Enabled = false;

            int instrumentToken = contract.Token1;
            string trading_symbol = contract.Symbol;

            var orderType = "LIMIT";

            switch (this.cboOrderType.Text)
            {
                case "LIM":
                    orderType = "LIMIT";
                    break;
                case "MKT":
                    orderType = "MARKET";
                    break;
                case "SL":
                    orderType = "SL";
                    break;
                case "SLM":
                    orderType = "SLM";
                    break;
            }

            var numberOfDecimal = Math.Pow(10, this.contractOrder1.Contract.Precision);
            var multiplier = this.contractOrder1.Contract.Multiplier > 0 ? this.contractOrder1.Contract.Multiplier : 1;

            var lowDpr = Math.Round(this.contractOrder1.Contract.LowDpr, this.contractOrder1.Contract.Precision);
            var highDpr = Math.Round(this.contractOrder1.Contract.HighDpr, this.contractOrder1.Contract.Precision);
            var ticSize = Math.Round(this.contractOrder1.Contract.TickSize, this.contractOrder1.Contract.Precision);

            // The same four checks as in PlaceOrder run in the same order and stop on their -1 or
            // NaN results.
            var quantity = this.CheckQuantityField();

            if (quantity == -1)
                return;

            var price = this.CheckPriceField(multiplier, ticSize, lowDpr, highDpr, this.contractOrder1.Contract.Exchange);

            // NaN: the price check failed and has shown its message.
            if (double.IsNaN(price))
                return;

            var trPrice = this.CheckTriggerPrice(price, multiplier, ticSize, lowDpr, highDpr, this.contractOrder1.Contract.Exchange);

            if (double.IsNaN(trPrice))
                return;


            int discQty = this.CheckDisclosedQuantity(this.contractOrder1.Contract.Exchange, quantity);

            if (discQty == -1)
                return;


            var orderValidity = this.cboValidity.Text == "DAY" ? "DAY" : "IOC";
            // discQty is read from the box again; CheckDisclosedQuantity has already shown the
            // text parses, so this gives the same number.
            discQty = Convert.ToInt32(this.txtDiscQty.Text.Trim());
            
            od.ClientId = clientId;
            od.InstrumentToken = this.contractOrder1.Contract.Token1;
            od.Quantity = quantity;
            od.DisclosedQuantity = discQty;
            od.Price = price;
            od.TriggerPrice = trPrice;
            od.Validity = orderValidity;
            od.OrderType = orderType;
            od.OmsOrderId = botOrderId;
            // Product and execution type come from the order being modified, not from the form,
            // since both controls are locked in modify mode.
            od.Product = OrderObjModifyOnly.Product;
            od.ExecutionType = OrderObjModifyOnly.ExecutionType;


            // The exchange is set as text as in PlaceOrder, but the disclosed quantity is sent as
            // entered. FrmModifyOrder and cboValidity_SelectedIndexChanged have already zeroed it
            // where it is not allowed.
            switch (this.contractOrder1.Contract.Exchange)
            {
                case Exchange.NSE:
                    od.Exchange = "NSE";
                    break;
                case Exchange.NFO:
                    od.Exchange = "NFO";
                    break;
                case Exchange.CDS:
                    od.Exchange = "CDS";
                    break;
                case Exchange.MCX:
                    od.Exchange = "MCX";
                    break;
                case Exchange.MCXSX:
                    od.Exchange = "MCXSX";
                    break;
                case Exchange.BSE:
                    od.Exchange = "BSE";
                    break;
                case Exchange.BFO:
                    od.Exchange = "BFO";
                    break;
            }
            
            string orderResult = null;

            // As in PlaceOrder, a dealer's PRO order goes out as PROP under
            // Main._httpCalls.loginId; everything else is CLIENT.
            if (this.cboProClient.Text.ToLower() == "pro" && this._userDetails.UserType != UserType.CLIENT.ToString())
            {
                od.Procli = "PROP";
                od.ClientId = this._main._httpCalls.loginId;
            }
            else
                od.Procli = "CLIENT";

            
            orderResult = this._httpConnection.ModifyOrderRequest(od);
            // An empty result shows the connection message, if there is one, and keeps the form
            // open. On success the form closes, which disposes it and clears _instance.
            if (string.IsNullOrEmpty(orderResult))
            {
                if (!string.IsNullOrEmpty(this._httpConnection.message))
                    MessageBox.Show(this._httpConnection.message);
                return;
            }

            var name = this.contractOrder1.TradingSymbol;

            // order modification voice notification
            if (this._main.AppSettings.OrderSettings.VoiceOrderModify)
            {
                this._main.Speak("an order has been updated to,[" + Convert.ToString(quantity) + "],shares of,symbol,[" + name + "]");
            }

            this.Close();
        }

        #endregion

        /// <summary>
        ///     The cbo order type_ selected index changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void cboOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MKT and SLM carry no price, so it is zeroed and locked. LIM and SL unlock it and
            // prefill the live bid or ask through SetPrice.
            if (this.cboOrderType.Text == "MKT" || this.cboOrderType.Text == "SLM")
            {
                this.txtPrice.Text = "0";
                this.txtPrice.Enabled = false;
            }
            else
            {
                this.txtPrice.Enabled = true;
                this.SetPrice();
            }
            // Contains("SL") enables the trigger for both SL and SLM. For LIM and MKT the trigger
            // is zeroed.
            this.txtTriggerPrice.Enabled = this.cboOrderType.Text.Contains("SL");
            if (!this.txtTriggerPrice.Enabled)
                this.txtTriggerPrice.Text = "0";
        }

        /// <summary>
        /// Set Rate for Buy and Sell price
        /// </summary>
        private void SetPrice()
        {
            NewContract newContract = this.contractOrder1.Contract;
            if (newContract == null)
                return;
            // Feed prices are divided by 10 to the power of the precision, times the multiplier.
            // Precision 2 with multiplier 1 gives bifactor 100, so an ask of 250050 becomes
            // 2500.5.
            double bifactor = Math.Pow(10, this.contractOrder1.Contract.Precision) *
                              this.contractOrder1.Contract.Multiplier;
            int precision = newContract.Precision;

            string exchange = this.contractOrder1.Contract.Exchange.ToString();

            double newPrice = 0;

            // PriceUpdates is keyed by exchange name, an underscore and the token, e.g. NSE_123.
            // With no entry, or a null one, the price box keeps its value.
            var key = exchange + "_" + this.contractOrder1.Contract.Token1;
            if (!this._main.DataFeed.PriceUpdates.ContainsKey(key))
                return;

            MarketData marketData = this._main.DataFeed.PriceUpdates[key];
            if (marketData == null)
                return;

            // A buyer gets the ask and a seller the bid. CDS rounds to 4 decimals, the four places
            // txtPrice_KeyPress allows for CDS; other exchanges round to 2.
            if (exchange == "CDS" && this.rboSell.Checked)
            {
                newPrice = Math.Round(marketData.BidPrice / bifactor, 4);
                this.txtPrice.Text = newPrice.ToString(CultureInfo.InvariantCulture);
            }
            else if (exchange == "CDS" && this.rboBuy.Checked)
            {
                newPrice = Math.Round(marketData.AskPrice / bifactor, 4);
                this.txtPrice.Text = newPrice.ToString(CultureInfo.InvariantCulture);
            }
            else if (this.rboBuy.Checked)
            {
                newPrice = Math.Round(marketData.AskPrice / bifactor, 2);
                this.txtPrice.Text = newPrice.ToString(CultureInfo.InvariantCulture);
            }
            else if (this.rboSell.Checked)
            {
                newPrice = Math.Round(marketData.BidPrice / bifactor, 2);
                this.txtPrice.Text = newPrice.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        ///     The complete visible events.
        /// </summary>
        private void CompleteVisibleEvents()
        {
            // This reset is shared by FrmNewOrder and FrmModifyOrder. It zeroes the disclosed and
            // trigger boxes, sets the side button from TransType and drops any loaded order.
            this.txtDiscQty.Text = "0";
            this.txtTriggerPrice.Text = "0";
            if (this.TransType == "BUY")
            {
                this.rboBuy.Checked = true;
                this.rboBuy.TabStop = false;
            }
            else
            {
                this.rboSell.Checked = true;
                this.rboSell.TabStop = false;
            }
            OrderObjModifyOnly = null;
            // DialogResult is reset to None so a result from an earlier use does not carry over.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        ///     The cbo pro client_ selected index changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void cboProClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching sides always clears the client code. PRO also locks it, since PRO orders
            // go out under the login id.
            if (this.cboProClient.Text.ToLower() == "pro")
            {
                this.cboClientCode.Enabled = false;
                this.cboClientCode.ResetText();
            }
            else
            {
                this.cboClientCode.Enabled = true;
                this.cboClientCode.ResetText();
            }
        }

        /// <summary>
        ///     The cbo client code_ key press.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void cboClientCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing is routed through AutoSearch, which accepts only characters that keep the
            // text a prefix of a listed client code.
            if (!(sender is ComboBox comboBox))
                return;
            AutoSearch(comboBox, e, false);
        }

        /// <summary>
        /// Fills the client code list from the mapped clients.
        /// </summary>
        private void populateCboClientCode()
        {
            // The list is filled at most once per form, because cboClientCodeVisible stays true
            // after the first fill. CLIENT users never get the mapped list.
            if (this.cboClientCodeVisible || this._userDetails.UserType == UserType.CLIENT.ToString())
                return;
            this.cboClientCode.BeginUpdate();
            // Empty side text counts as CLI. This is the case when the constructor calls this
            // method before any side is selected.
            if (this.cboProClient.Text.ToLower() == "cli" || this.cboProClient.Text.ToLower() == "")
            {
                this.cboClientCode.Enabled = true;
                this.cboClientCode.Items.Clear();
                if (this._main.clientMapped.Count > 0)
                    this.cboClientCode.Items.AddRange(this._main.clientMapped.ToArray());
                this.cboClientCode.EndUpdate();
                this.cboClientCodeVisible = true;
            }
            else
                this.cboClientCode.Enabled = false;
        }

        /// <summary>
        ///     The auto search.
        /// </summary>
        /// <param name="xcb">
        ///     The xcb.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        /// <param name="blnLimitToList">
        ///     The bln limit to list.
        /// </param>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            // This event is the core auto-complete functionality.
            // At run time, as the user types 
            // each character, this procedure does a search on the item in the list
            // that starts with the sought text, selects it, highlights the text that
            // follows the sought text, and changes the sought text to reflect the 
            // correct capitalization of the selected item's text.

            // declare local variables
            int intIdx;
            string strFindStr;

            // if a "backspace" character, clear the text when at the start
            if (e.KeyChar == 8)
            {
                // Backspace with the caret at position 0 or 1 empties the box. Elsewhere it is
                // left unhandled and deletes normally.
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                    return;
                }

                return;
            }

            // if the selection lies outside the text, do nothing and get out
            if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0)
                return;

            // The search text is the typed text plus the new key. When the auto-completed tail is
            // highlighted, only the part before the highlight is kept: text "AB12" with "12"
            // highlighted and key '3' searches for "AB3".
            if (xcb.SelectionLength == 0)
            {
                strFindStr = xcb.Text + e.KeyChar.ToString();
            }
            else
            {
                // Take the part of the text that is highlighted,
                // and use only the part of the text 
                // that is before the highlight
                // and add the latest character to it.
                strFindStr = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString();
            }

            // FindString matches a prefix without regard to case and returns the first match in
            // the sorted list.
            intIdx = xcb.FindString(strFindStr);

            // if FindString found a match, then add the matched
            // item to the Text property of the combo box.
            if (intIdx != -1)
            {
                // The matched item replaces the text, and everything after the typed part is
                // highlighted. Finding "AB12" for "AB" leaves "12" selected, so the next key
                // overwrites it.
                xcb.SelectedText = "";
                xcb.SelectedIndex = intIdx;

                // select the text that follows the sought text portion
                xcb.SelectionStart = strFindStr.Length;
                xcb.SelectionLength = xcb.Text.Length;

                // handle the keypress so that there is no beeping
                e.Handled = true;
            }
            else
            {
                // this handles the keypress so there is no beeping when they hit
                // a character that does not exist in the list.
                e.Handled = true;
                // Handled is already set, so a character that matches no client code never reaches
                // the text.
                return;
            }
        }

        /// <summary>
        ///     The txt qty_ key press.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through. txtDiscQty shares this
            // handler.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        ///     The txt price_ key press.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This handler is shared by the price and trigger boxes. Non-MCX contracts accept
            // digits and '.'; MCX, and the case with no contract, also accept '-'.
            if (this.contractOrder1.Contract != null && this.contractOrder1.Contract.Exchange != Exchange.MCX)
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                    && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                    && e.KeyChar != '.' && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
            }

            // restrict '.' 
            if (sender is TextBox textBox && e.KeyChar == '.' && textBox.Text.IndexOf('.') > -1)
            {
                // A second decimal point is refused.
                e.Handled = true;
            }

            // restrict 2 digit after '.' 
            if (this.contractOrder1.Contract == null)
            {
                // Once the text contains a point followed by two digits, every further printable
                // key is refused unless some text is selected. For example, 12.50 refuses another
                // digit wherever the caret is. CDS allows four places instead of two.
                if (sender is TextBox tb && !char.IsControl(e.KeyChar) && Regex.IsMatch(tb.Text.Trim(), @"\.\d\d")
                    && string.IsNullOrWhiteSpace(tb.SelectedText))
                {
                    e.Handled = true;
                }
            }
            else if (string.Compare(this.contractOrder1.Contract.Exchange.ToString(), @"CDS", System.StringComparison.OrdinalIgnoreCase) != 0)
            {
                if (sender is TextBox tb && !char.IsControl(e.KeyChar) && Regex.IsMatch(tb.Text.Trim(), @"\.\d\d")
                    && string.IsNullOrWhiteSpace(tb.SelectedText))
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (sender is TextBox tb && !char.IsControl(e.KeyChar) && Regex.IsMatch(tb.Text.Trim(), @"\.\d\d\d\d")
                    && string.IsNullOrWhiteSpace(tb.SelectedText))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        ///     The txt trigger price_ key down.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void txtTriggerPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Steps the trigger price by ticks like txtPrice_KeyDown, but an empty box is first
            // set to 0 so the arrows work from zero. Up on an empty box with tick 0.05 gives 0.05.
            if (!(sender is TextBox txt))
                return;
            try
            {
                this.contractOrder1.Contract.Multiplier = this.contractOrder1.Contract.Multiplier > 0 ? this.contractOrder1.Contract.Multiplier : 1;
                if (string.IsNullOrEmpty(txt.Text))
                {
                    txt.Text = "0";
                }
                var price = Convert.ToDecimal(txt.Text.Trim());

                var numberOfDecimal = Math.Pow(10, this.contractOrder1.Contract.Precision);

                var ticSize = Math.Round(this.contractOrder1.Contract.TickSize, this.contractOrder1.Contract.Precision);

                var gap = price % ticSize;

                switch (e.KeyCode)
                {
                    case Keys.Up:
                        if (price % ticSize != decimal.Zero)
                        {
                            price = price - gap;
                        }
                        price = price + ticSize;
                        txt.Text = (price).ToString();
                        break;

                    case Keys.Down:
                        if (price > decimal.Zero)
                        {
                            if (price % ticSize != decimal.Zero)
                            {
                                price = price - gap;
                                txt.Text = (price).ToString();
                                break;
                            }
                            price = price - ticSize;
                        }
                        txt.Text = (price).ToString();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///     The cbo validity_ selected index changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void cboValidity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // NFO and IOC orders carry no disclosed quantity, so it is zeroed and locked.
            // Otherwise, with DAY, the box is re-enabled whatever the exchange.
            if (this.contractOrder1.cboExng.Text == "NFO")
            {
                this.txtDiscQty.Text = "0";
                this.txtDiscQty.Enabled = false;
            }
            else if (this.cboValidity.Text == "IOC")
            {
                this.txtDiscQty.Text = "0";
                this.txtDiscQty.Enabled = false;
            }
            else
                this.txtDiscQty.Enabled = true;
        }

        /// <summary>
        ///     The order form_ location changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void OrderForm_LocationChanged(object sender, EventArgs e)
        {
            // A manual start position makes later Show calls keep Location instead of recentring.
            // The saved X and Y are read by the next constructor.
            this.StartPosition = FormStartPosition.Manual;
            this._main.XlocationOrderForm = this.Location.X;
            this._main.YlocationOrderForm = this.Location.Y;
        }

        /// <summary>
        ///     The txt price_ enter.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void txtPrice_Enter(object sender, EventArgs e)
        {
            // The quantity, price, trigger and disclosed boxes all use this handler, so entering
            // any of them selects its whole text and the first key replaces it.
            if (sender as TextBox == null)
                return;
            this.SelectionOnEdit((TextBox)sender, e, false);
        }

        /// <summary>
        /// Selection of Edit fields.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="v"></param>
        private void SelectionOnEdit(TextBox sender, EventArgs e, bool v)
        {
            // Empty text has nothing to select.
            if (!string.IsNullOrEmpty(sender.Text))
            {
                sender.SelectionStart = 0;
                sender.SelectionLength = sender.Text.Length;
            }
        }

        /// <summary>
        /// Repopulates the client codes when the list is empty or shows the preferred client.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboClientCode_MouseClick(object sender, MouseEventArgs e)
        {
            // populateCboClientCode returns at once after its first fill, and always for CLIENT
            // users. A click therefore adds items only while no fill has happened yet.
            if(this.cboClientCode.Items.Count == 0 || this.cboClientCode.Text.ToString() == this._main.AppSettings.OrderSettings.PreferredClient)
            {
                this.populateCboClientCode();
            }
        }

        /// <summary>
        /// Sets ExecType on every CheckedChanged of this button, whether it was checked or cleared;
        /// PlaceOrder sends ExecType with a single order.
        /// </summary>
        private void regularRBTN_CheckedChanged(object sender, EventArgs e)
        {
            ExecType = ExecutionType.REGULAR.ToString();
        }

        /// <summary>
        /// Same as the REG handler, but records AMO.
        /// </summary>
        private void amoRBTN_CheckedChanged(object sender, EventArgs e)
        {
            ExecType = ExecutionType.AMO.ToString();
        }

        #region Dispose

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // _instance is cleared first, so the next GetInstance builds a new form instead of
            // returning this disposed one.
            _instance = null;

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
            // Focus goes back to the main window once the form is torn down.
            this._main.Focus();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.rboBuy = new System.Windows.Forms.RadioButton();
            this.rboSell = new System.Windows.Forms.RadioButton();
            this.buysellPanel = new System.Windows.Forms.Panel();
            this.lbExchange = new System.Windows.Forms.Label();
            this.cboValidity = new System.Windows.Forms.ComboBox();
            this.lblValidity = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.pnlNormalOrder = new System.Windows.Forms.Panel();
            this.lblProCli = new System.Windows.Forms.Label();
            this.cboProClient = new System.Windows.Forms.ComboBox();
            this.orderIdTb = new System.Windows.Forms.TextBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cboProduct = new System.Windows.Forms.ComboBox();
            this.lblOrdType = new System.Windows.Forms.Label();
            this.cboOrderType = new System.Windows.Forms.ComboBox();
            this.lblQty = new System.Windows.Forms.Label();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.clientCodelbl = new System.Windows.Forms.Label();
            this.cboClientCode = new System.Windows.Forms.ComboBox();
            this.lblDiscQty = new System.Windows.Forms.Label();
            this.txtTriggerPrice = new System.Windows.Forms.TextBox();
            this.txtDiscQty = new System.Windows.Forms.TextBox();
            this.lblTrPrice = new System.Windows.Forms.Label();
            this.symPanel = new System.Windows.Forms.Panel();
            this.contractOrder1 = new Obbetro.UserControls.ContractOrder();
            this.lblInstName = new System.Windows.Forms.Label();
            this.lblExng = new System.Windows.Forms.Label();
            this.lblExpiry = new System.Windows.Forms.Label();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.btnModify = new System.Windows.Forms.Button();
            this.lblStrike = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.cbo3lOrder = new System.Windows.Forms.ComboBox();
            this.cbo2lOrder = new System.Windows.Forms.ComboBox();
            this.rbo3lOrder = new System.Windows.Forms.RadioButton();
            this.rbo2lOrder = new System.Windows.Forms.RadioButton();
            this.rboBracketOrder = new System.Windows.Forms.RadioButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlExecType = new System.Windows.Forms.Panel();
            this.regularRBTN = new System.Windows.Forms.RadioButton();
            this.amoRBTN = new System.Windows.Forms.RadioButton();
            this.buysellPanel.SuspendLayout();
            this.pnlNormalOrder.SuspendLayout();
            this.symPanel.SuspendLayout();
            pnlExecType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rboBuy
            // 
            this.rboBuy.AutoSize = true;
            this.rboBuy.Checked = true;
            this.rboBuy.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboBuy.Location = new System.Drawing.Point(8, 6);
            this.rboBuy.Margin = new System.Windows.Forms.Padding(0);
            this.rboBuy.Name = "rboBuy";
            this.rboBuy.Size = new System.Drawing.Size(52, 22);
            this.rboBuy.TabIndex = 103;
            this.rboBuy.TabStop = true;
            this.rboBuy.Text = "BUY";
            this.rboBuy.UseVisualStyleBackColor = true;
            this.rboBuy.CheckedChanged += new System.EventHandler(this.rboBuy_CheckedChanged);
            // 
            // rboSell
            // 
            this.rboSell.AutoSize = true;
            this.rboSell.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboSell.Location = new System.Drawing.Point(8, 35);
            this.rboSell.Margin = new System.Windows.Forms.Padding(0);
            this.rboSell.Name = "rboSell";
            this.rboSell.Size = new System.Drawing.Size(52, 22);
            this.rboSell.TabIndex = 104;
            this.rboSell.Text = "SELL";
            this.rboSell.UseVisualStyleBackColor = true;
            this.rboSell.CheckedChanged += new System.EventHandler(this.rboSell_CheckedChanged);
            // 
            // buysellPanel
            // 
            this.buysellPanel.Controls.Add(this.rboBuy);
            this.buysellPanel.Controls.Add(this.rboSell);
            this.buysellPanel.Location = new System.Drawing.Point(2, 61);
            this.buysellPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buysellPanel.Name = "buysellPanel";
            this.buysellPanel.Size = new System.Drawing.Size(59, 68);
            this.buysellPanel.TabIndex = 102;
            // 
            // lbExchange
            // 
            this.lbExchange.AutoSize = true;
            this.lbExchange.Font = new System.Drawing.Font("Open Sans", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbExchange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbExchange.Location = new System.Drawing.Point(3, 28);
            this.lbExchange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbExchange.MaximumSize = new System.Drawing.Size(75, 28);
            this.lbExchange.MinimumSize = new System.Drawing.Size(80, 28);
            this.lbExchange.Name = "lbExchange";
            this.lbExchange.Size = new System.Drawing.Size(80, 28);
            this.lbExchange.TabIndex = 100;
            this.lbExchange.Text = "EXCHG";
            // 
            // cboValidity
            // 
            this.cboValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValidity.FormattingEnabled = true;
            this.cboValidity.Items.AddRange(new object[] {
            "DAY",
            "IOC"});
            this.cboValidity.Location = new System.Drawing.Point(627, 45);
            this.cboValidity.Margin = new System.Windows.Forms.Padding(0);
            this.cboValidity.Name = "cboValidity";
            this.cboValidity.Size = new System.Drawing.Size(63, 25);
            this.cboValidity.TabIndex = 1;
            this.cboValidity.SelectedIndexChanged += new System.EventHandler(this.cboValidity_SelectedIndexChanged);
            this.cboValidity.Leave += new System.EventHandler(this.cboValidity_Leave);
            // 
            // lblValidity
            // 
            this.lblValidity.AutoSize = true;
            this.lblValidity.Location = new System.Drawing.Point(628, 25);
            this.lblValidity.Margin = new System.Windows.Forms.Padding(0);
            this.lblValidity.Name = "lblValidity";
            this.lblValidity.Size = new System.Drawing.Size(35, 17);
            this.lblValidity.TabIndex = 21;
            this.lblValidity.Text = "Valid";
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.White;
            this.btnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSubmit.ForeColor = System.Drawing.Color.Black;
            this.btnSubmit.Location = new System.Drawing.Point(669, 102);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(0);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(63, 25);
            this.btnSubmit.TabIndex = 10;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // pnlNormalOrder
            // 
            this.pnlNormalOrder.Controls.Add(pnlExecType);
            this.pnlNormalOrder.Controls.Add(this.lbExchange);
            this.pnlNormalOrder.Controls.Add(this.buysellPanel);
            this.pnlNormalOrder.Controls.Add(this.lblProCli);
            this.pnlNormalOrder.Controls.Add(this.cboProClient);
            this.pnlNormalOrder.Controls.Add(this.orderIdTb);
            this.pnlNormalOrder.Controls.Add(this.lblProduct);
            this.pnlNormalOrder.Controls.Add(this.cboProduct);
            this.pnlNormalOrder.Controls.Add(this.lblOrdType);
            this.pnlNormalOrder.Controls.Add(this.cboOrderType);
            this.pnlNormalOrder.Controls.Add(this.lblQty);
            this.pnlNormalOrder.Controls.Add(this.txtQty);
            this.pnlNormalOrder.Controls.Add(this.lblPrice);
            this.pnlNormalOrder.Controls.Add(this.txtPrice);
            this.pnlNormalOrder.Controls.Add(this.clientCodelbl);
            this.pnlNormalOrder.Controls.Add(this.cboClientCode);
            this.pnlNormalOrder.Controls.Add(this.lblDiscQty);
            this.pnlNormalOrder.Controls.Add(this.txtTriggerPrice);
            this.pnlNormalOrder.Controls.Add(this.txtDiscQty);
            this.pnlNormalOrder.Controls.Add(this.lblTrPrice);
            this.pnlNormalOrder.Controls.Add(this.symPanel);
            this.pnlNormalOrder.Controls.Add(this.lblInstName);
            this.pnlNormalOrder.Controls.Add(this.lblExng);
            this.pnlNormalOrder.Controls.Add(this.cboValidity);
            this.pnlNormalOrder.Controls.Add(this.lblExpiry);
            this.pnlNormalOrder.Controls.Add(this.lblSymbol);
            this.pnlNormalOrder.Controls.Add(this.btnSubmit);
            this.pnlNormalOrder.Controls.Add(this.btnModify);
            this.pnlNormalOrder.Controls.Add(this.lblStrike);
            this.pnlNormalOrder.Controls.Add(this.lblType);
            this.pnlNormalOrder.Controls.Add(this.lblValidity);
            this.pnlNormalOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNormalOrder.Location = new System.Drawing.Point(0, 0);
            this.pnlNormalOrder.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNormalOrder.Name = "pnlNormalOrder";
            this.pnlNormalOrder.Size = new System.Drawing.Size(734, 135);
            this.pnlNormalOrder.TabIndex = 0;
            // 
            // lblProCli
            // 
            this.lblProCli.AutoSize = true;
            this.lblProCli.Location = new System.Drawing.Point(508, 83);
            this.lblProCli.Margin = new System.Windows.Forms.Padding(0);
            this.lblProCli.Name = "lblProCli";
            this.lblProCli.Size = new System.Drawing.Size(35, 17);
            this.lblProCli.TabIndex = 68;
            this.lblProCli.Text = "Pr/Cl";
            // 
            // cboProClient
            // 
            this.cboProClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProClient.FormattingEnabled = true;
            this.cboProClient.Items.AddRange(new object[] {
            "CLI",
            "PRO"});
            this.cboProClient.Location = new System.Drawing.Point(511, 104);
            this.cboProClient.Margin = new System.Windows.Forms.Padding(0);
            this.cboProClient.Name = "cboProClient";
            this.cboProClient.Size = new System.Drawing.Size(63, 25);
            this.cboProClient.TabIndex = 8;
            this.cboProClient.SelectedIndexChanged += new System.EventHandler(this.cboProClient_SelectedIndexChanged);
            // 
            // orderIdTb
            // 
            this.orderIdTb.Location = new System.Drawing.Point(785, 89);
            this.orderIdTb.Margin = new System.Windows.Forms.Padding(0);
            this.orderIdTb.Name = "orderIdTb";
            this.orderIdTb.Size = new System.Drawing.Size(23, 24);
            this.orderIdTb.TabIndex = 106;
            this.orderIdTb.Text = "0";
            this.orderIdTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.orderIdTb.Visible = false;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(114, 83);
            this.lblProduct.Margin = new System.Windows.Forms.Padding(0);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(34, 17);
            this.lblProduct.TabIndex = 55;
            this.lblProduct.Text = "Prod";
            // 
            // cboProduct
            // 
            this.cboProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProduct.FormattingEnabled = true;
            this.cboProduct.Items.AddRange(new object[] {
            "NRML",
            "CNC"});
            this.cboProduct.Location = new System.Drawing.Point(115, 104);
            this.cboProduct.Margin = new System.Windows.Forms.Padding(0);
            this.cboProduct.Name = "cboProduct";
            this.cboProduct.Size = new System.Drawing.Size(63, 25);
            this.cboProduct.TabIndex = 2;
            // 
            // lblOrdType
            // 
            this.lblOrdType.AutoSize = true;
            this.lblOrdType.Location = new System.Drawing.Point(180, 84);
            this.lblOrdType.Margin = new System.Windows.Forms.Padding(0);
            this.lblOrdType.Name = "lblOrdType";
            this.lblOrdType.Size = new System.Drawing.Size(42, 17);
            this.lblOrdType.TabIndex = 57;
            this.lblOrdType.Text = "Ord ty";
            // 
            // cboOrderType
            // 
            this.cboOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderType.FormattingEnabled = true;
            this.cboOrderType.Location = new System.Drawing.Point(180, 104);
            this.cboOrderType.Margin = new System.Windows.Forms.Padding(0);
            this.cboOrderType.Name = "cboOrderType";
            this.cboOrderType.Size = new System.Drawing.Size(63, 25);
            this.cboOrderType.TabIndex = 3;
            this.cboOrderType.SelectedIndexChanged += new System.EventHandler(this.cboOrderType_SelectedIndexChanged);
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Location = new System.Drawing.Point(244, 84);
            this.lblQty.Margin = new System.Windows.Forms.Padding(0);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(27, 17);
            this.lblQty.TabIndex = 62;
            this.lblQty.Text = "Qty";
            // 
            // txtQty
            // 
            this.txtQty.Location = new System.Drawing.Point(246, 104);
            this.txtQty.Margin = new System.Windows.Forms.Padding(0);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(63, 24);
            this.txtQty.TabIndex = 4;
            this.txtQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQty.Enter += new System.EventHandler(this.txtPrice_Enter);
            this.txtQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQty_KeyDown);
            this.txtQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQty_KeyPress);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(310, 85);
            this.lblPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(36, 17);
            this.lblPrice.TabIndex = 63;
            this.lblPrice.Text = "Price";
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(313, 104);
            this.txtPrice.Margin = new System.Windows.Forms.Padding(0);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(63, 24);
            this.txtPrice.TabIndex = 5;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrice.Enter += new System.EventHandler(this.txtPrice_Enter);
            this.txtPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPrice_KeyDown);
            this.txtPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // clientCodelbl
            // 
            this.clientCodelbl.AutoSize = true;
            this.clientCodelbl.Location = new System.Drawing.Point(574, 83);
            this.clientCodelbl.Margin = new System.Windows.Forms.Padding(0);
            this.clientCodelbl.Name = "clientCodelbl";
            this.clientCodelbl.Size = new System.Drawing.Size(52, 17);
            this.clientCodelbl.TabIndex = 64;
            this.clientCodelbl.Text = "Cli code";
            // 
            // cboClientCode
            // 
            this.cboClientCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboClientCode.FormattingEnabled = true;
            this.cboClientCode.Location = new System.Drawing.Point(576, 103);
            this.cboClientCode.Margin = new System.Windows.Forms.Padding(0);
            this.cboClientCode.Name = "cboClientCode";
            this.cboClientCode.Size = new System.Drawing.Size(91, 25);
            this.cboClientCode.Sorted = true;
            this.cboClientCode.TabIndex = 9;
            this.cboClientCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboClientCode_KeyPress);
            this.cboClientCode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboClientCode_MouseClick);
            // 
            // lblDiscQty
            // 
            this.lblDiscQty.AutoSize = true;
            this.lblDiscQty.Location = new System.Drawing.Point(442, 83);
            this.lblDiscQty.Margin = new System.Windows.Forms.Padding(0);
            this.lblDiscQty.Name = "lblDiscQty";
            this.lblDiscQty.Size = new System.Drawing.Size(43, 17);
            this.lblDiscQty.TabIndex = 65;
            this.lblDiscQty.Text = "Ds qty";
            // 
            // txtTriggerPrice
            // 
            this.txtTriggerPrice.Enabled = false;
            this.txtTriggerPrice.Location = new System.Drawing.Point(379, 104);
            this.txtTriggerPrice.Margin = new System.Windows.Forms.Padding(0);
            this.txtTriggerPrice.Name = "txtTriggerPrice";
            this.txtTriggerPrice.Size = new System.Drawing.Size(63, 24);
            this.txtTriggerPrice.TabIndex = 6;
            this.txtTriggerPrice.Text = "0";
            this.txtTriggerPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTriggerPrice.Enter += new System.EventHandler(this.txtPrice_Enter);
            this.txtTriggerPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTriggerPrice_KeyDown);
            this.txtTriggerPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // txtDiscQty
            // 
            this.txtDiscQty.Location = new System.Drawing.Point(445, 104);
            this.txtDiscQty.Margin = new System.Windows.Forms.Padding(0);
            this.txtDiscQty.Name = "txtDiscQty";
            this.txtDiscQty.Size = new System.Drawing.Size(63, 24);
            this.txtDiscQty.TabIndex = 7;
            this.txtDiscQty.Text = "0";
            this.txtDiscQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscQty.Enter += new System.EventHandler(this.txtPrice_Enter);
            this.txtDiscQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQty_KeyPress);
            // 
            // lblTrPrice
            // 
            this.lblTrPrice.AutoSize = true;
            this.lblTrPrice.Location = new System.Drawing.Point(377, 83);
            this.lblTrPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblTrPrice.Name = "lblTrPrice";
            this.lblTrPrice.Size = new System.Drawing.Size(54, 17);
            this.lblTrPrice.TabIndex = 66;
            this.lblTrPrice.Text = "Tr. price";
            // 
            // symPanel
            // 
            this.symPanel.Controls.Add(this.contractOrder1);
            this.symPanel.Location = new System.Drawing.Point(117, 45);
            this.symPanel.Margin = new System.Windows.Forms.Padding(0);
            this.symPanel.Name = "symPanel";
            this.symPanel.Size = new System.Drawing.Size(511, 38);
            this.symPanel.TabIndex = 107;
            // 
            // contractOrder1
            // 
            this.contractOrder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contractOrder1.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contractOrder1.Location = new System.Drawing.Point(0, 0);
            this.contractOrder1.Margin = new System.Windows.Forms.Padding(0);
            this.contractOrder1.MaximumSize = new System.Drawing.Size(550, 38);
            this.contractOrder1.Name = "contractOrder1";
            this.contractOrder1.Size = new System.Drawing.Size(511, 38);
            this.contractOrder1.TabIndex = 0;
            // 
            // lblInstName
            // 
            this.lblInstName.AutoSize = true;
            this.lblInstName.Location = new System.Drawing.Point(172, 28);
            this.lblInstName.Margin = new System.Windows.Forms.Padding(0);
            this.lblInstName.Name = "lblInstName";
            this.lblInstName.Size = new System.Drawing.Size(63, 17);
            this.lblInstName.TabIndex = 18;
            this.lblInstName.Text = "Inst name";
            // 
            // lblExng
            // 
            this.lblExng.AutoSize = true;
            this.lblExng.Location = new System.Drawing.Point(115, 28);
            this.lblExng.Margin = new System.Windows.Forms.Padding(0);
            this.lblExng.Name = "lblExng";
            this.lblExng.Size = new System.Drawing.Size(35, 17);
            this.lblExng.TabIndex = 52;
            this.lblExng.Text = "Exng";
            // 
            // lblExpiry
            // 
            this.lblExpiry.AutoSize = true;
            this.lblExpiry.Location = new System.Drawing.Point(387, 26);
            this.lblExpiry.Margin = new System.Windows.Forms.Padding(0);
            this.lblExpiry.Name = "lblExpiry";
            this.lblExpiry.Size = new System.Drawing.Size(42, 17);
            this.lblExpiry.TabIndex = 18;
            this.lblExpiry.Text = "Expiry";
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Location = new System.Drawing.Point(263, 28);
            this.lblSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(49, 17);
            this.lblSymbol.TabIndex = 18;
            this.lblSymbol.Text = "Symbol";
            // 
            // btnModify
            // 
            this.btnModify.BackColor = System.Drawing.Color.White;
            this.btnModify.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModify.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnModify.ForeColor = System.Drawing.Color.Black;
            this.btnModify.Location = new System.Drawing.Point(673, 103);
            this.btnModify.Margin = new System.Windows.Forms.Padding(0);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(60, 25);
            this.btnModify.TabIndex = 11;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = false;
            this.btnModify.Visible = false;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // lblStrike
            // 
            this.lblStrike.AutoSize = true;
            this.lblStrike.Location = new System.Drawing.Point(530, 26);
            this.lblStrike.Margin = new System.Windows.Forms.Padding(0);
            this.lblStrike.Name = "lblStrike";
            this.lblStrike.Size = new System.Drawing.Size(40, 17);
            this.lblStrike.TabIndex = 18;
            this.lblStrike.Text = "Strike";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(477, 27);
            this.lblType.Margin = new System.Windows.Forms.Padding(0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(35, 17);
            this.lblType.TabIndex = 18;
            this.lblType.Text = "Type";
            // 
            // cbo3lOrder
            // 
            this.cbo3lOrder.FormattingEnabled = true;
            this.cbo3lOrder.Items.AddRange(new object[] {
            "Butterfly",
            "Conrev"});
            this.cbo3lOrder.Location = new System.Drawing.Point(494, 1);
            this.cbo3lOrder.Name = "cbo3lOrder";
            this.cbo3lOrder.Size = new System.Drawing.Size(121, 21);
            this.cbo3lOrder.TabIndex = 6;
            // 
            // cbo2lOrder
            // 
            this.cbo2lOrder.FormattingEnabled = true;
            this.cbo2lOrder.Items.AddRange(new object[] {
            "Spread"});
            this.cbo2lOrder.Location = new System.Drawing.Point(288, 1);
            this.cbo2lOrder.Name = "cbo2lOrder";
            this.cbo2lOrder.Size = new System.Drawing.Size(121, 21);
            this.cbo2lOrder.TabIndex = 5;
            // 
            // rbo3lOrder
            // 
            this.rbo3lOrder.AutoSize = true;
            this.rbo3lOrder.Location = new System.Drawing.Point(417, 3);
            this.rbo3lOrder.Name = "rbo3lOrder";
            this.rbo3lOrder.Size = new System.Drawing.Size(69, 18);
            this.rbo3lOrder.TabIndex = 4;
            this.rbo3lOrder.TabStop = true;
            this.rbo3lOrder.Text = "3L Order";
            this.rbo3lOrder.UseVisualStyleBackColor = true;
            // 
            // rbo2lOrder
            // 
            this.rbo2lOrder.AutoSize = true;
            this.rbo2lOrder.Location = new System.Drawing.Point(211, 3);
            this.rbo2lOrder.Name = "rbo2lOrder";
            this.rbo2lOrder.Size = new System.Drawing.Size(69, 18);
            this.rbo2lOrder.TabIndex = 3;
            this.rbo2lOrder.TabStop = true;
            this.rbo2lOrder.Text = "2L Order";
            this.rbo2lOrder.UseVisualStyleBackColor = true;
            // 
            // rboBracketOrder
            // 
            this.rboBracketOrder.AutoSize = true;
            this.rboBracketOrder.Location = new System.Drawing.Point(138, 3);
            this.rboBracketOrder.Name = "rboBracketOrder";
            this.rboBracketOrder.Size = new System.Drawing.Size(65, 18);
            this.rboBracketOrder.TabIndex = 2;
            this.rboBracketOrder.TabStop = true;
            this.rboBracketOrder.Text = "Bracket";
            this.rboBracketOrder.UseVisualStyleBackColor = true;
            // 
            // pnlExecType
            // 
            pnlExecType.Controls.Add(this.regularRBTN);
            pnlExecType.Controls.Add(this.amoRBTN);
            pnlExecType.Location = new System.Drawing.Point(0, 2);
            pnlExecType.Margin = new System.Windows.Forms.Padding(0);
            pnlExecType.Name = "pnlExecType";
            pnlExecType.Size = new System.Drawing.Size(172, 26);
            pnlExecType.TabIndex = 108;
            // 
            // regularRBTN
            // 
            this.regularRBTN.AutoSize = true;
            this.regularRBTN.Checked = true;
            this.regularRBTN.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regularRBTN.Location = new System.Drawing.Point(9, 0);
            this.regularRBTN.Margin = new System.Windows.Forms.Padding(0);
            this.regularRBTN.Name = "regularRBTN";
            this.regularRBTN.Size = new System.Drawing.Size(51, 22);
            this.regularRBTN.TabIndex = 103;
            this.regularRBTN.TabStop = true;
            this.regularRBTN.Text = "REG";
            this.regularRBTN.UseVisualStyleBackColor = true;
            this.regularRBTN.CheckedChanged += new System.EventHandler(this.regularRBTN_CheckedChanged);
            // 
            // amoRBTN
            // 
            this.amoRBTN.AutoSize = true;
            this.amoRBTN.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amoRBTN.Location = new System.Drawing.Point(79, 0);
            this.amoRBTN.Margin = new System.Windows.Forms.Padding(0);
            this.amoRBTN.Name = "amoRBTN";
            this.amoRBTN.Size = new System.Drawing.Size(58, 22);
            this.amoRBTN.TabIndex = 104;
            this.amoRBTN.Text = "AMO";
            this.amoRBTN.UseVisualStyleBackColor = true;
            this.amoRBTN.CheckedChanged += new System.EventHandler(this.amoRBTN_CheckedChanged);
            // 
            // OrderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SeaGreen;
            this.ClientSize = new System.Drawing.Size(734, 136);
            this.Controls.Add(this.pnlNormalOrder);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(750, 175);
            this.MinimumSize = new System.Drawing.Size(700, 175);
            this.Name = "OrderForm";
            this.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Palette.Caption = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(11)))), ((int)(((byte)(11)))));
            this.Palette.CaptionText = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Palette.CheckedDark = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.Palette.CheckedLight = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.Palette.Control = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Palette.ControlBorder = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Palette.ControlDark = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.Palette.ControlLight = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Palette.ControlText = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Palette.Highlight = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.Palette.HighlightDark = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Palette.HighlightLight = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.Palette.HighlightText = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Palette.Menu = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Palette.MenuText = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Palette.PressedDark = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.Palette.PressedLight = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.Palette.SelectedBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Palette.Window = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Palette.WindowText = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Order Window";
            this.LocationChanged += new System.EventHandler(this.OrderForm_LocationChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OrderForm_KeyUp);
            this.buysellPanel.ResumeLayout(false);
            this.buysellPanel.PerformLayout();
            this.pnlNormalOrder.ResumeLayout(false);
            this.pnlNormalOrder.PerformLayout();
            this.symPanel.ResumeLayout(false);
            pnlExecType.ResumeLayout(false);
            pnlExecType.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        ///     The components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     The buysell panel.
        /// </summary>
        private Panel buysellPanel;

        /// <summary>
        /// The symbol panel.
        /// </summary>
        private Panel symPanel;

        /// <summary>
        ///     The lbl inst name.
        /// </summary>
        private Label lblInstName;

        /// <summary>
        ///     The lbl exng.
        /// </summary>
        private Label lblExng;

        /// <summary>
        ///     The lbl expiry.
        /// </summary>
        private Label lblExpiry;

        /// <summary>
        ///     The lbl symbol.
        /// </summary>
        private Label lblSymbol;

        /// <summary>
        ///     The lbl strike.
        /// </summary>
        private Label lblStrike;

        /// <summary>
        ///     The lbl type.
        /// </summary>
        private Label lblType;

        /// <summary>
        ///     The lbl product.
        /// </summary>
        private Label lblProduct;

        /// <summary>
        ///     The lbl ord type.
        /// </summary>
        private Label lblOrdType;

        /// <summary>
        ///     The lbl qty.
        /// </summary>
        private Label lblQty;

        /// <summary>
        ///     The txt qty.
        /// </summary>
        public TextBox txtQty;

        /// <summary>
        ///     The lbl price.
        /// </summary>
        private Label lblPrice;

        /// <summary>
        ///     The txt price.
        /// </summary>
        public TextBox txtPrice;

        /// <summary>
        ///     The client code lbl.
        /// </summary>
        private Label clientCodelbl;

        /// <summary>
        ///     The clients list box.
        /// </summary>
        public ComboBox cboClientCode;
        
        /// <summary>
        ///     The lbl disc qty.
        /// </summary>
        private Label lblDiscQty;

        /// <summary>
        ///     The txt trigger price.
        /// </summary>
        private TextBox txtTriggerPrice;

        /// <summary>
        ///     The txt disc qty.
        /// </summary>
        private TextBox txtDiscQty;

        /// <summary>
        ///     The lbl tr price.
        /// </summary>
        private Label lblTrPrice;

        /// <summary>
        ///     The cbo validity.
        /// </summary>
        private ComboBox cboValidity;

        /// <summary>
        ///     The lbl validity.
        /// </summary>
        private Label lblValidity;

        /// <summary>
        ///     The btn submit.
        /// </summary>
        private Button btnSubmit;

        /// <summary>
        ///     The order id TextBox.
        /// </summary>
        private TextBox orderIdTb;

        /// <summary>
        ///     The pnl normal order.
        /// </summary>
        private Panel pnlNormalOrder;
        

        /// <summary>
        /// The contract order_ 1.
        /// </summary>
        private ContractOrder contractOrder1;

        /// <summary>
        ///     The rbo bracket order.
        /// </summary>
        public RadioButton rboBracketOrder;

        /// <summary>
        ///     The 2l order rb.
        /// </summary>
        private RadioButton rbo2lOrder;

        /// <summary>
        ///     The 3l order rb.
        /// </summary>
        private RadioButton rbo3lOrder;

        /// <summary>
        /// The btn modify.
        /// </summary>
        private Button btnModify;

        /// <summary>
        ///     The cbo 2l order.
        /// </summary>
        private ComboBox cbo2lOrder;

        /// <summary>
        ///     The cbo 3l order.
        /// </summary>
        private ComboBox cbo3lOrder;

        /// <summary>
        /// The lb exchange.
        /// </summary>
        private Label lbExchange;

        /// <summary>
        /// The cbo pro client.
        /// </summary>
        private ComboBox cboProClient;

        /// <summary>
        /// The lbl pro cli.
        /// </summary>
        private Label lblProCli;

        /// <summary>
        /// The cbo product.
        /// </summary>
        public ComboBox cboProduct;

        /// <summary>
        /// The cbo order type.
        /// </summary>
        private ComboBox cboOrderType;

        /// <summary>
        /// The timer 1.
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// Panel for Execution type.
        /// </summary>
        private Panel pnlExecType;

        /// <summary>
        /// Regular radio button.
        /// </summary>
        public RadioButton regularRBTN;

        /// <summary>
        /// AMO radio button.
        /// </summary>
        public RadioButton amoRBTN;

        #endregion

       
    }
}
