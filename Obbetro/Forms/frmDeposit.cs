/*
 * Runs a single deposit window in which a dealer picks one of their mapped client ids, fetches
 * that client's cash position through the main form's HTTP calls, edits the deposit values and
 * posts them back. GetInstance keeps one live form in a static field and disposes any earlier one;
 * closing the form clears both that field and the main form's reference. The fetched cash detail
 * is cached, so an update can copy the margin values the form doesn't show and can refuse to send
 * until a fetch has been done for the client currently typed. The combo box's id list is loaded
 * either on Load or lazily on the first key press, and AutoSearch limits typing to prefixes of
 * listed ids. NCustomTabControlRenderer paints tab backgrounds by selection and hover state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace Obbetro.Forms
{
    public class frmDeposit : NForm
    {
        #region Static Variables

        /// <summary>
        /// The one live form; GetInstance sets it and FormClosing sets it back to null.
        /// </summary>
        private static frmDeposit _instance;

        #endregion

        #region Local Variables

        /// <summary>
        /// Owning form; it supplies _httpCalls, the theme style and the FrmSurveillanceMaster
        /// reference that is cleared on close.
        /// </summary>
        private Main _main;
        private readonly NCustomTabControlRenderer _surveillanceMasterTs;
        /// <summary>
        /// Client ids the logged-in dealer may pick from; they are added to the combo box once,
        /// guarded by comboBoxVisible.
        /// </summary>
        private List<string> _allUsersListMappedToLoggedInDealer;
        /// <summary>
        /// Result of the last fetch. Each fetch resets it to an empty object first, so a failed or
        /// aborted fetch leaves a null ClientId and the update handler refuses to send.
        /// </summary>
        private Obbetro.http.primeAPI.CashDetailClass cashPositionForSelectedClient;
        /// <summary>
        /// Guards against adding the id list to the combo box twice, whether the list comes from
        /// Load or from the first key press.
        /// </summary>
        private bool comboBoxVisible = false;
        /// <summary>
        /// Client id handed in by the caller; on Load it is preselected and fetched automatically
        /// if the dealer has it mapped.
        /// </summary>
        private string selectedUserFromRejectedOrderWindow = null;

        #endregion

        #region LowLevel Human Interface Components

        private System.ComponentModel.IContainer components = null;
        private GroupBox grpbxDeposits;
        private Label adhocDepositLbl;
        private Label manualCollateralLbl;
        private Label miscDepositLbl;
        private Label cashDepositLbl;
        private TextBox manualCollateralTxtBx;
        private TextBox miscDepositTxtBx;
        private TextBox adhocDepositTxtBx;
        private TextBox cashDepositTxtBx;
        private NButton updateDepositBtn;
        private Label lblCategory;
        private Label lblUserIdDeposits;
        private ComboBox cboClientIdDeposits;
        private ComboBox cboCategory;
        private NButton btnFetchDeposit;
        private GroupBox grpBoxFetch;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run before the palette, category and theme lines, which touch
        /// its controls. Category is fixed to its first item and disabled, matching the hard-coded
        /// category sent on update. The icon is loaded only when the file exists, so a missing icon
        /// file doesn't throw.
        /// </summary>
        private frmDeposit(Main frmMain, List<string> allUsersListMappedToLoggedInDealer, string strReceived, bool tabDepositSelected)
        {
            var fi = new FileInfo(Global.IconPath);

            if (fi.Exists)
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);

            InitializeComponent();
            KeyPreview = true;
            _main = frmMain;

            if (Main.NevronPalette != null)
                ApplyPalette(Main.NevronPalette);

            _allUsersListMappedToLoggedInDealer = allUsersListMappedToLoggedInDealer;
            selectedUserFromRejectedOrderWindow = strReceived;
            cboCategory.SelectedIndex = 0;
            cboCategory.Enabled = false;
            UpdateThemeColors(_main.m_Style);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Builds a fresh form on every call; an existing one is disposed first, so callers must
        /// use the returned instance. Disposing it also stores its location in settings.
        /// </summary>
        public static frmDeposit GetInstance(Main main, List<string> allUsersListMappedToLoggedInDealer, string strReceived, bool tabDepositSelected)
        {
            if (_instance == null)
                _instance = new frmDeposit(main, allUsersListMappedToLoggedInDealer, strReceived, tabDepositSelected);
            else
            {
                _instance.Dispose(true);
                _instance = new frmDeposit(main, allUsersListMappedToLoggedInDealer, strReceived, tabDepositSelected);
            }

            return _instance;
        }

        #endregion

        #region NonStatic Methods

        /// <summary>
        /// Fills the combo box from the mapped list. A blank selectedClient selects index 0, which
        /// is the alphabetically first id because the combo box is sorted. A mapped id is located
        /// with FindStringExact after sorting. An unmapped id only raises a message and leaves
        /// nothing selected. An empty list selects nothing.
        /// </summary>
        private void PopulateUserInUserComboBox(string selectedClient)
        {
            cboClientIdDeposits.Items.AddRange(_allUsersListMappedToLoggedInDealer.ToArray());
            comboBoxVisible = true;

            if (cboClientIdDeposits.Items.Count > 0 && string.IsNullOrEmpty(selectedClient))
                cboClientIdDeposits.SelectedIndex = 0;
            else if (cboClientIdDeposits.Items.Count > 0 && !string.IsNullOrEmpty(selectedClient))
            {
                if (_allUsersListMappedToLoggedInDealer.Contains(selectedClient))
                    cboClientIdDeposits.SelectedIndex = cboClientIdDeposits.FindStringExact(selectedClient);
                else
                {
                    MessageBox.Show(selectedClient + " is not mapped under " + _main._httpCalls.loginId);
                }
            }
        }

        private Obbetro.http.primeAPI.CashDetailClass GetCashPositionRequest(string clientId)
        {
            return _main._httpCalls.GetCashPositionRequest(clientId);
        }

        private Dictionary<string, Surveillance> FetchSurveillance(string strKey)
        {
            var surveillances = new Dictionary<string, Surveillance>();
            return surveillances;
        }

        /// <summary>
        /// Checks the HTTP layer's last message for an unauthorized response before looking at the
        /// reply; a blank ClientId in the reply counts as a failed fetch.
        /// </summary>
        private void FetchStaticDepositValues()
        {
            var obj = _main._httpCalls.GetCashPositionRequest(cboClientIdDeposits.Text.Trim());

            if (_main._httpCalls.message.Contains("Unauthorized"))
            {
                MessageBox.Show("The remote server returned an error: (401) Unauthorized.");
                return;
            }

            if (string.IsNullOrEmpty(obj.ClientId))
            {
                MessageBox.Show("Unable to fetch for the request placed.");
                return;
            }
        }

        /// <summary>
        /// Reads only the first margin row, so the list must hold at least one element or indexing
        /// throws.
        /// </summary>
        private void PopulateDepositFields(List<StaticMargins> staticMargin)
        {
            cashDepositTxtBx.Text = staticMargin[0].CashDeposit.ToString().Trim();
            miscDepositTxtBx.Text = staticMargin[0].PayIn.ToString().Trim();
            adhocDepositTxtBx.Text = staticMargin[0].AdHocValue.ToString().Trim();
            manualCollateralTxtBx.Text = staticMargin[0].ManualCollateral.ToString().Trim();
        }

        /// <summary>
        /// Resets to "0" rather than blank, so the fields stay parseable and ValidateDepositFields
        /// still passes if the refetch after an update returns nothing.
        /// </summary>
        private void ClearDepositFields()
        {
            cashDepositTxtBx.Text = "0";
            miscDepositTxtBx.Text = "0";
            adhocDepositTxtBx.Text = "0";
            manualCollateralTxtBx.Text = "0";
        }

        #endregion

        #region Events

        /// <summary>
        /// KeyPreview, set in the constructor, lets the form see keys before the focused control.
        /// Escape closes the form; Enter in any field triggers the update, the same as clicking the
        /// button.
        /// </summary>
        private void frmSurveillanceMaster_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                updateDepositBtn.PerformClick();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Only checks that the client id and all four amounts are non-blank after trimming; the
        /// click handler checks whether the amounts are numeric.
        /// </summary>
        private bool ValidateDepositFields()
        {
            if (string.IsNullOrEmpty(cboClientIdDeposits.Text.Trim()))
                return false;
            if (string.IsNullOrEmpty(miscDepositTxtBx.Text.Trim()))
                return false;
            if (string.IsNullOrEmpty(manualCollateralTxtBx.Text.Trim()))
                return false;
            if (string.IsNullOrEmpty(cashDepositTxtBx.Text.Trim()))
                return false;
            if (string.IsNullOrEmpty(adhocDepositTxtBx.Text.Trim()))
                return false;

            return true;
        }

        /// <summary>
        /// Applies three gates in order: no blank fields, a cached fetch for the same client, and
        /// four numeric amounts. The client comparison ignores case: after fetching "AB12", typing
        /// "ab12" passes, but "CD34" gets "Please fetch the deposit first."
        /// </summary>
        private void updateDepositBtn_Click(object sender, EventArgs e)
        {
            var requestIsValid = ValidateDepositFields();

            if (!requestIsValid)
            {
                MessageBox.Show("Please check the fields.");
                return;
            }

            if (cashPositionForSelectedClient == null || cashPositionForSelectedClient.staticMarginValues == null || cashPositionForSelectedClient.staticMarginValues.Count == 0
                || !string.Equals(cashPositionForSelectedClient.ClientId, cboClientIdDeposits.Text.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show("Please fetch the deposit first.");
                return;
            }

            double parsedValue;
            if (!double.TryParse(miscDepositTxtBx.Text.Trim(), out parsedValue)
                || !double.TryParse(manualCollateralTxtBx.Text.Trim(), out parsedValue)
                || !double.TryParse(cashDepositTxtBx.Text.Trim(), out parsedValue)
                || !double.TryParse(adhocDepositTxtBx.Text.Trim(), out parsedValue))
            {
                MessageBox.Show("Please check the fields.");
                return;
            }

            var Category = "EQUITY";

            // First margin row from the cached fetch. Every field the form doesn't show is copied
            // from it, so the update sends those server values back unchanged.
            var extemeLoss = cashPositionForSelectedClient.staticMarginValues;

            var updateListRequest = new StaticMargins()
            {
                ClientId = cboClientIdDeposits.Text.Trim(),
                PayIn = Convert.ToDouble(miscDepositTxtBx.Text.Trim()),
                ManualCollateral = Convert.ToDouble(manualCollateralTxtBx.Text.Trim()),
                Category = Category,
                CashDeposit = Convert.ToDouble(cashDepositTxtBx.Text.Trim()),
                AdHocValue = Convert.ToDouble(adhocDepositTxtBx.Text.Trim()),
                Available = Convert.ToDouble(extemeLoss[0].Available),
                DpCollateralBenefit = Convert.ToDouble(extemeLoss[0].DpCollateralBenefit),
                DpCreditForSale = Convert.ToDouble(extemeLoss[0].DpCreditForSale),
                DpPledgeCollateral = Convert.ToDouble(extemeLoss[0].DpPledgeCollateral),
                ExtremeLossMargin = Convert.ToDouble(extemeLoss[0].ExtremeLossMargin),
                NetMargin = Convert.ToDouble(extemeLoss[0].NetMargin),
                NotionDeposit = Convert.ToDouble(extemeLoss[0].NotionDeposit),
                Overdraft = Convert.ToDouble(extemeLoss[0].Overdraft),
                PayOut = Convert.ToDouble(extemeLoss[0].PayOut),
                PoolCollateralBenefit = Convert.ToDouble(extemeLoss[0].PoolCollateralBenefit),
                PoolPledgeCollateral = Convert.ToDouble(extemeLoss[0].PoolPledgeCollateral),
                Premium = Convert.ToDouble(extemeLoss[0].Premium),
                SarCollateralBenefit = Convert.ToDouble(extemeLoss[0].SarCollateralBenefit),
                SarCreditForSale = Convert.ToDouble(extemeLoss[0].SarCreditForSale),
                SpanMargin = Convert.ToDouble(extemeLoss[0].SpanMargin),
                VarMargin = Convert.ToDouble(extemeLoss[0].VarMargin),
                OptionCreditForSell = Convert.ToDouble(extemeLoss[0].OptionCreditForSell),
                Delivery = Convert.ToDouble(extemeLoss[0].Delivery),
                DealerAdhoc = Convert.ToDouble(extemeLoss[0].DealerAdhoc)

            };

            // The call returns a message string; success is recognised only by a case-insensitive
            // match on "funds updated", and any other text is shown as it stands.
            var obj = _main._httpCalls.UpdateCashPositionRequest(updateListRequest);

            if (obj.ToLower() == "funds updated")
            {
                MessageBox.Show(obj);
                // On success, the fields are zeroed and then refilled from a new fetch, so they
                // show the server's stored values; if that fetch has a null ClientId they stay at
                // "0".
                ClearDepositFields();

                var stObj = _main._httpCalls.GetCashPositionRequest(cboClientIdDeposits.Text.Trim());

                if (stObj.ClientId != null)
                    PopulateDepositFields(stObj.staticMarginValues);
            }
            else
            {
                MessageBox.Show(obj);
            }
        }

        /// <summary>
        /// Loads the id list on the first keystroke if Load hasn't already loaded it, then hands
        /// the key to AutoSearch.
        /// </summary>
        private void clientIdComboBx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!comboBoxVisible)
            {
                cboClientIdDeposits.Items.AddRange(_allUsersListMappedToLoggedInDealer.ToArray());
                comboBoxVisible = true;
            }

            if (sender as ComboBox == null)
                return;

            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Autocompletes against the combo box items. Backspace with the caret at position 0 or 1
        /// clears the text; other positions get the normal backspace. For other keys the typed text
        /// is the whole text plus the key, or, when text is selected, the text before the selection
        /// plus the key. FindString does a prefix match. Example: items "AB12" and "AC34", text
        /// "A", caret 1, key 'C': "AC" matches "AC34", and "34" stays highlighted from position 2.
        /// A key with no match is swallowed, so only prefixes of listed ids can be typed.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            if (e.KeyChar == (char)Keys.Back)
            {
                if (!(xcb.SelectionStart > 1))
                {
                    xcb.Text = "";
                }
            }
            else
            {
                // Stops when the caret position lies outside the current text, so the Substring
                // call below can't go out of range.
                if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0)
                    return;

                string strTyped;

                if (xcb.SelectionLength == 0)
                {
                    strTyped = xcb.Text + e.KeyChar;
                }
                else
                {
                    strTyped = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
                }

                int index = xcb.FindString(strTyped);

                if (index != -1)
                {
                    // Clears the highlighted tail before changing the selection, so the new item's
                    // text replaces it instead of being merged with it.
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = index;
                    xcb.SelectionStart = strTyped.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread when raised from another thread. It clears both
        /// references so the next GetInstance builds a new form instead of reusing a disposed one.
        /// </summary>
        private void frmSurveillanceMaster_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => frmSurveillanceMaster_FormClosing(sender, e)));
            }
            else
            {
                Hide();
                _instance = null;
                _main.FrmSurveillanceMaster = null;
                Dispose();
            }
        }

        /// <summary>
        /// An unknown theme leaves the form's colours as they are, but the group boxes still copy
        /// them, replacing the Transparent/White values the designer set.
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

            grpbxDeposits.BackColor = this.BackColor;
            grpbxDeposits.ForeColor = this.ForeColor;
            grpBoxFetch.BackColor = this.BackColor;
            grpBoxFetch.ForeColor = this.ForeColor;
        }

        /// <summary>
        /// Disables Update for the whole fetch and resets the cache before anything else. An empty
        /// client id returns with Update still disabled. The deposit group is enabled even when the
        /// fetch finds nothing; the earlier values then remain in the fields, but the cache
        /// mismatch blocks the update.
        /// </summary>
        private void btnFetchDeposit_Click(object sender, EventArgs e)
        {
            updateDepositBtn.Enabled = false;
            cashPositionForSelectedClient = new Obbetro.http.primeAPI.CashDetailClass();

            if (string.IsNullOrEmpty(cboClientIdDeposits.Text))
            {
                MessageBox.Show("Select atleast a user to proceed.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            var clientId = cboClientIdDeposits.Text.Trim();
            grpbxDeposits.Enabled = true;

            cashPositionForSelectedClient = GetCashPositionRequest(clientId);

            // A null ClientId means the server returned no record, so the margin rows are not
            // read.
            if (cashPositionForSelectedClient.ClientId != null)
                PopulateDepositFields(cashPositionForSelectedClient.staticMarginValues);

            updateDepositBtn.Enabled = true;
        }

        /// <summary>
        /// Fills the combo box here rather than in the constructor. When a mapped client was passed
        /// in, it fetches that client at once and focuses the ad hoc box, the only amount field the
        /// designer leaves enabled.
        /// </summary>
        private void frmDeposit_Load(object sender, EventArgs e)
        {
            PopulateUserInUserComboBox(selectedUserFromRejectedOrderWindow);

            if (selectedUserFromRejectedOrderWindow != null && _allUsersListMappedToLoggedInDealer.Contains(selectedUserFromRejectedOrderWindow))
            {
                cboClientIdDeposits.Text = selectedUserFromRejectedOrderWindow;
                btnFetchDeposit.PerformClick();
                adhocDepositTxtBx.Select();
            }
        }

        #endregion

        #region Component Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Stores the form's location in settings on every dispose, including the dispose done
            // by GetInstance.
            var location = Location;

            Properties.Settings.Default.LastPositionSurvMaster = location;

            if (disposing && (components != null))
            {
                components.Dispose();
                _surveillanceMasterTs.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpbxDeposits = new System.Windows.Forms.GroupBox();
            this.adhocDepositLbl = new System.Windows.Forms.Label();
            this.manualCollateralLbl = new System.Windows.Forms.Label();
            this.miscDepositLbl = new System.Windows.Forms.Label();
            this.cashDepositLbl = new System.Windows.Forms.Label();
            this.manualCollateralTxtBx = new System.Windows.Forms.TextBox();
            this.miscDepositTxtBx = new System.Windows.Forms.TextBox();
            this.adhocDepositTxtBx = new System.Windows.Forms.TextBox();
            this.cashDepositTxtBx = new System.Windows.Forms.TextBox();
            this.updateDepositBtn = new Nevron.UI.WinForm.Controls.NButton();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblUserIdDeposits = new System.Windows.Forms.Label();
            this.cboClientIdDeposits = new System.Windows.Forms.ComboBox();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.btnFetchDeposit = new Nevron.UI.WinForm.Controls.NButton();
            this.grpBoxFetch = new System.Windows.Forms.GroupBox();
            this.grpbxDeposits.SuspendLayout();
            this.grpBoxFetch.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpbxDeposits
            // 
            this.grpbxDeposits.BackColor = System.Drawing.Color.Transparent;
            this.grpbxDeposits.Controls.Add(this.adhocDepositLbl);
            this.grpbxDeposits.Controls.Add(this.manualCollateralLbl);
            this.grpbxDeposits.Controls.Add(this.miscDepositLbl);
            this.grpbxDeposits.Controls.Add(this.cashDepositLbl);
            this.grpbxDeposits.Controls.Add(this.manualCollateralTxtBx);
            this.grpbxDeposits.Controls.Add(this.miscDepositTxtBx);
            this.grpbxDeposits.Controls.Add(this.adhocDepositTxtBx);
            this.grpbxDeposits.Controls.Add(this.cashDepositTxtBx);
            this.grpbxDeposits.ForeColor = System.Drawing.Color.White;
            this.grpbxDeposits.Location = new System.Drawing.Point(25, 94);
            this.grpbxDeposits.Margin = new System.Windows.Forms.Padding(0);
            this.grpbxDeposits.Name = "grpbxDeposits";
            this.grpbxDeposits.Padding = new System.Windows.Forms.Padding(0);
            this.grpbxDeposits.Size = new System.Drawing.Size(749, 119);
            this.grpbxDeposits.TabIndex = 1;
            this.grpbxDeposits.TabStop = false;
            // 
            // adhocDepositLbl
            // 
            this.adhocDepositLbl.AutoSize = true;
            this.adhocDepositLbl.Location = new System.Drawing.Point(412, 24);
            this.adhocDepositLbl.Name = "adhocDepositLbl";
            this.adhocDepositLbl.Size = new System.Drawing.Size(109, 20);
            this.adhocDepositLbl.TabIndex = 2;
            this.adhocDepositLbl.Text = "Adhoc Deposit";
            // 
            // manualCollateralLbl
            // 
            this.manualCollateralLbl.AutoSize = true;
            this.manualCollateralLbl.Location = new System.Drawing.Point(412, 78);
            this.manualCollateralLbl.Name = "manualCollateralLbl";
            this.manualCollateralLbl.Size = new System.Drawing.Size(130, 20);
            this.manualCollateralLbl.TabIndex = 6;
            this.manualCollateralLbl.Text = "Manual Collateral";
            // 
            // miscDepositLbl
            // 
            this.miscDepositLbl.AutoSize = true;
            this.miscDepositLbl.Location = new System.Drawing.Point(12, 78);
            this.miscDepositLbl.Name = "miscDepositLbl";
            this.miscDepositLbl.Size = new System.Drawing.Size(47, 20);
            this.miscDepositLbl.TabIndex = 4;
            this.miscDepositLbl.Text = "PayIn";
            // 
            // cashDepositLbl
            // 
            this.cashDepositLbl.AutoSize = true;
            this.cashDepositLbl.Location = new System.Drawing.Point(12, 24);
            this.cashDepositLbl.Name = "cashDepositLbl";
            this.cashDepositLbl.Size = new System.Drawing.Size(99, 20);
            this.cashDepositLbl.TabIndex = 0;
            this.cashDepositLbl.Text = "Cash Deposit";
            // 
            // manualCollateralTxtBx
            // 
            this.manualCollateralTxtBx.Location = new System.Drawing.Point(555, 74);
            this.manualCollateralTxtBx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.manualCollateralTxtBx.Name = "manualCollateralTxtBx";
            this.manualCollateralTxtBx.Size = new System.Drawing.Size(121, 28);
            this.manualCollateralTxtBx.TabIndex = 7;
            this.manualCollateralTxtBx.Enabled = false;
            // 
            // miscDepositTxtBx
            // 
            this.miscDepositTxtBx.Location = new System.Drawing.Point(159, 74);
            this.miscDepositTxtBx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.miscDepositTxtBx.Name = "miscDepositTxtBx";
            this.miscDepositTxtBx.Size = new System.Drawing.Size(121, 28);
            this.miscDepositTxtBx.TabIndex = 5;
            this.miscDepositTxtBx.Enabled = false;
            // 
            // adhocDepositTxtBx
            // 
            this.adhocDepositTxtBx.Location = new System.Drawing.Point(555, 20);
            this.adhocDepositTxtBx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.adhocDepositTxtBx.Name = "adhocDepositTxtBx";
            this.adhocDepositTxtBx.Size = new System.Drawing.Size(121, 28);
            this.adhocDepositTxtBx.TabIndex = 3;
            // 
            // cashDepositTxtBx
            // 
            this.cashDepositTxtBx.Location = new System.Drawing.Point(159, 20);
            this.cashDepositTxtBx.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cashDepositTxtBx.Name = "cashDepositTxtBx";
            this.cashDepositTxtBx.Size = new System.Drawing.Size(121, 28);
            this.cashDepositTxtBx.TabIndex = 1;
            this.cashDepositTxtBx.Enabled = false;
            // 
            // updateDepositBtn
            // 
            this.updateDepositBtn.Location = new System.Drawing.Point(619, 233);
            this.updateDepositBtn.Name = "updateDepositBtn";
            this.updateDepositBtn.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.updateDepositBtn.Size = new System.Drawing.Size(152, 28);
            this.updateDepositBtn.TabIndex = 2;
            this.updateDepositBtn.Text = "Update Deposit";
            this.updateDepositBtn.UseVisualStyleBackColor = false;
            this.updateDepositBtn.Click += new System.EventHandler(this.updateDepositBtn_Click);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(233, 28);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(70, 20);
            this.lblCategory.TabIndex = 5;
            this.lblCategory.Text = "Category";
            // 
            // lblUserIdDeposits
            // 
            this.lblUserIdDeposits.AutoSize = true;
            this.lblUserIdDeposits.Location = new System.Drawing.Point(26, 30);
            this.lblUserIdDeposits.Name = "lblUserIdDeposits";
            this.lblUserIdDeposits.Size = new System.Drawing.Size(58, 20);
            this.lblUserIdDeposits.TabIndex = 3;
            this.lblUserIdDeposits.Text = "User Id";
            // 
            // cboClientIdDeposits
            // 
            this.cboClientIdDeposits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboClientIdDeposits.FormattingEnabled = true;
            this.cboClientIdDeposits.Location = new System.Drawing.Point(93, 25);
            this.cboClientIdDeposits.Name = "cboClientIdDeposits";
            this.cboClientIdDeposits.Size = new System.Drawing.Size(121, 28);
            this.cboClientIdDeposits.Sorted = true;
            this.cboClientIdDeposits.TabIndex = 4;
            this.cboClientIdDeposits.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.clientIdComboBx_KeyPress);
            // 
            // cboCategory
            // 
            this.cboCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCategory.FormattingEnabled = true;
            this.cboCategory.Items.AddRange(new object[] {
            "EQUITY",
            "COMMODITY"});
            this.cboCategory.Location = new System.Drawing.Point(311, 24);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(121, 28);
            this.cboCategory.TabIndex = 6;
            // 
            // btnFetchDeposit
            // 
            this.btnFetchDeposit.Location = new System.Drawing.Point(451, 22);
            this.btnFetchDeposit.Name = "btnFetchDeposit";
            this.btnFetchDeposit.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnFetchDeposit.Size = new System.Drawing.Size(83, 28);
            this.btnFetchDeposit.TabIndex = 7;
            this.btnFetchDeposit.Text = "Fetch";
            this.btnFetchDeposit.UseVisualStyleBackColor = false;
            this.btnFetchDeposit.Click += new System.EventHandler(this.btnFetchDeposit_Click);
            // 
            // grpBoxFetch
            // 
            this.grpBoxFetch.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxFetch.Controls.Add(this.btnFetchDeposit);
            this.grpBoxFetch.Controls.Add(this.lblUserIdDeposits);
            this.grpBoxFetch.Controls.Add(this.cboCategory);
            this.grpBoxFetch.Controls.Add(this.lblCategory);
            this.grpBoxFetch.Controls.Add(this.cboClientIdDeposits);
            this.grpBoxFetch.ForeColor = System.Drawing.Color.White;
            this.grpBoxFetch.Location = new System.Drawing.Point(25, 39);
            this.grpBoxFetch.Margin = new System.Windows.Forms.Padding(0);
            this.grpBoxFetch.Name = "grpBoxFetch";
            this.grpBoxFetch.Padding = new System.Windows.Forms.Padding(0);
            this.grpBoxFetch.Size = new System.Drawing.Size(749, 64);
            this.grpBoxFetch.TabIndex = 0;
            this.grpBoxFetch.TabStop = false;
            // 
            // frmDeposit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.ClientSize = new System.Drawing.Size(789, 276);
            this.Controls.Add(this.grpBoxFetch);
            this.Controls.Add(this.updateDepositBtn);
            this.Controls.Add(this.grpbxDeposits);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "frmDeposit";
            this.Palette.Border = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.SystemMenu = false;
            this.Text = "Deposit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSurveillanceMaster_FormClosing);
            this.Load += new System.EventHandler(this.frmDeposit_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSurveillanceMaster_KeyDown);
            this.grpbxDeposits.ResumeLayout(false);
            this.grpbxDeposits.PerformLayout();
            this.grpBoxFetch.ResumeLayout(false);
            this.grpBoxFetch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Tab renderer that fills the tab rectangle with one colour chosen by tab state; both
    /// overrides follow the same rule.
    /// </summary>
    public class NCustomTabControlRenderer : NTabControlRenderer
    {
        public NCustomTabControlRenderer(NTabControl tab) : base(tab)
        {
        }

        protected override void DrawTabBackground(Graphics g)
        {
            // Hover is checked after selection, so a hovered tab is DodgerBlue whether or not it
            // is selected, and an idle unselected tab is transparent.
            Brush.Color = m_Tab.Selected ? Color.DeepSkyBlue : Color.Transparent;

            if (m_Tab.Hovered)
                Brush.Color = Color.DodgerBlue;

            g.FillRectangle(Brush, m_TabBounds);
        }

        /// <summary>
        /// Applies the same state-to-colour rule when the renderer takes the Windows-default
        /// background path.
        /// </summary>
        protected override void DrawTabWinDefBackground(Graphics g)
        {
            Brush.Color = m_Tab.Selected ? Color.DeepSkyBlue : Color.Transparent;

            if (m_Tab.Hovered)
                Brush.Color = Color.DodgerBlue;

            g.FillRectangle(Brush, m_TabBounds);
        }
    }
}
