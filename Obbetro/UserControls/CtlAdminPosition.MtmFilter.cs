/*
 * Recomputes the displayed mark-to-market total for the current filter, copies a client's mapped
 * template name into the grid tables when an admin double-clicks a client id, and tears the
 * control down. The total adds up the mtm of each position in each ClientWisePosition entry whose
 * chosen field starts with the filter text. The double-click handler writes one fetched template
 * name into dataTable, dtFilter and rowFilter, so all three hold the same value for that client.
 */
namespace Obbetro.UserControls
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Obbetro.Forms;
    using Nevron.UI.WinForm.Controls;
    using Nevron.UI.WinForm.Docking;
    public partial class CtlAdminPosition : UserControl
    {
        /// <summary>
        /// When the filter text is empty or the selected option is none of the four names, no
        /// branch runs and txtM2M keeps its previous text. Matching is a prefix test, so filter
        /// "AB" matches "AB12" and "ABX".
        /// </summary>
        private void UpdateMtmFilter()
        {
            if (cboFilter.SelectedItem.ToString() == "Client Id" && !String.IsNullOrEmpty(txtFilter.Text))
            {
                decimal client_status_mtm = 0;
                ClientWisePosition.Values.ToList().ForEach(item =>
                {
                    client_status_mtm += item.PositionsMap.Values.Where(x => x.ClientId.StartsWith(txtFilter.Text)).Select(p => p.mtm).Sum();
                });

                decimal M2M_CLIENT_SIDE = _main.ClientCummulativeMTMDicAdmin.Where(x => x.Key.StartsWith(txtFilter.Text)).Select(p => p.Value).Sum();
                // Two matching positions with mtm 10.5 and -3 give "M2M : 7.50"; the format
                // pattern always shows two decimals.
                txtM2M.Text = "M2M : " + string.Format("{0:0.00}", client_status_mtm);

            }

            else if (cboFilter.SelectedItem.ToString() == "Product" && !String.IsNullOrEmpty(txtFilter.Text))
            {
                decimal client_status_mtm = 0;
                ClientWisePosition.Values.ToList().ForEach(item =>
                {
                    client_status_mtm += item.PositionsMap.Values.Where(x => x.Product.StartsWith(txtFilter.Text)).Select(p => p.mtm).Sum(); ;
                });
                txtM2M.Text = "M2M : " + string.Format("{0:0.00}", client_status_mtm);

            }
            else if (cboFilter.SelectedItem.ToString() == "Segment" && !String.IsNullOrEmpty(txtFilter.Text))
            {
                decimal client_status_mtm = 0;
                ClientWisePosition.Values.ToList().ForEach(item =>
                {
                    // The Segment option tests each position's Exchange field.
                    client_status_mtm += item.PositionsMap.Values.Where(x => x.Exchange.StartsWith(txtFilter.Text)).Select(p => p.mtm).Sum(); ;
                });
                txtM2M.Text = "M2M : " + string.Format("{0:0.00}", client_status_mtm);

            }
            else if (cboFilter.SelectedItem.ToString() == "Trading Symbol" && !String.IsNullOrEmpty(txtFilter.Text))
            {
                decimal client_status_mtm = 0;
                ClientWisePosition.Values.ToList().ForEach(item =>
                {
                    client_status_mtm += item.PositionsMap.Values.Where(x => x.TradingSymbol.StartsWith(txtFilter.Text)).Select(p => p.mtm).Sum();
                });
                txtM2M.Text = "M2M : " + string.Format("{0:0.00}", client_status_mtm);

            }

        }

 
        private void dgvAdminPosition_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

            // Only admin and super-admin users reach the lookup; the stored user type is
            // upper-cased before it is compared with the enum names, so its letter case does not
            // matter.
            if (_userDetails.UserType.ToUpper() == UserType.ADMIN.ToString() || _userDetails.UserType.ToUpper() == UserType.SUPERADMIN.ToString())
            {
                string columnName = dgvAdminPosition.CurrentCell.OwningColumn.Name;
                // Double-clicks on any other column do nothing.
                if (columnName == "clientId")
                {

                    DataGridViewRow row = dgvAdminPosition.CurrentRow;
                    string clientId = row.Cells["clientId"].Value.ToString();

                    // Each qualifying double-click makes one HTTP call, and its templateName is
                    // written into every matching row below.
                    Obbetro.http.TemplateMapping response = _main._httpCalls.GetTemplateList(clientId);

                    // Single quotes in the id are doubled so the Select expression's string
                    // literal stays well-formed, e.g. O'K becomes 'O''K'.
                    DataRow[] results = dataTable.Select("clientId = '" + clientId.Replace("'", "''") + "'");

                    foreach (DataRow dr in results)
                    {
                        dr["templateMapped"] = response.templateName;
                    }

                    // The filtered tables are updated only when they exist and have rows;
                    // otherwise only dataTable changes.
                    if (dtFilter != null && dtFilter.Rows.Count > 0)
                    {

                        DataRow[] filter_results = dtFilter.Select("clientId = '" + clientId.Replace("'", "''") + "'");

                        foreach (DataRow dr in filter_results)
                        {
                            dr["templateMapped"] = response.templateName;

                        }
                    }

                    if (rowFilter != null && rowFilter.Rows.Count > 0)
                    {

                        DataRow[] filter_results = rowFilter.Select("clientId = '" + clientId.Replace("'", "''") + "'");

                        foreach (DataRow dr in filter_results)
                        {
                            dr["templateMapped"] = response.templateName;

                        }
                    }
                }


            }

        }



        protected override void Dispose(bool disposing)
        {
            // Destructor runs before the components and the base control are disposed, whatever
            // the value of the disposing flag.
            this.Destructor();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
