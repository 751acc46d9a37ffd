using System;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    public partial class Main : NForm
    {
        #region Role menus

        /// <summary>
        /// Menus for the admin roles beyond EnableControlsForAdmin, which already has the user,
        /// assign, deposit and watch commands: the role manager, the surveillance views, the margin
        /// limit and the RMS limits.
        /// </summary>
        private void ifSuperadmin()
        {
            ifAdmin();
        }

        private void ifAdmin()
        {
            Global.RoleName = UserDetails.role.Name;
            manageUserMainMenuItem.Commands.AddRange(new[] { roleManager });
            surveillanceMainMenuItem.Commands.AddRange(new[] { SurveillanceMenuItem, marginLimitSubMenuItem });
            adminSettingsStripMenuItem.Commands.AddRange(new[] { rmsLimitsMenuItem });
        }

        private void ifBranch()
        {
            ifAdmin();
        }

        /// <summary>
        /// Clients and dealers get no Admin, Manage User or Surveillance menus.
        /// </summary>
        private void ifClientDealer()
        {
            Global.RoleName = UserDetails.role.Name;
            menuStrip1.Commands.Remove(adminSettingsStripMenuItem);
            menuStrip1.Commands.Remove(manageUserMainMenuItem);
            menuStrip1.Commands.Remove(surveillanceMainMenuItem);
        }

        #endregion

        #region Documents

        private void M_DocMan_OnActiveDocumentChanged(object sender, DocumentEventArgs e)
        {
            _mActiveDocument = e.Document;
            _mActiveDocumentName = e.Document == null ? null : e.Document.Text;
        }

        private void M_DocMan_OnDocumentActivated(object sender, DocumentEventArgs e)
        {
            if (e.Document.Client is MarketWatch)
                activeMarketWatch = e.Document.Text;
        }

        /// <summary>
        /// The default market watch stays open; any other closed document leaves the list of open
        /// controls, and a closed market watch frees its name and its place among the five.
        /// </summary>
        private void M_DocMan_OnDocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            if (e.Document.Text == "Default MW")
            {
                e.Cancel = true;
                return;
            }
            if (e.Document.Client == null)
                return;
            _mActiveDocumentList.Remove(e.Document.Client.Name);
            if (e.Document.Client is MarketWatch && _MarketWatchDictionary.Remove(e.Document.Text))
            {
                _CreateNewMarketWatch.Remove(e.Document.Text);
                mwCount--;
            }
        }

        /// <summary>
        /// Keeps the names of the open controls (e.g. "OrderBook", "TradeBook"), which saveWorkspace
        /// checks.
        /// </summary>
        private void M_DocMan_OnDocumentInserted(object sender, DocumentEventArgs e)
        {
            if (e.Document.Client != null && !_mActiveDocumentList.Contains(e.Document.Client.Name))
                _mActiveDocumentList.Add(e.Document.Client.Name);
        }

        #endregion

        internal Exchange ConvertToEnumValue(string exchange)
        {
            return (Exchange)Enum.Parse(typeof(Exchange), exchange);
        }

        private void BackOfficeMenuItem_Click(object sender, CommandEventArgs e)
        {
            frmAllUploads.GetInstance(this).Show();
        }

        /// <summary>
        /// Asks first, then has the server remove the holdings of the users under this login.
        /// </summary>
        private void DeleteHoldingsFileMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (MessageBox.Show("Delete the holdings of all your clients?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            _httpCalls.ClearHoldings();
            MessageBox.Show(_httpCalls.message, Global.AppName);
        }

        #region Orders

        /// <summary>
        /// The contract of the selected row of the active market watch (or of the default one).
        /// </summary>
        private NewContract SelectedMarketWatchContract()
        {
            MarketWatch marketWatch = (MDocMan.ActiveDocument == null ? null : MDocMan.ActiveDocument.Client as MarketWatch) ?? _marketWatch;
            DataGridViewRow row = marketWatch == null ? null : marketWatch.marketWatchDataGridView.CurrentRow;
            if (row == null || row.Cells["Exchange"].Value == null || row.Cells["Token"].Value == null)
                return null;
            Exchange exchange = ConvertToEnumValue(row.Cells["Exchange"].Value.ToString());
            int token;
            if (!int.TryParse(row.Cells["Token"].Value.ToString(), out token) || !ContractDictionary.ContainsKey(exchange) || !ContractDictionary[exchange].ContainsKey(token))
                return null;
            return ContractDictionary[exchange][token];
        }

        private void OpenNewOrder(string buySell, bool groupOrder)
        {
            NewContract contract = SelectedMarketWatchContract();
            if (contract == null)
            {
                MessageBox.Show("Select a contract in the market watch first.", Global.AppName);
                return;
            }
            // The order window keeps the mode it was built in, so a window of the other mode is closed first.
            if (orderForm != null && !orderForm.IsDisposed && PlaceGrpOrdFlag != groupOrder)
                orderForm.Close();
            PlaceGrpOrdFlag = groupOrder;
            orderForm = OrderForm.GetInstance(this, _httpCalls, groupOrder);
            orderForm.FrmNewOrder(contract, buySell);
        }

        private void BuyOrderMenuItem_Click(object sender, CommandEventArgs e)
        {
            OpenNewOrder("BUY", false);
        }

        private void SellorderMenuItem_Click(object sender, CommandEventArgs e)
        {
            OpenNewOrder("SELL", false);
        }

        /// <summary>
        /// The order goes to every client of a group chosen from the server's groups (GrpId).
        /// </summary>
        private void GroupOrderMenuItem_Click(object sender, CommandEventArgs e)
        {
            var groups = _httpCalls.GetAllGroups();
            if (groups == null || groups.Count == 0)
            {
                MessageBox.Show("No client groups found. " + _httpCalls.message, Global.AppName);
                return;
            }
            string groupId = BackendLogin.Prompt("Group Order", "Group id: " + string.Join(", ", groups.Select(g => g.Key + " (" + g.Value + ")")), false);
            if (string.IsNullOrEmpty(groupId) || !groups.ContainsKey(groupId.Trim()))
                return;
            GrpId = groupId.Trim();
            OpenNewOrder("BUY", true);
        }

        #endregion

        #region Admin

        /// <summary>
        /// Shows the control in the document with this title, opening the document if needed.
        /// </summary>
        private void ShowDocument(string title, Control control)
        {
            control.Dock = DockStyle.Fill;
            NUIDocument document = MDocMan.Documents.FirstOrDefault(doc => doc.Text == title);
            if (document == null)
            {
                document = new NUIDocument(title, -1, control);
                MDocMan.AddDocument(document);
            }
            MDocMan.ActiveDocument = document;
        }

        private void riskTemplateClient_Click(object sender, CommandEventArgs e)
        {
            _rmsTemplateClient = CtlRiskTemplateClient.GetInstance(this);
            ShowDocument("Risk Template Client", _rmsTemplateClient);
        }

        private void riskTemplateDealer_Click(object sender, CommandEventArgs e)
        {
            _rmsTemplateDealer = CtlRiskTemplateDealer.GetInstance(this);
            ShowDocument("Risk Template Dealer", _rmsTemplateDealer);
        }

        private void riskTemplateCustom_Click(object sender, CommandEventArgs e)
        {
            _rmsTemplateCustom = CtlRiskTemplateCustom.GetInstance(this);
            ShowDocument("Risk Template Custom", _rmsTemplateCustom);
        }

        private void roleManager_Click(object sender, CommandEventArgs e)
        {
            _manageRole = ctlManageRoles.GetInstance(this);
            ShowDocument("Role Manager", _manageRole);
        }

        /// <summary>
        /// Sets a new login password for a client; the server's answer is shown by the API call.
        /// </summary>
        private void resetPasswordClient_Click(object sender, CommandEventArgs e)
        {
            string clientId = BackendLogin.Prompt("Reset Client Password", "Client id", false);
            if (string.IsNullOrEmpty(clientId))
                return;
            string newPassword = BackendLogin.Prompt("Reset Client Password", "New password for " + clientId, true);
            if (newPassword == null)
                return;
            _httpCalls.ResetPasswordGivenClientId(clientId, newPassword);
        }

        private void branchLimit_Click(object sender, CommandEventArgs e)
        {
            frmBranchLimit.GetInstance(this).Show();
        }

        private void RmsViewMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (_rmsView == null || _rmsView.IsDisposed) _rmsView = new ctlRms(this);
            ShowDocument("RMS Limits View", _rmsView);
        }

        private void updaterToolStripMenuItem_Click(object sender, CommandEventArgs e)
        {
            Global.UpdateApp(true);
        }

        #endregion
    }
}
