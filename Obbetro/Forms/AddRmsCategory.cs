/*
 * Shows a fixed dialog that collects a category name (typed in upper case), a CLIENT or DEALER
 * type, and an exchange, series and product. The exchanges come from the subscribed list, the
 * series from a fixed list and the products from the enabled ones. Add checks that no text field
 * is empty, then sends one template with the action "create" through the main window's HTTP client
 * and shows the returned text. Instance keeps one live window and builds a new one only when none
 * exists or the last one was disposed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Legacy "add RMS category": creates a new, empty risk template (category) of type CLIENT or
    /// DEALER for one exchange, series and product; its limits are then set in the risk template views.
    /// </summary>
    public class AddRmsCategory : Form
    {
        /// <summary>
        /// The one live window; Instance replaces it only after it has been disposed.
        /// </summary>
        static AddRmsCategory _instance;
        readonly Main _main;
        TextBox txtCategoryName;
        ComboBox cboType, cboExchange, cboSeries, cboProduct;
        Button btnAdd, btnClose;

        AddRmsCategory(Main main)
        {
            _main = main;
            Text = "Add RMS Category";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 200);
            txtCategoryName = new TextBox { Width = 150, CharacterCasing = CharacterCasing.Upper };
            cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            cboType.Items.AddRange(new object[] { "CLIENT", "DEALER" });
            cboType.SelectedIndex = 0;
            // The exchange, series and product boxes keep the default editable style, so text not
            // in their lists can be typed, and it is sent as typed.
            cboExchange = new ComboBox { Width = 150 };
            cboExchange.Items.AddRange(Main.SubscribedExchangeList.Select(e => (object)e.ToString()).ToArray());
            cboSeries = new ComboBox { Width = 150 };
            cboSeries.Items.AddRange(new object[] { "EQ", "FUTIDX", "FUTCOM", "FUTCUR", "FUTIRC", "FUTIRT", "FUTSTK", "OPTFUT", "OPTIDX", "OPTCUR", "OPTSTK" });
            cboProduct = new ComboBox { Width = 150 };
            cboProduct.Items.AddRange(Global.ProductEnabled.Cast<object>().ToArray());
            btnAdd = new Button { Text = "Add", AutoSize = true };
            btnClose = new Button { Text = "Close", AutoSize = true };
            var fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            fields.Controls.AddRange(new Control[] { Caption("Category"), txtCategoryName, Caption("Type"), cboType, Caption("Exchange"), cboExchange, Caption("Series"), cboSeries, Caption("Product"), cboProduct });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnClose, btnAdd });
            Controls.Add(fields);
            Controls.Add(buttons);
            btnAdd.Click += btnAdd_Click;
            btnClose.Click += (s, e) => Close();
        }

        public static AddRmsCategory Instance(Main main)
        {
            // While the existing window is alive it is returned as is, and the main passed to this
            // call is not used.
            if (_instance == null || _instance.IsDisposed) _instance = new AddRmsCategory(main);
            return _instance;
        }

        static Label Caption(string text) { return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 6, 3, 0) }; }

        void btnAdd_Click(object sender, EventArgs e)
        {
            // The type is not checked because its DropDownList starts at index 0 and cannot be
            // cleared.
            if (txtCategoryName.Text == "" || cboExchange.Text == "" || cboSeries.Text == "" || cboProduct.Text == "") { MessageBox.Show("Fill every field.", Text); return; }
            // Segment is filled with the series text, the same value as Series.
            var category = new CreateUpdateRmsTemplate { TemplateName = txtCategoryName.Text, TemplateType = cboType.Text, Exchange = cboExchange.Text, Series = cboSeries.Text, Segment = cboSeries.Text, ProductType = cboProduct.Text };
            // The form stays open after the call, so several categories can be added in a row.
            MessageBox.Show(_main._httpCalls.CreateOrUpdateRmsTemplate(category, "create", cboType.Text), Text);
        }
    }
}
