/*
 * Drives a row of combo boxes that narrow a contract list step by step. The exchange fills the
 * instrument types, an instrument fills symbols from a lookup keyed by exchange and instrument, a
 * symbol fills expiries from the contract dictionary, and an expiry fills strikes and the CE/PE
 * sides. The Gv properties let a host read the current picks or set them in code, while the
 * selection handlers keep the backing fields in step. InitializeInstrumentUc must run before any
 * selection, because every handler reads the two dictionaries it stores. Each selection handler
 * raises UcUpdate; the ratio box does not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Cascading picker: choosing an instrument fills symbols, a symbol fills expiries, and an
    /// expiry fills strikes and option sides. Each step raises UcUpdate.
    /// </summary>
    public class InstrumentUc : UserControl
    {
        #region Global Variables...
        private string _gvExchange;
        private string _gvExpiry;
        private string _gvInstrument;
        private string _gvOptype;
        private int _gvQuantityRatio;
        /// <summary>
        /// Symbol lists keyed by exchange, "_NORMAL_" and instrument, read only by the instrument
        /// handler to fill the symbol box.
        /// </summary>
        private Dictionary<string, List<string>> _cgvStgyWatch;
        /// <summary>
        /// Scaled integer strike, with -1 meaning no strike; see GvStrike for the scale.
        /// </summary>
        private int _gvStrike;
        private string _gvSymbol;
        /// <summary>
        /// The caller's dictionary itself, not a copy, so later changes to it show up in the next
        /// symbol or expiry pick.
        /// </summary>
        private Dictionary<int, Contract> _gvNsecontracts;
        #endregion

        #region Properties...
        public string GvExchange
        {
            get { return _gvExchange; }
            set
            {
                _gvExchange = value;
                // Items are only added, never duplicated. An exchange other than NFO or CDS adds
                // nothing. Set this after InitializeInstrumentUc, because its RefreshComboBoxes
                // clears these items.
                switch (_gvExchange)
                {
                    case "NFO":
                        if (!instrumentCB.Items.Contains("FUTIDX")) instrumentCB.Items.Add("FUTIDX");
                        if (!instrumentCB.Items.Contains("FUTSTK")) instrumentCB.Items.Add("FUTSTK");
                        if (!instrumentCB.Items.Contains("OPTIDX")) instrumentCB.Items.Add("OPTIDX");
                        if (!instrumentCB.Items.Contains("OPTSTK")) instrumentCB.Items.Add("OPTSTK");
                        break;
                    case "CDS":
                        if (!instrumentCB.Items.Contains("FUTCUR")) instrumentCB.Items.Add("FUTCUR");
                        if (!instrumentCB.Items.Contains("OPTCUR")) instrumentCB.Items.Add("OPTCUR");
                        break;
                }
            }
        }

        public string GvInstrument
        {
            get { return _gvInstrument; }
            set
            {
                _gvInstrument = value;
                instrumentCB.Text = _gvInstrument;
            }
        }

        public string GvSymbol
        {
            get { return _gvSymbol; }
            set
            {
                _gvSymbol = value;
                symbolCB.Text = _gvSymbol;
            }
        }

        public string GvExpiry
        {
            get { return _gvExpiry; }
            set
            {
                var changeFlag = false;

                // Picks the first item whose text contains the value, so an empty string matches
                // any item and selects the first one. A null value throws inside Contains.
                foreach (var clvSelectedExpiry in expiryCB.Items.Cast<object>().Select(t => t.ToString()).Where(clvExpiry => clvExpiry.Contains(value)))
                {
                    expiryCB.Text = (clvSelectedExpiry);
                    changeFlag = true;
                    break;
                }
                // When the box text has two characters or fewer, _gvExpiry is left unchanged.
                if (expiryCB.Text.Length > 2) _gvExpiry = changeFlag
                    ? value
                    : expiryCB.Text.Substring(2, expiryCB.Text.Length - 2);

            }
        }

        public int GvQuantityRatio
        {
            get { return _gvQuantityRatio; }
            set
            {
                _gvQuantityRatio = value;
                // Once InitializeInstrumentUc has attached its handler, this text change fires
                // qtyRatioTb_TextChanged, which parses the same value back.
                qtyRatioTb.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public bool ShowHideQtyRatio
        {
            get { return qtyRatioTb.Visible; }
            set { qtyRatioTb.Visible = value; }
        }

        public bool EnableDisableQtyRatio
        {
            get { return qtyRatioTb.Enabled; }
            set { qtyRatioTb.Enabled = value; }
        }

        public bool ShowHideMarketBit
        {
            get { return checkBoxMarketBit.Visible; }
            set { checkBoxMarketBit.Visible = value; }
        }

        public bool GvMarketBit
        {
            get { return checkBoxMarketBit.Checked; }
            // The box is disabled in the designer, so this setter is the way it changes. After
            // InitializeInstrumentUc, a change here also raises UcUpdate.
            set { checkBoxMarketBit.Checked = value; }
        }

        public int GvStrike
        {
            get { return _gvStrike; }
            set
            {
                _gvStrike = value;
                // Strikes are held as scaled integers. On NFO, 1825000 / 100 shows 18250.
                // Otherwise, 725000000 / 10000000 shows 72.5.
                var factor = _gvExchange == Exchange.NFO.ToString() ? 100 : 10000000;
                strikeCB.SelectedItem = ((double)_gvStrike / factor);
            }
        }

        public string GvOptype
        {
            get { return _gvOptype; }
            set
            {
                _gvOptype = value;
                // An empty string skips selection. A null value throws here.
                if (_gvOptype.Length > 0) optypeCB.SelectedItem = _gvOptype;
            }
        }

        public bool GvEnableDisableOptype
        {
            get { return optypeCB.Enabled; }
            set { optypeCB.Enabled = value; }
        }

        public string GvOrdType
        {
            // The label shows "B" until a host sets it.
            get { return lbl.Text; }
            set { lbl.Text = value; }
        }
        public bool ShowHideOrdType
        {
            get { return lbl.Visible; }
            set { lbl.Visible = value; }
        }

        /// <summary>
        /// Raised with no arguments after the market bit, side, strike, expiry, symbol or
        /// instrument changes.
        /// </summary>
        public event UpdateCheckBox UcUpdate;

        /// <summary>
        /// Copying to a local keeps the null check and the call on the same delegate.
        /// </summary>
        protected virtual void OnUcUpdate()
        {
            var handler = UcUpdate;
            handler?.Invoke();
        }

        #endregion

        #region Constructor...
        public InstrumentUc()
        {
            // Controls must exist before the setters below touch them. No handlers are attached
            // yet, so these settings start no cascade.
            InitializeComponent();
            GvQuantityRatio = 1;
            // -1 matches the strike value that contracts use for "no strike", which the expiry
            // handler skips.
            GvStrike = -1;
            // "XX" is not among the CE/PE items, so no side is selected at start.
            GvOptype = "XX";
        }
        #endregion

        #region Public Method(s)...

        /// <summary>
        /// Handlers are attached only after the first clear, so that clear fires none of them. Call
        /// this once: each call attaches every handler again, and each event then runs once per
        /// call.
        /// </summary>
        public void InitializeInstrumentUc(Dictionary<int, Contract> nseContracts, Dictionary<string, List<string>> stgyWatch)
        {
            _gvNsecontracts = nseContracts;
            _cgvStgyWatch = stgyWatch;

            RefreshComboBoxes();

            // Each handler fills or reads the box to its right, so the cascade runs from
            // instrument to option side.
            instrumentCB.SelectedIndexChanged += instrumentCB_SelectedIndexChanged;
            symbolCB.SelectedIndexChanged += symbolCB_SelectedIndexChanged;
            expiryCB.SelectedIndexChanged += expiryCB_SelectedIndexChanged;
            strikeCB.SelectedIndexChanged += strikeCB_SelectedIndexChanged;
            optypeCB.SelectedIndexChanged += optypeCB_SelectedIndexChanged;
            // Runs again with the handlers attached, so it leaves every box empty and ready for
            // GvExchange.
            RefreshComboBoxes();

            checkBoxMarketBit.CheckedChanged += checkBoxMarketBit_CheckedChanged;
            // Attached after the refreshes, since neither control is cleared by them.
            qtyRatioTb.TextChanged += qtyRatioTb_TextChanged;
        }

        #endregion

        #region Private Method(s)...

        // ReSharper disable once UnusedParameter.Local
        private void qtyRatioTb_TextChanged(object sender, EventArgs e)
        {
            // An empty box or a value outside Int32 also lands in the catch. Resetting the text
            // fires this handler again with a valid value. A ratio change raises no UcUpdate.
            try
            {
                // Zero and negative values parse and are stored as they are.
                var lclQuantityRatio = Convert.ToInt32(qtyRatioTb.Text);
                _gvQuantityRatio = lclQuantityRatio;
            }
            catch (Exception)
            {
                MessageBox.Show(@"Try entering only integer values in ratio textbox.", Global.AppName);
                // The box holds the last good ratio again; with the initial value 1, a bad entry
                // shows "1".
                qtyRatioTb.Text = _gvQuantityRatio.ToString(CultureInfo.InvariantCulture);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void checkBoxMarketBit_CheckedChanged(object sender, EventArgs e)
        {
            OnUcUpdate();
        }

        // ReSharper disable once UnusedParameter.Local
        private void optypeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Trimmed text is stored, so a padded " CE" is kept as "CE".
            _gvOptype = optypeCB.Text.Trim();
            OnUcUpdate();
        }

        // ReSharper disable once UnusedParameter.Local
        private void strikeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            var factor = _gvExchange == Exchange.NFO.ToString() ? 100 : 10000000;
            // Reverses the GvStrike scale: on NFO, picking 18250 stores 18250 * 100 = 1825000.
            // Rounding removes floating error from the multiply. The text is parsed with the
            // current culture, and empty or non-numeric text throws.
            _gvStrike = (int)Math.Round(Convert.ToDouble(strikeCB.Text.Trim()) * factor);
            OnUcUpdate();
        }

        // ReSharper disable once UnusedParameter.Local
        private void expiryCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Expiry items come straight from the contracts' StrExpiryDt1, and both sides are
            // trimmed, so padded values still match the filter below.
            _gvExpiry = expiryCB.Text.Trim();
            strikeCB.Items.Clear();
            optypeCB.Items.Clear();

            var lclTxtboxSymbol = symbolCB.Text.Trim();
            var lclSelectedSeries = instrumentCB.Text.Trim();
            var lclFactor = _gvExchange == Exchange.NFO.ToString() ? 100 : 10000000;

            // Only contracts matching the chosen symbol, series and expiry are used, in the order
            // the dictionary yields them, with no sorting.
            foreach (var clvDictionaryEntry in _gvNsecontracts.Where(clvDictionaryEntry => clvDictionaryEntry.Value.Symbol == lclTxtboxSymbol && clvDictionaryEntry.Value.Series == lclSelectedSeries && Convert.ToString(clvDictionaryEntry.Value.StrExpiryDt1).Trim() == _gvExpiry))
            {
                // Boxed doubles compare by value, so each strike is listed once.
                if (strikeCB.Items.Contains((double)clvDictionaryEntry.Value.Strike / lclFactor)) continue;
                if (clvDictionaryEntry.Value.Strike != -1) strikeCB.Items.Add((double)clvDictionaryEntry.Value.Strike / lclFactor);
            }

            // Both sides are offered for every instrument; for futures the box is disabled, not
            // emptied.
            optypeCB.Items.Add("CE");
            optypeCB.Items.Add("PE");

            // Selecting index 0 runs optypeCB_SelectedIndexChanged, so UcUpdate is raised there
            // and again below.
            optypeCB.SelectedIndex = 0;

            // For one expiry pick, UcUpdate is raised twice: first from the side handler, then
            // here.
            OnUcUpdate();
        }

        // ReSharper disable once UnusedParameter.Local
        private void symbolCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lclOldSymbol = symbolCB.Text.Trim();
            _gvSymbol = lclOldSymbol;
            expiryCB.Items.Clear();

            var lclSelectedItem = instrumentCB.Text.Trim();
            // Expiries come from contracts with the chosen symbol and the current instrument text
            // as series.
            foreach (var clvDictionaryEntry in _gvNsecontracts.Where(clvDictionaryEntry => clvDictionaryEntry.Value.Symbol == lclOldSymbol && clvDictionaryEntry.Value.Series == lclSelectedItem))
            {
                if (expiryCB.Items.Contains(clvDictionaryEntry.Value.StrExpiryDt1)) continue;
                expiryCB.Items.Add(clvDictionaryEntry.Value.StrExpiryDt1);
            }

            // This throws if no contract matches the symbol and series. Otherwise it runs
            // expiryCB_SelectedIndexChanged, which refills the strikes.
            expiryCB.SelectedIndex = 0;

            // A single symbol pick raises UcUpdate three times, in this order: the side handler,
            // the expiry handler, then here.
            OnUcUpdate();
        }

        // ReSharper disable once UnusedParameter.Local
        private void instrumentCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lclSelectedSeries = instrumentCB.Text.Trim();
            // Set before the lookup below, which builds its key from this field.
            _gvInstrument = lclSelectedSeries;


            symbolCB.Items.Clear();
            // The key looks like "NFO_NORMAL_OPTIDX". A missing key throws KeyNotFoundException.
            symbolCB.Items.AddRange(_cgvStgyWatch[_gvExchange + "_NORMAL_" + _gvInstrument].ToArray());

            // Needs at least three characters, otherwise Substring throws.
            if (lclSelectedSeries.Substring(0, 3) == "FUT")
            {
                // Futures have no strike or side, so both boxes are locked; choosing an option
                // instrument unlocks them again.
                strikeCB.Enabled = false;
                optypeCB.Enabled = false;
            }
            else
            {
                strikeCB.Enabled = true;
                optypeCB.Enabled = true;
            }

            // Clearing the symbol starts no cascade, so the expiry, strike and side boxes keep
            // their old items.
            symbolCB.SelectedIndex = -1;
            OnUcUpdate();
        }

        // ReSharper disable once UnusedParameter.Local
        private void InstrumentUC_Load(object sender, EventArgs e)
        {

        }

        private void RefreshComboBoxes()
        {
            // Unlocks the strike and side boxes in case a futures pick locked them.
            strikeCB.Enabled = true;
            optypeCB.Enabled = true;

            // Clearing the instrument list also removes what GvExchange added, which is why
            // GvExchange must be set after this runs.
            instrumentCB.Items.Clear();
            symbolCB.Items.Clear();
            expiryCB.Items.Clear();
            strikeCB.Items.Clear();
            optypeCB.Items.Clear();
        }

        #endregion

        #region Destructor...
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates a container, so components stays null and the
            // child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code...

        private ComboBox instrumentCB;
        private ComboBox symbolCB;
        private ComboBox expiryCB;
        private ComboBox strikeCB;
        private ComboBox optypeCB;
        private TextBox qtyRatioTb;
        private CheckBox checkBoxMarketBit;
        private Label lbl;
        /// <summary>
        /// Stays null: no designer component here needs a container.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The locations place the boxes left to right in this order: instrument, symbol, expiry,
        /// strike and side. The ratio box, the market-bit checkbox and the label follow at fixed
        /// points. Every box is docked left.
        /// </summary>
        private void InitializeComponent()
        {
            instrumentCB = new ComboBox();
            symbolCB = new ComboBox();
            expiryCB = new ComboBox();
            strikeCB = new ComboBox();
            optypeCB = new ComboBox();
            qtyRatioTb = new TextBox();
            checkBoxMarketBit = new CheckBox();
            lbl = new Label();
            SuspendLayout();
            // 
            // instrumentCB
            // 
            instrumentCB.Dock = DockStyle.Left;
            instrumentCB.FormattingEnabled = true;
            instrumentCB.Location = new Point(0, 0);
            instrumentCB.Name = "instrumentCB";
            instrumentCB.Size = new Size(121, 23);
            instrumentCB.TabIndex = 0;
            // 
            // symbolCB
            // 
            symbolCB.Dock = DockStyle.Left;
            symbolCB.FormattingEnabled = true;
            symbolCB.Location = new Point(121, 0);
            symbolCB.Name = "symbolCB";
            symbolCB.Size = new Size(143, 23);
            symbolCB.TabIndex = 1;
            // 
            // expiryCB
            // 
            expiryCB.Dock = DockStyle.Left;
            expiryCB.FormattingEnabled = true;
            expiryCB.Location = new Point(264, 0);
            expiryCB.Name = "expiryCB";
            expiryCB.Size = new Size(121, 23);
            expiryCB.TabIndex = 2;
            // 
            // strikeCB
            // 
            strikeCB.AutoCompleteMode = AutoCompleteMode.Append;
            strikeCB.AutoCompleteSource = AutoCompleteSource.ListItems;
            strikeCB.Dock = DockStyle.Left;
            strikeCB.FormattingEnabled = true;
            strikeCB.Location = new Point(385, 0);
            strikeCB.Name = "strikeCB";
            strikeCB.Size = new Size(121, 23);
            strikeCB.TabIndex = 3;
            // 
            // optypeCB
            // 
            optypeCB.Dock = DockStyle.Left;
            optypeCB.FormattingEnabled = true;
            optypeCB.Location = new Point(506, 0);
            optypeCB.Name = "optypeCB";
            optypeCB.Size = new Size(121, 23);
            optypeCB.TabIndex = 4;
            // 
            // qtyRatioTb
            // 
            qtyRatioTb.Location = new Point(631, 0);
            qtyRatioTb.MaximumSize = new Size(30, 23);
            qtyRatioTb.Name = "qtyRatioTb";
            qtyRatioTb.RightToLeft = RightToLeft.Yes;
            qtyRatioTb.Size = new Size(30, 22);
            qtyRatioTb.TabIndex = 5;
            // 
            // checkBoxMarketBit
            // 
            checkBoxMarketBit.AutoSize = true;
            checkBoxMarketBit.Enabled = false;
            checkBoxMarketBit.Location = new Point(673, 5);
            checkBoxMarketBit.Name = "checkBoxMarketBit";
            checkBoxMarketBit.Size = new Size(15, 14);
            checkBoxMarketBit.TabIndex = 6;
            checkBoxMarketBit.UseVisualStyleBackColor = true;
            // 
            // lbl
            // 
            lbl.AutoSize = true;
            lbl.Location = new Point(688, 5);
            lbl.Name = "lbl";
            lbl.Size = new Size(14, 15);
            lbl.TabIndex = 7;
            lbl.Text = "B";
            // 
            // InstrumentUc
            // 
            AutoScaleDimensions = new SizeF(6F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lbl);
            Controls.Add(checkBoxMarketBit);
            Controls.Add(qtyRatioTb);
            Controls.Add(optypeCB);
            Controls.Add(strikeCB);
            Controls.Add(expiryCB);
            Controls.Add(symbolCB);
            Controls.Add(instrumentCB);
            Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "InstrumentUc";
            Size = new Size(716, 23);
            Load += InstrumentUC_Load;
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

    }
}
