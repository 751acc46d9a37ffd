using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// CUSTOM risk templates (see CtlRiskTemplate): a client's own limits for one exchange, series and
    /// product. Fetch with a client, exchange, series and product shows the template mapped to that
    /// client, a template name refreshes that template, otherwise every custom template is listed. Save sends the template for the client in cboClients.
    /// </summary>
    public class CtlRiskTemplateCustom : CtlRiskTemplate
    {
        static CtlRiskTemplateCustom _instance;

        CtlRiskTemplateCustom(Main main) : base(main, "CUSTOM", main.clientMapped)
        {
            Name = "CtlRiskTemplateCustom";
        }

        public static CtlRiskTemplateCustom GetInstance(Main main)
        {
            if (_instance == null || _instance.IsDisposed) _instance = new CtlRiskTemplateCustom(main);
            return _instance;
        }

        protected override Dictionary<string, CreateUpdateRmsTemplate> Fetch()
        {
            if (cboClients.Text != "" && exngcbx.Text != "" && segmentcbx.Text != "" && productTypecbx.Text != "")
                return _main._httpCalls.FetchTemplateNameMappedToAnyUser(cboClients.Text, exngcbx.Text, productTypecbx.Text, segmentcbx.Text);
            var all = _main._httpCalls.FetchAllRmsCustomTemplates(TemplateType);
            return TemplateName == "" || all == null ? all : _main._httpCalls.FetchSpecificRmsCustomTemplates(TemplateName, TemplateType);
        }

        protected override string TemplateOwner { get { return cboClients.Text; } }

        /// <summary>
        /// Puts the cursor on the limit the rejection reason names, e.g. "max single order qty
        /// exceeded" selects MaxSingleOrderQty of the first template shown.
        /// </summary>
        public void FocusAsPerRejectedOrder(string rejectionReason)
        {
            if (previewDataDGV.Rows.Count == 0 || string.IsNullOrEmpty(rejectionReason)) return;
            string reason = Letters(rejectionReason);
            DataGridViewColumn best = previewDataDGV.Columns.Cast<DataGridViewColumn>()
                .Where(c => reason.Contains(Letters(c.Name)) || reason.Contains(Letters(c.Name.Replace("Qty", "Quantity"))))
                .OrderByDescending(c => c.Name.Length).FirstOrDefault();
            if (best == null) return;
            previewDataDGV.CurrentCell = previewDataDGV.Rows[0].Cells[best.Index];
            previewDataDGV.Focus();
        }

        static string Letters(string text)
        {
            return new string(text.Where(char.IsLetter).ToArray()).ToLower();
        }
    }
}
