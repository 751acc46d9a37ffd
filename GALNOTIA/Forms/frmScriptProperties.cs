/*
 * Shows a read-only two-column grid of details for one exchange instrument, built from a
 * downloaded ScripDetails record and the matching contract in the main form's contract table.
 * GetInstance hands out a single shared form and records which exchange and token it should
 * display. PiCallBackObjOnScripDownloadEvent then receives records, moves onto the UI thread,
 * ignores any record whose exchange or combined token differs, and rebuilds the rows from a static
 * dictionary of labels and formatted values. Escape hides the form and drops the shared instance,
 * as does disposal, so the next GetInstance builds a new form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Obbetro;
using Obbetro.Forms;

namespace GALNOTIA.Forms
{
    public partial class frmScriptProperties : NForm
    {
        #region Private Member Variables

        /// <summary>
        /// The one shared form; null until the first GetInstance call, and set back to null by
        /// Escape or Dispose.
        /// </summary>
        private static frmScriptProperties _instance;
        /// <summary>
        /// Labels mapped to display text; cleared and refilled for each accepted record, and
        /// static, so it is shared by every form instance.
        /// </summary>
        private static readonly Dictionary<string, string> ScripDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Serialises the check-and-create of _instance in GetInstance.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Source of ContractDictionary, the exchange-then-token lookup that supplies contract
        /// fields.
        /// </summary>
        private readonly Main _main;
        /// <summary>
        /// Exchange and token of the instrument to display; overwritten on every GetInstance call
        /// and used to filter incoming records.
        /// </summary>
        private Exchange _exchange;

        private int _token;

        #endregion Private Member Variables

        #region Public Member Variables

        /// <summary>
        /// Holds the latest record received, even one that is then ignored because it belongs to
        /// another instrument.
        /// </summary>
        public static ScripDetails ScripDetails;

        #endregion Public Member Variables

        #region Constructors

        private frmScriptProperties(Main main)
        {
            // The icon is replaced only when the configured icon file exists; otherwise the
            // default form icon stays.
            var iconFile = new FileInfo(Global.IconPath);
            if (iconFile.Exists) Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            _main = main;
            InitializeComponent();
            // KeyPreview lets the form see Escape before the focused grid consumes it.
            KeyPreview = true;
            KeyDown += frmScriptProperties_KeyDown;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Returns the shared form, creating it on first use, and points it at a new exchange and
        /// token; a later call replaces these, so only records for the most recent request are
        /// shown.
        /// </summary>
        public static frmScriptProperties GetInstance(Main main, Exchange exng, int token)
        {
            lock (_lock)
            {
                _instance = _instance ?? (new frmScriptProperties(main));
            }
            _instance._exchange = exng;
            _instance._token = token;

            return _instance;
        }

        #endregion Public Methods

        #region Private Methods

        private void frmScriptProperties_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The form is only hidden; clearing _instance makes the next GetInstance construct
                // a fresh form.
                Hide();
                _instance = null;
                // Stops the Escape keystroke from being passed on to the focused control.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Handles one downloaded record; BeginInvoke re-runs this method on the UI thread without
        /// waiting, because the grid may only be touched there.
        /// </summary>
        private void PiCallBackObjOnScripDownloadEvent(ScripDetails scrip)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => PiCallBackObjOnScripDownloadEvent(scrip)));
            }
            else
            {
                // The grid is emptied only after the exchange and token checks below, so a record
                // for another instrument leaves the current rows in place.

                ScripDetails = scrip;
                // A non-zero second part is packed below the first, six decimal digits apart:
                // _token1 = 12 and _token2 = 345 give 12000345, while _token2 = 0 gives just 12.
                int token = ScripDetails._token2 > 0
                    ? ScripDetails._token1 * 1000000 + ScripDetails._token2
                    : ScripDetails._token1;
                var exng = (Exchange) ScripDetails._exchange;

                if (_exchange != exng) return;
                if (_token != token) return;

                // Clearing is required because Dictionary.Add throws on a key that is already
                // present, so the second record would otherwise fail.
                ScripDictionary.Clear();
                scriptPropertynGridView.Rows.Clear();

                // Looks up the contract by exchange, then by token; if either level is missing the
                // method returns with the grid left empty.
                NewContract contract = null;
                if (_main.ContractDictionary.ContainsKey(exng))
                {
                    if (_main.ContractDictionary[exng].ContainsKey(token)) contract = _main.ContractDictionary[exng][token];
                }

                if (contract == null) return;

                ScripDictionary.Add("Exchange", contract.Exchange.ToString());
                ScripDictionary.Add("Symbol Name", contract.Symbol);
                ScripDictionary.Add("Trading Symbol", contract.TrdSymbol);

                // Every date below is a count of seconds added to this base; the exchange test
                // assigns the same value, so all exchanges use one base.
                var timeFrom = Global.UnixBaseTimeOrders;
                if (exng == Exchange.NSE || exng == Exchange.CDS || exng == Exchange.NFO) timeFrom = Global.UnixBaseTimeOrders;
                if (exng == Exchange.NSE)
                {
                    ScripDictionary.Add("Company Name", contract.CompanyName);
                    // The name comes from the private InstrumenType enum, whose members are
                    // numbered 0 to 4 in declaration order, so a value of 2 shows Debentures.
                    ScripDictionary.Add("Instrument Type", Enum.GetName(typeof(InstrumenType), ScripDetails._instrumentType));
                    ScripDictionary.Add("Isin Code", contract.Isin);
                }
                // Exchanges other than NSE and BSE also get margin, exercise, expiry and open
                // interest rows; 'E' shows European and any other style code shows American.
                if (exng != Exchange.NSE && exng != Exchange.BSE)
                {
                    ScripDictionary.Add("Margin Percentage", ScripDetails._marginPercent + " %");
                    ScripDictionary.Add("Exercie Style", ScripDetails._exStyle == 'E' ? "European" : "American");
                    ScripDictionary.Add("Exercie Allowed", ScripDetails._exAllowed == 'N' ? "No" : "Yes");
                    ScripDictionary.Add("Exercie Rejection Allowed", ScripDetails._exRejectionAllowed == 'N' ? "No" : "Yes");
                    // A raw expiry of zero or less shows "N.A"; a positive one is formatted as
                    // two-digit day, abbreviated month name and four-digit year.
                    ScripDictionary.Add("Expiry date", contract.raw_expiry > 0 ? timeFrom.AddSeconds(contract.raw_expiry).ToString("ddMMMyyyy") : "N.A");
                    ScripDictionary.Add("Open Interest", contract.open_interest.ToString());
                }

                ScripDictionary.Add("Series", contract.Series);
                ScripDictionary.Add("Board Lot Qty", ScripDetails._boardLotQuantity.ToString());
                // Tick size is rounded to the contract's own number of decimals before the
                // currency suffix is appended.
                ScripDictionary.Add("Tick Size", Math.Round(contract.TickSize, contract.Precision) + " Rs.");
                ScripDictionary.Add("High Price Range", contract.HighDpr.ToString());
                ScripDictionary.Add("Low Price Range", contract.LowDpr.ToString());
                ScripDictionary.Add("Permitted to trade", ScripDetails._permitToTrade == 1 ? "Yes" : "No");
                ScripDictionary.Add("Face Value", ScripDetails._faceValue.ToString());
                ScripDictionary.Add("CA Level", ScripDetails._caLevel.ToString());

                ScripDictionary.Add("Issued Capital", ScripDetails._issuedCapital.ToString(CultureInfo.InvariantCulture));
                ScripDictionary.Add("Listing Date", ScripDetails._listingDate > 0 ? timeFrom.AddSeconds(ScripDetails._listingDate).ToString("ddMMMyyyy") : "N.A");
                ScripDictionary.Add("Issue Start Date", ScripDetails._issueStartDate > 0 ? timeFrom.AddSeconds(ScripDetails._issueStartDate).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("Issue Maturity Date", ScripDetails._IssueMaturityDate > 0 ? timeFrom.AddSeconds(ScripDetails._IssueMaturityDate).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("Issue Rate", ScripDetails._issueRate.ToString());
                ScripDictionary.Add("Security State", ScripDetails._deleteflag == 'N' ? "Active" : "Deleted");
                // The default string comparer is case-sensitive, so this key does not collide with
                // "Permitted to trade" above; this row shows the raw number rather than Yes or No.
                ScripDictionary.Add("Permitted To Trade", ScripDetails._permitToTrade.ToString());
                ScripDictionary.Add("Last Date Before Corporate Action", ScripDetails._exDate != 0 ? timeFrom.AddSeconds(ScripDetails._exDate).ToString("ddMMMyyyy") : "N.A.");
                // The hh specifier is a 12-hour clock and the format has no AM/PM marker.
                ScripDictionary.Add("Local Update Time", ScripDetails._longDbUpdateTime != 0 ? timeFrom.AddSeconds(ScripDetails._longDbUpdateTime).ToString("ddMMMyyyy hh:mm:ss") : "N.A.");
                ScripDictionary.Add("Participation In Market Index", ScripDetails._participationInMarketIndex != 0 ? "Yes" : "No");
                // _mfAon packs two flags: '1' means MF only, '2' AON only and '3' both, so '3'
                // makes both rows Yes; the rights/bonus and AGM/EGM codes below use the same
                // scheme.
                ScripDictionary.Add("AON", ScripDetails._mfAon == '2' || ScripDetails._mfAon == '3' ? "Yes" : "No");
                ScripDictionary.Add("MF", ScripDetails._mfAon == '1' || ScripDetails._mfAon == '3' ? "Yes" : "No");
                ScripDictionary.Add("Dividend", ScripDetails._interestDividend == '2' ? "Yes" : "No");
                ScripDictionary.Add("Rights", ScripDetails._rightsBonus == '1' || ScripDetails._rightsBonus == '3' ? "Yes" : "No");
                ScripDictionary.Add("Bonus", ScripDetails._rightsBonus == '2' || ScripDetails._rightsBonus == '3' ? "Yes" : "No");
                ScripDictionary.Add("Interest", ScripDetails._interestDividend == '1' ? "Yes" : "No");
                ScripDictionary.Add("AGM", ScripDetails._egmAgm == '1' || ScripDetails._egmAgm == '3' ? "Yes" : "No");
                ScripDictionary.Add("EGM", ScripDetails._egmAgm == '2' || ScripDetails._egmAgm == '3' ? "Yes" : "No");
                ScripDictionary.Add("No Delivery Start Date", ScripDetails._noDeliverStart > 0 ? timeFrom.AddSeconds(ScripDetails._noDeliverStart).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("No Delivery End Date", ScripDetails._noDeliveryEnd > 0 ? timeFrom.AddSeconds(ScripDetails._noDeliveryEnd).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("Book Closure Start Time", ScripDetails._bookClosureStartDate > 0 ? timeFrom.AddSeconds(ScripDetails._bookClosureStartDate).ToString("ddMMMyyyy hh:mm:ss") : "N.A.");
                ScripDictionary.Add("Book Closure End Time", ScripDetails._bookClosureEndDate > 0 ? timeFrom.AddSeconds(ScripDetails._bookClosureEndDate).ToString("ddMMMyyyy hh:mm:ss") : "N.A.");
                ScripDictionary.Add("Pre Exp Start Date", ScripDetails._bookClosureStartDate > 0 ? timeFrom.AddSeconds(ScripDetails._bookClosureStartDate).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("Pre Exp End Date", ScripDetails._bookClosureEndDate > 0 ? timeFrom.AddSeconds(ScripDetails._bookClosureEndDate).ToString("ddMMMyyyy") : "N.A.");

                ScripDictionary.Add("Record Date", ScripDetails._recordDate > 0 ? timeFrom.AddSeconds(ScripDetails._recordDate).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("Max Order Size", ScripDetails._freezingQty.ToString());
                ScripDictionary.Add("Freeze Point", ScripDetails._freezePoint.ToString());
                ScripDictionary.Add("Warning Percent", ScripDetails._warningPercent.ToString());
                ScripDictionary.Add("Warning Quantity", ScripDetails._warningQty.ToString());
                ScripDictionary.Add("ReAdmission Date", ScripDetails._reAdmissionDate > 0 ? timeFrom.AddSeconds(ScripDetails._reAdmissionDate).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("Expulsion Date", ScripDetails._expulsionDate > 0 ? timeFrom.AddSeconds(ScripDetails._expulsionDate).ToString("ddMMMyyyy") : "N.A.");
                // Remarks arrive as a fixed-length char array, so padding NUL characters are
                // stripped before display.
                var stringremarks = new string(ScripDetails._remarks);
                ScripDictionary.Add("Remarks", stringremarks.Replace("\0", string.Empty));
                ScripDictionary.Add("Delivery start Date", ScripDetails._noDeliverStart > 0 ? timeFrom.AddSeconds(ScripDetails._noDeliverStart).ToString("ddMMMyyyy") : "N.A.");
                ScripDictionary.Add("Delivery Last Date", ScripDetails._noDeliveryEnd > 0 ? timeFrom.AddSeconds(ScripDetails._noDeliveryEnd).ToString("ddMMMyyyy") : "N.A.");

                // Each dictionary entry becomes one grid row; the cells are addressed by the
                // column names "Property" and "Value" set in the designer.
                foreach (var property in ScripDictionary)
                {
                    var rowElement = new DataGridViewRow();
                    scriptPropertynGridView.Rows.Add(rowElement);
                    var rowNumber = scriptPropertynGridView.RowCount - 1;
                    scriptPropertynGridView.Rows[rowNumber].Cells["Property"].Value = property.Key;
                    scriptPropertynGridView.Rows[rowNumber].Cells["Value"].Value = property.Value;
                }
            }
        }

        #endregion Private Methods

        #region Enums

        /// <summary>
        /// Maps the numeric instrument type in the record to a display name.
        /// </summary>
        private enum InstrumenType
        {
            Equities,
            PreferenceShares,
            Debentures,
            Warrants,
            Miscelleaneous
        }

        #endregion Enums

        #region Dispose method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing _instance here keeps GetInstance from returning a disposed form.
            KeyDown -= frmScriptProperties_KeyDown;
            _instance = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
