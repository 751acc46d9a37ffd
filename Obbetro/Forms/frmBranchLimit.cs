/*
 * A dialog for viewing and editing one exchange's branch trading limits, and for uploading a
 * ban-scrip list from a file. Load fetches the limits from the server through _main._httpCalls,
 * fills thirteen text boxes, and only then attaches a handler that regroups each box's number as
 * the user types. Save parses the boxes back with the current culture and posts them, so the boxes
 * must always hold text that parses. The upload opens the chosen file through Excel automation,
 * collects the text after a comma in each cell, and sends that list in one request. Forms come
 * only from GetInstance, and the static _instance is cleared on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Obbetro.http;

namespace Obbetro.Forms
{
    /// <summary>
    /// Each limit box is entered as grouped text, for example "12,345.5", and parsed back in Save
    /// with the same culture.
    /// </summary>
    public class frmBranchLimit : Form
    {
        /// <summary>
        /// Holds the form built by the latest GetInstance call. FormClosing and the Escape key set
        /// it back to null.
        /// </summary>
        private static frmBranchLimit _instance;
        /// <summary>
        /// Owner form whose _httpCalls performs the fetch, the save and the ban-scrip upload.
        /// </summary>
        private Main _main;

        /// <summary>
        /// Private, so other code has to go through GetInstance.
        /// </summary>
        private frmBranchLimit(Main frmMain)
        {
            InitializeComponent();
            // When the icon file is missing, the form keeps the default Windows Forms icon.
            System.IO.FileInfo fi = new System.IO.FileInfo(Global.IconPath);
            if (fi.Exists)
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            _main = frmMain;
            // Preselects NSE until the server's values arrive in Load.
            cboExchange.SelectedIndex = cboExchange.FindStringExact("NSE");
            KeyPreview = true;
            // Subscribed here rather than in InitializeComponent, which wires only FormClosing and
            // Load on the form.
            this.KeyDown += frmBranchLimit_KeyDown;
        }

        /// <summary>
        /// Every call builds a new form. A previous instance is dropped, not reused.
        /// </summary>
        public static frmBranchLimit GetInstance(Main frmMain)
        {
            // Both branches end with a fresh form. The earlier instance is only unreferenced here;
            // it is not closed.
            if (_instance == null)
                _instance = new frmBranchLimit(frmMain);
            else
            {
                _instance = null;
                _instance = new frmBranchLimit(frmMain);
            }
            return _instance;

        }

        private void frmBranchLimit_Load(object sender, EventArgs e)
        {
            // The fetched request object has the same shape that Save sends back, so one type
            // carries both directions.
            BranchLimitUpdateRequest fetchedValue;
            // Always fetches NSE limits, whatever the combo shows. LoadValuesInControls then
            // selects the exchange the server returned.
            fetchedValue = _main._httpCalls.FetchBranchLimitValues("NSE");
            LoadValuesInControls(fetchedValue);
            // Handlers are attached after the values are filled in, so the initial load does not
            // pass through the reformatting handler.
            txtBadPricePerc.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtTurnover.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtMaxSingleOrderQty.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtMaxSingleOrderValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtPendingOrderValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtPendingBuyOrderValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtPendingSellOrderValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtNetBuyValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtNetSellValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtGrossBuyQty.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtGrossSellQty.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtGrossBuyValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
            txtGrossSellValue.TextChanged += new EventHandler(this.TxtBox_TextChanged);
        }

        /// <summary>
        /// Rewrites the box's own text on every edit, which raises TextChanged again; the second
        /// pass parses the formatted text and leaves it unchanged. Text that ends in a decimal
        /// point, or in zeros after it, is left as typed. For example, "1234.56" becomes
        /// "1,234.6", because the format keeps at most one decimal place.
        /// </summary>
        private void TxtBox_TextChanged(object sender, System.EventArgs e)
        {
            // The cast holds because Load attaches this handler only to TextBoxes.
            TextBox tb1 = (TextBox)sender;
            decimal result;
            result = 0;
            // The single-argument TryParse uses the current culture with number style, which
            // accepts group separators. So "12,345" parses to 12345 and the formatted text can be
            // parsed again.
            if (decimal.TryParse(tb1.Text, out result))
            {
                // Text ending in a decimal point, or in zeros after it, is left as typed so that
                // fractional digits can still be entered.
                string sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                int sepIndex = tb1.Text.IndexOf(sep);
                if (sepIndex >= 0 && tb1.Text.Substring(sepIndex + sep.Length).TrimEnd('0').Length == 0)
                    return;
                // For example, typing "5" after "1,234" gives "1,2345", which parses to 12345 and
                // is rewritten as "12,345". The format shows zero as "0", not as an empty string.
                tb1.Text = string.Format("{0:#,###0.#}", result);
                // Assigning Text puts the caret back at the start, so it is moved to the end to
                // let typing continue.
                tb1.SelectionStart = tb1.Text.Length;
                // Setting the caret after the assignment matters because a grouping comma inserted
                // mid-text would otherwise leave the caret in the wrong place.
                tb1.SelectionLength = 0;
            }
            else
            {
                // On unparsable input, the last character typed is dropped. An emptied box becomes
                // "0", so Save never meets an empty field.
                if (tb1.Text.Length > 0)
                    tb1.Text = tb1.Text.Remove(tb1.Text.Length - 1);
                else
                    tb1.Text = "0";
            }
        }

        /// <summary>
        /// Uses the same pattern as TxtBox_TextChanged, so every value reads back through
        /// Convert.ToDecimal in Save. It runs before the TextChanged handlers are attached, so
        /// these assignments are not reformatted or trimmed.
        /// </summary>
        void LoadValuesInControls(BranchLimitUpdateRequest fetchedValue)
        {
            // FindStringExact returns -1 for a name not in the list, which leaves the combo with
            // no selection.
            cboExchange.SelectedIndex = cboExchange.FindStringExact(fetchedValue.exchange);
            txtBadPricePerc.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.bad_price_percent);
            txtTurnover.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.daily_turn_over);
            txtMaxSingleOrderQty.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.max_single_order_qty);
            txtMaxSingleOrderValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.max_single_order_value);
            txtPendingOrderValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.pending_order_value);
            txtPendingBuyOrderValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.pending_buy_order_value);
            txtPendingSellOrderValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.pending_sell_order_value);
            txtNetBuyValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.daily_net_buy_value);
            txtNetSellValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.daily_net_sell_value);
            // The integer quantities go through the same format, so 1500 shows as "1,500". Save
            // therefore parses them as decimal first.
            txtGrossBuyQty.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.daily_gross_buy_qty);
            txtGrossSellQty.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.daily_gross_sell_qty);
            txtGrossBuyValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.daily_gross_buy_value);
            txtGrossSellValue.Text = string.Format("{0:#,###0.#}", fetchedValue.constraints.daily_gross_sell_value);
        }


        /// <summary>
        /// Reads the comma-grouped text back into numbers with the current culture. Quantity fields
        /// go through decimal first so that text like "1,500" is accepted.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The combo's text is sent, not its selected item. When the server's exchange is not
            // in the list, this is whatever text the combo shows, possibly empty.
            string pExchange = cboExchange.Text.Trim();
            // Convert.ToDecimal(string) parses with the current culture and throws FormatException
            // on text it cannot read. The TextChanged handler keeps the boxes parsable, and an
            // emptied box is rewritten as "0".
            decimal pTurnover = Convert.ToDecimal(txtTurnover.Text.Trim());
            decimal pBadPricePerc = Convert.ToDecimal(txtBadPricePerc.Text.Trim());
            BranchLimitUpdateRequest limitCof;
            limitCof = new BranchLimitUpdateRequest();
            limitCof.exchange = pExchange;
            limitCof.constraints = new Constraints();
            limitCof.constraints.max_single_order_value = Convert.ToDecimal(txtMaxSingleOrderValue.Text.Trim());
            // Convert.ToInt32 on a decimal rounds half to even, so 2.5 becomes 2 and 3.5 becomes
            // 4. Values outside the Int32 range throw OverflowException.
            limitCof.constraints.max_single_order_qty = Convert.ToInt32(Convert.ToDecimal(txtMaxSingleOrderQty.Text.Trim()));
            limitCof.constraints.bad_price_percent = pBadPricePerc;
            limitCof.constraints.pending_order_value = Convert.ToDecimal(txtPendingOrderValue.Text.Trim());
            limitCof.constraints.pending_buy_order_value = Convert.ToDecimal(txtPendingBuyOrderValue.Text.Trim());
            limitCof.constraints.pending_sell_order_value = Convert.ToDecimal(txtPendingSellOrderValue.Text.Trim());
            limitCof.constraints.daily_turn_over = pTurnover;
            limitCof.constraints.daily_net_buy_value = Convert.ToDecimal(txtNetBuyValue.Text.Trim());
            limitCof.constraints.daily_net_sell_value = Convert.ToDecimal(txtNetSellValue.Text.Trim());
            limitCof.constraints.daily_gross_buy_value = Convert.ToDecimal(txtGrossBuyValue.Text.Trim());
            limitCof.constraints.daily_gross_sell_value = Convert.ToDecimal(txtGrossSellValue.Text.Trim());
            // Gross quantities are rounded like max_single_order_qty, for example "1,500.5" gives
            // 1500.
            limitCof.constraints.daily_gross_buy_qty = Convert.ToInt32(Convert.ToDecimal(txtGrossBuyQty.Text.Trim()));
            limitCof.constraints.daily_gross_sell_qty = Convert.ToInt32(Convert.ToDecimal(txtGrossSellQty.Text.Trim()));
            // Only the server's returned string is used. Any exception from the call or from the
            // conversions above ends the handler before the message and close.
            string result = _main._httpCalls.AddUpdateBranchLimitValues(limitCof);
            MessageBox.Show(result, "Branch limit");
            // Dispose(true) runs the override below, which ends in base.Dispose. FormClosing calls
            // Dispose as well.
            Dispose(true);
            this.Close();
        }

        private void frmBranchLimit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hidden before disposal so the window disappears at once. Clearing _instance drops
            // the static reference to this form.
            this.Hide();
            _instance = null;
            Dispose(true);
        }

        /// <summary>
        /// Closing raises FormClosing, which hides the form, clears _instance and disposes it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts Excel before asking for a file, so every early return quits and releases oXL
        /// first. Rows after the header become string lists, the text after a single comma in each
        /// cell is collected, and the list is posted.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            List<string> scriptList = new List<string>();
            Microsoft.Office.Interop.Excel.Application oXL;
            Microsoft.Office.Interop.Excel._Workbook oWB;
            Microsoft.Office.Interop.Excel._Worksheet oSheet;
            Microsoft.Office.Interop.Excel.Range oRange;
            string str;
            int rowCount = 0;
            int colCount = 0;
            // The Excel process exists from here on, even when the user later cancels the dialog.
            oXL = new Microsoft.Office.Interop.Excel.Application();
            OpenFileDialog file = new OpenFileDialog();
            if (file.ShowDialog() == DialogResult.OK)
            {
                var extension = System.IO.Path.GetExtension(file.FileName);
                // The comparison is exact, so a file ending in ".CSV" is rejected.
                if (extension != ".csv")
                {
                    MessageBox.Show("Incorrect file format, only .csv is allowed.");
                    oXL.Quit();
                    if (Marshal.IsComObject(oXL)) Marshal.ReleaseComObject(oXL);
                    return;
                }
            }
            // A cancelled dialog leaves FileName empty, and this path also quits Excel before
            // returning.
            if(string.IsNullOrEmpty(file.FileName))
            {
                oXL.Quit();
                if (Marshal.IsComObject(oXL)) Marshal.ReleaseComObject(oXL);
                return;
            }
            // The third argument opens the workbook read-only. "\t" is passed as the delimiter.
            oWB = oXL.Workbooks.Open(file.FileName, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            // Excel collections are 1-based, so [1] is the first worksheet.
            oSheet =(Microsoft.Office.Interop.Excel._Worksheet) oWB.Worksheets[1];
            oRange = oSheet.UsedRange;
            // UsedRange covers only cells in use. A file holding just a header row gives rowCount
            // 1, so the loop below never runs.
            rowCount = oRange.Rows.Count;
            colCount = oRange.Columns.Count;
            List<string> rowColList = new List<string>();
            List<List<string>> xlData = new List<List<string>>();
            // Starts at row 2, so the first used row is treated as a header and not read.
            for (int r = 2; r <= rowCount; r++)
            {
                for (int c = 1; c <= colCount; c++)
                {
                    // Text is the cell's displayed string, not its underlying value.
                    str = (string)(oRange.Cells[r, c] as Microsoft.Office.Interop.Excel.Range).Text;
                    rowColList.Add(str);
                }
                // A new list is started for each row, so each entry of xlData holds exactly one
                // row's cells.
                xlData.Add(rowColList);
                rowColList = new List<string>();
            }
            // Quit must come before the COM objects are released, otherwise the Excel process is
            // left running. They are released from sheet to application.
            oWB.Close(true);
            oXL.Quit();
            if (Marshal.IsComObject(oSheet)) Marshal.ReleaseComObject(oSheet);
            if (Marshal.IsComObject(oWB)) Marshal.ReleaseComObject(oWB);
            if (Marshal.IsComObject(oXL)) Marshal.ReleaseComObject(oXL);
            // Works only on the copied strings, since the Excel objects are released by this
            // point.
            List<string> scrips = new List<string>();
            foreach (List<string> lStr in xlData)
            {
                foreach (string scrip in lStr)
                {
                    // Starts empty, so a cell without a comma fails the length check below and
                    // adds nothing.
                    string[] arrRowColVal = new string[0];
                    // A cell holding one comma contributes the text after it, for example "1,ABC"
                    // gives "ABC".
                    if (scrip.ToString().Contains(","))
                        arrRowColVal = scrip.ToString().Split(',');
                    // Splits into exactly two parts only when there is one comma. "A,B,C" gives
                    // three parts and is skipped, while "1," gives two and adds an empty string.
                    if (arrRowColVal.Length == 2)
                        scrips.Add(arrRowColVal[1].ToString());
                }
            }
            // Sends the collected list in a single request. The server's reply text is shown as it
            // is.
            string result = _main._httpCalls.BanScripRequets(scrips);
            MessageBox.Show(result);
        }

        /// <summary>
        /// Escape and Enter are handled here, and every other key passes through unchanged.
        /// </summary>
        private void frmBranchLimit_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview set, these keys reach the form before the focused box.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Cleared here as well as in FormClosing, so the reference is gone even before
                    // the close completes.
                    _instance = null;
                    this.Close();
                    e.SuppressKeyPress = true;
                    break;

                // This also fires when the combo box has focus, so Enter saves from there too.
                case Keys.Enter:
                    // Enter saves from any field. SuppressKeyPress stops the key from also
                    // reaching the focused control.
                    btnSave.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds the items "NSE", "BSE" and "MCX". The constructor and LoadValuesInControls both
        /// select by exact text.
        /// </summary>
        private System.Windows.Forms.ComboBox cboExchange;
        private System.Windows.Forms.Label lblExchange;
        /// <summary>
        /// Despite its name, this label shows "Turnover" and sits beside txtTurnover.
        /// </summary>
        private System.Windows.Forms.Label lblUserLimit;
        private System.Windows.Forms.Label lblBadPricePerc;
        private System.Windows.Forms.TextBox txtTurnover;
        private System.Windows.Forms.TextBox txtBadPricePerc;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblBanScrip;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.TextBox txtPendingSellOrderValue;
        private System.Windows.Forms.TextBox txtPendingBuyOrderValue;
        private System.Windows.Forms.TextBox txtPendingOrderValue;
        private System.Windows.Forms.TextBox txtMaxSingleOrderValue;
        /// <summary>
        /// These numbered labels name the boxes beside them. For example, label2 is "Pending Sell
        /// Order Value", label8 is "Max Single Order Qty" and label6 is "Net Buy Value".
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMaxSingleOrderQty;
        private System.Windows.Forms.TextBox txtGrossSellValue;
        private System.Windows.Forms.TextBox txtGrossBuyValue;
        private System.Windows.Forms.TextBox txtGrossSellQty;
        private System.Windows.Forms.TextBox txtGrossBuyQty;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNetSellValue;
        private System.Windows.Forms.TextBox txtNetBuyValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Checked in Dispose, and never given a container in InitializeComponent.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.lblExchange = new System.Windows.Forms.Label();
            this.lblUserLimit = new System.Windows.Forms.Label();
            this.lblBadPricePerc = new System.Windows.Forms.Label();
            this.txtTurnover = new System.Windows.Forms.TextBox();
            this.txtBadPricePerc = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblBanScrip = new System.Windows.Forms.Label();
            this.btnUpload = new System.Windows.Forms.Button();
            this.txtPendingSellOrderValue = new System.Windows.Forms.TextBox();
            this.txtPendingBuyOrderValue = new System.Windows.Forms.TextBox();
            this.txtPendingOrderValue = new System.Windows.Forms.TextBox();
            this.txtMaxSingleOrderValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMaxSingleOrderQty = new System.Windows.Forms.TextBox();
            this.txtGrossSellValue = new System.Windows.Forms.TextBox();
            this.txtGrossBuyValue = new System.Windows.Forms.TextBox();
            this.txtGrossSellQty = new System.Windows.Forms.TextBox();
            this.txtGrossBuyQty = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNetSellValue = new System.Windows.Forms.TextBox();
            this.txtNetBuyValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboExchange
            // 
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Items.AddRange(new object[] {
            "NSE",
            "BSE",
            "MCX"});
            this.cboExchange.Location = new System.Drawing.Point(185, 11);
            this.cboExchange.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(132, 25);
            this.cboExchange.TabIndex = 0;
            // 
            // lblExchange
            // 
            this.lblExchange.AutoSize = true;
            this.lblExchange.Location = new System.Drawing.Point(10, 19);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(62, 17);
            this.lblExchange.TabIndex = 1;
            this.lblExchange.Text = "Exchange";
            // 
            // lblUserLimit
            // 
            this.lblUserLimit.AutoSize = true;
            this.lblUserLimit.Location = new System.Drawing.Point(340, 55);
            this.lblUserLimit.Name = "lblUserLimit";
            this.lblUserLimit.Size = new System.Drawing.Size(59, 17);
            this.lblUserLimit.TabIndex = 2;
            this.lblUserLimit.Text = "Turnover";
            // 
            // lblBadPricePerc
            // 
            this.lblBadPricePerc.AutoSize = true;
            this.lblBadPricePerc.Location = new System.Drawing.Point(10, 55);
            this.lblBadPricePerc.Name = "lblBadPricePerc";
            this.lblBadPricePerc.Size = new System.Drawing.Size(88, 17);
            this.lblBadPricePerc.TabIndex = 3;
            this.lblBadPricePerc.Text = "Bad price %ge";
            // 
            // txtTurnover
            // 
            this.txtTurnover.Location = new System.Drawing.Point(486, 48);
            this.txtTurnover.Name = "txtTurnover";
            this.txtTurnover.Size = new System.Drawing.Size(132, 24);
            this.txtTurnover.TabIndex = 2;
            this.txtTurnover.Text = "0";
            // 
            // txtBadPricePerc
            // 
            this.txtBadPricePerc.Location = new System.Drawing.Point(185, 48);
            this.txtBadPricePerc.Name = "txtBadPricePerc";
            this.txtBadPricePerc.Size = new System.Drawing.Size(132, 24);
            this.txtBadPricePerc.TabIndex = 1;
            this.txtBadPricePerc.Text = "0";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(497, 362);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(64, 23);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(565, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblBanScrip
            // 
            this.lblBanScrip.AutoSize = true;
            this.lblBanScrip.Location = new System.Drawing.Point(10, 335);
            this.lblBanScrip.Name = "lblBanScrip";
            this.lblBanScrip.Size = new System.Drawing.Size(67, 17);
            this.lblBanScrip.TabIndex = 8;
            this.lblBanScrip.Text = "Ban Scrips";
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(185, 329);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(132, 23);
            this.btnUpload.TabIndex = 14;
            this.btnUpload.Text = "File upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // txtPendingSellOrderValue
            // 
            this.txtPendingSellOrderValue.Location = new System.Drawing.Point(185, 168);
            this.txtPendingSellOrderValue.Name = "txtPendingSellOrderValue";
            this.txtPendingSellOrderValue.Size = new System.Drawing.Size(132, 24);
            this.txtPendingSellOrderValue.TabIndex = 6;
            this.txtPendingSellOrderValue.Text = "0";
            // 
            // txtPendingBuyOrderValue
            // 
            this.txtPendingBuyOrderValue.Location = new System.Drawing.Point(493, 168);
            this.txtPendingBuyOrderValue.Name = "txtPendingBuyOrderValue";
            this.txtPendingBuyOrderValue.Size = new System.Drawing.Size(132, 24);
            this.txtPendingBuyOrderValue.TabIndex = 7;
            this.txtPendingBuyOrderValue.Text = "0";
            // 
            // txtPendingOrderValue
            // 
            this.txtPendingOrderValue.Location = new System.Drawing.Point(185, 128);
            this.txtPendingOrderValue.Name = "txtPendingOrderValue";
            this.txtPendingOrderValue.Size = new System.Drawing.Size(132, 24);
            this.txtPendingOrderValue.TabIndex = 5;
            this.txtPendingOrderValue.Text = "0";
            // 
            // txtMaxSingleOrderValue
            // 
            this.txtMaxSingleOrderValue.Location = new System.Drawing.Point(486, 88);
            this.txtMaxSingleOrderValue.Name = "txtMaxSingleOrderValue";
            this.txtMaxSingleOrderValue.Size = new System.Drawing.Size(132, 24);
            this.txtMaxSingleOrderValue.TabIndex = 4;
            this.txtMaxSingleOrderValue.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 175);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 17);
            this.label2.TabIndex = 81;
            this.label2.Text = "Pending Sell Order Value";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(340, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 17);
            this.label3.TabIndex = 80;
            this.label3.Text = "Pending Buy Order Value";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 17);
            this.label4.TabIndex = 79;
            this.label4.Text = "Pending Order Value";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(340, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(139, 17);
            this.label7.TabIndex = 76;
            this.label7.Text = "Max Single Order Value";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 95);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(127, 17);
            this.label8.TabIndex = 75;
            this.label8.Text = "Max Single Order Qty";
            // 
            // txtMaxSingleOrderQty
            // 
            this.txtMaxSingleOrderQty.Location = new System.Drawing.Point(185, 88);
            this.txtMaxSingleOrderQty.Name = "txtMaxSingleOrderQty";
            this.txtMaxSingleOrderQty.Size = new System.Drawing.Size(132, 24);
            this.txtMaxSingleOrderQty.TabIndex = 3;
            this.txtMaxSingleOrderQty.Text = "0";
            // 
            // txtGrossSellValue
            // 
            this.txtGrossSellValue.Location = new System.Drawing.Point(493, 288);
            this.txtGrossSellValue.Name = "txtGrossSellValue";
            this.txtGrossSellValue.Size = new System.Drawing.Size(132, 24);
            this.txtGrossSellValue.TabIndex = 13;
            this.txtGrossSellValue.Text = "0";
            // 
            // txtGrossBuyValue
            // 
            this.txtGrossBuyValue.Location = new System.Drawing.Point(185, 288);
            this.txtGrossBuyValue.Name = "txtGrossBuyValue";
            this.txtGrossBuyValue.Size = new System.Drawing.Size(132, 24);
            this.txtGrossBuyValue.TabIndex = 12;
            this.txtGrossBuyValue.Text = "0";
            // 
            // txtGrossSellQty
            // 
            this.txtGrossSellQty.Location = new System.Drawing.Point(493, 248);
            this.txtGrossSellQty.Name = "txtGrossSellQty";
            this.txtGrossSellQty.Size = new System.Drawing.Size(132, 24);
            this.txtGrossSellQty.TabIndex = 11;
            this.txtGrossSellQty.Text = "0";
            // 
            // txtGrossBuyQty
            // 
            this.txtGrossBuyQty.Location = new System.Drawing.Point(185, 248);
            this.txtGrossBuyQty.Name = "txtGrossBuyQty";
            this.txtGrossBuyQty.Size = new System.Drawing.Size(132, 24);
            this.txtGrossBuyQty.TabIndex = 10;
            this.txtGrossBuyQty.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(340, 295);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(98, 17);
            this.label9.TabIndex = 117;
            this.label9.Text = "Gross Sell Value";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 295);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(99, 17);
            this.label10.TabIndex = 116;
            this.label10.Text = "Gross Buy Value";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(340, 255);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 17);
            this.label11.TabIndex = 115;
            this.label11.Text = "Gross Sell Qty";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 255);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(87, 17);
            this.label12.TabIndex = 113;
            this.label12.Text = "Gross Buy Qty";
            // 
            // txtNetSellValue
            // 
            this.txtNetSellValue.Location = new System.Drawing.Point(493, 208);
            this.txtNetSellValue.Name = "txtNetSellValue";
            this.txtNetSellValue.Size = new System.Drawing.Size(132, 24);
            this.txtNetSellValue.TabIndex = 9;
            this.txtNetSellValue.Text = "0";
            // 
            // txtNetBuyValue
            // 
            this.txtNetBuyValue.Location = new System.Drawing.Point(185, 208);
            this.txtNetBuyValue.Name = "txtNetBuyValue";
            this.txtNetBuyValue.Size = new System.Drawing.Size(132, 24);
            this.txtNetBuyValue.TabIndex = 8;
            this.txtNetBuyValue.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(340, 215);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 17);
            this.label5.TabIndex = 107;
            this.label5.Text = "Net Sell Value";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 215);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 17);
            this.label6.TabIndex = 106;
            this.label6.Text = "Net Buy Value";
            // 
            // frmBranchLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 388);
            this.Controls.Add(this.txtGrossSellValue);
            this.Controls.Add(this.txtGrossBuyValue);
            this.Controls.Add(this.txtGrossSellQty);
            this.Controls.Add(this.txtGrossBuyQty);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtNetSellValue);
            this.Controls.Add(this.txtNetBuyValue);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtPendingSellOrderValue);
            this.Controls.Add(this.txtPendingBuyOrderValue);
            this.Controls.Add(this.txtPendingOrderValue);
            this.Controls.Add(this.txtMaxSingleOrderValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtMaxSingleOrderQty);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.lblBanScrip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtBadPricePerc);
            this.Controls.Add(this.txtTurnover);
            this.Controls.Add(this.lblBadPricePerc);
            this.Controls.Add(this.lblUserLimit);
            this.Controls.Add(this.lblExchange);
            this.Controls.Add(this.cboExchange);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBranchLimit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Branch Limit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBranchLimit_FormClosing);
            this.Load += new System.EventHandler(this.frmBranchLimit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
