/*
 * Holds the shared body of the risk template views. The constructor fills the user, exchange,
 * segment and product lists and loads templates. FetchTemplates asks Fetch for the server's
 * templates, narrows them by the filter boxes and rebuilds the grid's DataTable. New adds a local
 * row, Save sends the current row as a create or an update, Delete drops or deletes it, and the
 * assign buttons act on the current row's template name. Subclasses change Fetch and
 * TemplateOwner.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Common body of the three risk template views (CtlRiskTemplateClient, CtlRiskTemplateDealer,
    /// CtlRiskTemplateCustom): lists the templates of one template type in previewDataDGV (one row per
    /// template, one column per limit), creates or updates, deletes, assigns them to users and shows
    /// the users a template is assigned to.
    /// </summary>
    public class CtlRiskTemplate : UserControl
    {
        protected readonly Main _main;
        /// <summary>
        /// Passed with every server call and written into new rows.
        /// </summary>
        protected readonly string TemplateType;
        public DataGridView previewDataDGV;
        public ComboBox cboClients, exngcbx, segmentcbx, productTypecbx;
        public Button btnFetch;
        ComboBox cboTemplateName;
        Button btnNew, btnSave, btnDelete, btnAssign, btnAssignAll, btnAssignedUsers;
        Label lblAssignedUsers, lblUser, lblTemplate;
        /// <summary>
        /// Rebuilt by every fetch, so rows added with New but not yet saved vanish on Fetch, Save
        /// or Delete.
        /// </summary>
        DataTable _templates;

        protected CtlRiskTemplate(Main main, string templateType, List<string> users)
        {
            _main = main;
            TemplateType = templateType;
            InitializeComponent();
            // This list is also the set that Assign All sends.
            cboClients.Items.AddRange(users.Cast<object>().ToArray());
            exngcbx.Items.AddRange(Main.SubscribedExchangeList.Select(e => (object)e.ToString()).ToArray());
            // The picked text goes into both Series and Segment of a new template.
            segmentcbx.Items.AddRange(new object[] { "EQ", "FUTIDX", "FUTCOM", "FUTCUR", "FUTIRC", "FUTIRT", "FUTSTK", "OPTFUT", "OPTIDX", "OPTCUR", "OPTSTK" });
            productTypecbx.Items.AddRange(Global.ProductEnabled.Cast<object>().ToArray());
            FetchTemplates();
        }

        void InitializeComponent()
        {
            previewDataDGV = FieldGrid.NewGrid("previewDataDGV");
            lblTemplate = new Label { Text = "Template", AutoSize = true, Margin = new Padding(3, 8, 0, 0) };
            cboTemplateName = new ComboBox { Width = 120 };
            exngcbx = new ComboBox { Name = "exngcbx", Width = 70 };
            segmentcbx = new ComboBox { Name = "segmentcbx", Width = 80 };
            productTypecbx = new ComboBox { Name = "productTypecbx", Width = 70 };
            btnFetch = new Button { Name = "btnFetch", Text = "Fetch", AutoSize = true };
            btnNew = new Button { Text = "New", AutoSize = true };
            btnSave = new Button { Text = "Save", AutoSize = true };
            btnDelete = new Button { Text = "Delete", AutoSize = true };
            lblUser = new Label { Text = "User", AutoSize = true, Margin = new Padding(3, 8, 0, 0) };
            cboClients = new ComboBox { Name = "cboClients", Width = 120 };
            btnAssign = new Button { Text = "Assign", AutoSize = true };
            btnAssignAll = new Button { Text = "Assign All", AutoSize = true };
            btnAssignedUsers = new Button { Text = "Assigned Users", AutoSize = true };
            lblAssignedUsers = new Label { AutoSize = true, Margin = new Padding(3, 8, 0, 0) };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { lblTemplate, cboTemplateName, exngcbx, segmentcbx, productTypecbx, btnFetch, btnNew, btnSave, btnDelete });
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            bottom.Controls.AddRange(new Control[] { lblUser, cboClients, btnAssign, btnAssignAll, btnAssignedUsers, lblAssignedUsers });
            Controls.Add(previewDataDGV);
            Controls.Add(bottom);
            Controls.Add(top);
            btnFetch.Click += (s, e) => FetchTemplates();
            btnNew.Click += btnNew_Click;
            btnSave.Click += btnSave_Click;
            btnDelete.Click += btnDelete_Click;
            btnAssign.Click += btnAssign_Click;
            btnAssignAll.Click += btnAssignAll_Click;
            btnAssignedUsers.Click += btnAssignedUsers_Click;
            Size = new Size(900, 500);
        }

        /// <summary>Templates of this type, keyed name#exchange#series#product; a typed name refreshes that template.</summary>
        protected virtual Dictionary<string, CreateUpdateRmsTemplate> Fetch()
        {
            var all = _main._httpCalls.FetchAllRmsTemplates(TemplateType);
            // The full list is always fetched first. With a typed name and a non-null full list,
            // the specific fetch replaces it; for example, typing "abc" fetches "ABC".
            return TemplateName == "" || all == null ? all : _main._httpCalls.FetchSpecificRmsTemplates(TemplateName, TemplateType);
        }

        /// <summary>
        /// Upper-cased like the name btnNew_Click writes, so the case the user types doesn't
        /// matter.
        /// </summary>
        protected string TemplateName { get { return cboTemplateName.Text.ToUpper(); } }

        /// <summary>The user a saved template belongs to ("" except for custom templates).</summary>
        protected virtual string TemplateOwner { get { return ""; } }

        void FetchTemplates()
        {
            // The typed name is kept and written back after the item list is rebuilt, so the
            // filter survives a refresh.
            string name = cboTemplateName.Text;
            var templates = Fetch() ?? new Dictionary<string, CreateUpdateRmsTemplate>();
            cboTemplateName.Items.Clear();
            cboTemplateName.Items.AddRange(templates.Values.Select(t => (object)t.TemplateName).Distinct().ToArray());
            cboTemplateName.Text = name;
            // An empty filter passes everything, and comparison ignores case: exchange "nse"
            // matches "NSE", while a segment typed as "FUT" matches nothing.
            _templates = FieldGrid.ToTable(templates.Values.Where(t => Matches(name, t.TemplateName) && Matches(exngcbx.Text, t.Exchange)
                && Matches(segmentcbx.Text, t.Series) && Matches(productTypecbx.Text, t.ProductType)));
            previewDataDGV.DataSource = _templates;
        }

        static bool Matches(string filter, string value)
        {
            return string.IsNullOrEmpty(filter) || string.Equals(filter, value, StringComparison.OrdinalIgnoreCase);
        }

        DataRow CurrentTemplate()
        {
            var view = previewDataDGV.CurrentRow == null ? null : previewDataDGV.CurrentRow.DataBoundItem as DataRowView;
            if (view == null) MessageBox.Show("Select a template first.", Text);
            // Tells the user and returns null when no bound row is selected; callers then stop.
            return view == null ? null : view.Row;
        }

        void btnNew_Click(object sender, EventArgs e)
        {
            // Ensures a table exists before a row is added to it.
            if (_templates == null) FetchTemplates();
            // TemplateId stays unset, so Save treats the row as new.
            var row = FieldGrid.AddRow(_templates, new CreateUpdateRmsTemplate { TemplateName = cboTemplateName.Text.ToUpper(), TemplateType = TemplateType, Exchange = exngcbx.Text, Series = segmentcbx.Text, ProductType = productTypecbx.Text, Segment = segmentcbx.Text });
            previewDataDGV.CurrentCell = previewDataDGV.Rows[_templates.Rows.IndexOf(row)].Cells[0];
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentTemplate();
            if (row == null) return;
            // Commits the cell being edited before the row is read.
            previewDataDGV.EndEdit();
            var template = FieldGrid.Read<CreateUpdateRmsTemplate>(row);
            if (string.IsNullOrEmpty(template.TemplateName)) { MessageBox.Show("Template name is required.", Text); return; }
            // An empty TemplateId means create; anything else means update.
            string result = _main._httpCalls.CreateOrUpdateRmsTemplate(template, string.IsNullOrEmpty(template.TemplateId) ? "create" : "update", TemplateType, TemplateOwner);
            MessageBox.Show(result, Text);
            FetchTemplates();
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentTemplate();
            if (row == null) return;
            string id = row["TemplateId"].ToString();
            // A row that was never saved has no id, so it is just removed locally, without asking.
            if (id == "") { _templates.Rows.Remove(row); return; }
            if (MessageBox.Show("Delete template " + row["TemplateName"] + "?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            MessageBox.Show(_main._httpCalls.DeleteTemplate(id), Text);
            FetchTemplates();
        }

        void btnAssign_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentTemplate();
            // Nothing happens unless a user is in the box.
            if (row == null || cboClients.Text == "") return;
            MessageBox.Show(_main._httpCalls.AssignTemplateToUser(row["TemplateName"].ToString(), cboClients.Text, TemplateType), Text);
        }

        void btnAssignAll_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentTemplate();
            if (row == null) return;
            // Every user in the list is sent, not only the one shown in the box.
            string[] users = cboClients.Items.Cast<object>().Select(u => u.ToString()).ToArray();
            MessageBox.Show(_main._httpCalls.AssignTemplateToUsers(users, row["TemplateName"].ToString().ToUpper(), TemplateType, _main._httpCalls.loginId, new[] { TemplateType }, true), Text);
        }

        void btnAssignedUsers_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentTemplate();
            if (row == null) return;
            // A null reply shows the template name followed by nothing.
            var users = _main._httpCalls.FetchMappedUsersWithSpecificTemplate(row["TemplateName"].ToString(), TemplateType) ?? new List<string>();
            lblAssignedUsers.Text = row["TemplateName"] + ": " + string.Join(", ", users);
        }

        public void AssignUserTextColor(string color)
        {
            // An unknown colour name gives a colour with ARGB zero, which draws the labels
            // transparent.
            lblTemplate.ForeColor = lblUser.ForeColor = lblAssignedUsers.ForeColor = Color.FromName(color);
        }
    }
}
