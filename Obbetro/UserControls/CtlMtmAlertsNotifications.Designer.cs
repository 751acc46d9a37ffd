namespace Obbetro.UserControls
{
    partial class CtlMtmAlertsNotifications
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlMtmAlertsNotifications));
            this.pnlTop = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.grpFilterMtmAlerts = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.cboFilter = new System.Windows.Forms.ComboBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.dgvAlertsNotifctn = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.btnFetchAll = new Nevron.UI.WinForm.Controls.NButton();
            this.pnlTop.SuspendLayout();
            this.grpFilterMtmAlerts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlertsNotifctn)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnFetchAll);
            this.pnlTop.Controls.Add(this.grpFilterMtmAlerts);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.pnlTop.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.pnlTop.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.pnlTop.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.pnlTop.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.pnlTop.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.pnlTop.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.pnlTop.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.pnlTop.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.pnlTop.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.pnlTop.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.pnlTop.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.pnlTop.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.pnlTop.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pnlTop.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.pnlTop.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.pnlTop.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.pnlTop.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.pnlTop.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.pnlTop.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.pnlTop.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.pnlTop.Size = new System.Drawing.Size(592, 70);
            this.pnlTop.TabIndex = 18;
            this.pnlTop.TabStop = false;
            this.pnlTop.Text = "nuiPanel1";
            // 
            // grpFilterMtmAlerts
            // 
            this.grpFilterMtmAlerts.BackColor = System.Drawing.Color.Transparent;
            this.grpFilterMtmAlerts.Controls.Add(this.cboFilter);
            this.grpFilterMtmAlerts.Controls.Add(this.txtFilter);
            this.grpFilterMtmAlerts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpFilterMtmAlerts.Location = new System.Drawing.Point(16, 6);
            this.grpFilterMtmAlerts.Name = "grpFilterMtmAlerts";
            this.grpFilterMtmAlerts.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.grpFilterMtmAlerts.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.grpFilterMtmAlerts.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.grpFilterMtmAlerts.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.grpFilterMtmAlerts.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.grpFilterMtmAlerts.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.grpFilterMtmAlerts.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.grpFilterMtmAlerts.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.grpFilterMtmAlerts.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.grpFilterMtmAlerts.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.grpFilterMtmAlerts.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.grpFilterMtmAlerts.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.grpFilterMtmAlerts.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.grpFilterMtmAlerts.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpFilterMtmAlerts.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.grpFilterMtmAlerts.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.grpFilterMtmAlerts.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.grpFilterMtmAlerts.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.grpFilterMtmAlerts.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.grpFilterMtmAlerts.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.grpFilterMtmAlerts.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.grpFilterMtmAlerts.Size = new System.Drawing.Size(276, 47);
            this.grpFilterMtmAlerts.Style = default(Nevron.UI.WinForm.Controls.GroupBoxStyle);
            this.grpFilterMtmAlerts.TabIndex = 19;
            this.grpFilterMtmAlerts.TabStop = false;
            this.grpFilterMtmAlerts.Text = "Filter";
            // 
            // cboFilter
            // 
            this.cboFilter.FormattingEnabled = true;
            this.cboFilter.Items.AddRange(new object[] {
            "All",
            "Client Id"});
            this.cboFilter.Location = new System.Drawing.Point(6, 19);
            this.cboFilter.Name = "cboFilter";
            this.cboFilter.Size = new System.Drawing.Size(121, 21);
            this.cboFilter.TabIndex = 14;
            this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);
            this.cboFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboFilter_KeyPress);
            // 
            // txtFilter
            // 
            this.txtFilter.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilter.Location = new System.Drawing.Point(133, 19);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(117, 20);
            this.txtFilter.TabIndex = 15;
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            this.txtFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilter_KeyPress);
            // 
            // dgvAlertsNotifctn
            // 
            this.dgvAlertsNotifctn.AllowDrop = true;
            this.dgvAlertsNotifctn.AllowUserToAddRows = false;
            this.dgvAlertsNotifctn.AllowUserToDeleteRows = false;
            this.dgvAlertsNotifctn.AllowUserToOrderColumns = true;
            this.dgvAlertsNotifctn.AllowUserToResizeRows = false;
            this.dgvAlertsNotifctn.BackgroundColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.dgvAlertsNotifctn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlertsNotifctn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAlertsNotifctn.ColumnHeadersHeight = 22;
            this.dgvAlertsNotifctn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAlertsNotifctn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAlertsNotifctn.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAlertsNotifctn.EnableHeadersVisualStyles = false;
            this.dgvAlertsNotifctn.GridColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvAlertsNotifctn.Location = new System.Drawing.Point(0, 70);
            this.dgvAlertsNotifctn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dgvAlertsNotifctn.Name = "dgvAlertsNotifctn";
            this.dgvAlertsNotifctn.Palette = ((Nevron.UI.WinForm.Controls.NPalette)(resources.GetObject("dgvAlertsNotifctn.Palette")));
            this.dgvAlertsNotifctn.ReadOnly = true;
            this.dgvAlertsNotifctn.RowHeadersVisible = false;
            this.dgvAlertsNotifctn.RowHeadersWidth = 4;
            this.dgvAlertsNotifctn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAlertsNotifctn.ShowCellToolTips = false;
            this.dgvAlertsNotifctn.Size = new System.Drawing.Size(592, 359);
            this.dgvAlertsNotifctn.TabIndex = 17;
            this.dgvAlertsNotifctn.TabStop = false;
            this.dgvAlertsNotifctn.UseColumnContextMenu = false;
            // 
            // btnFetchAll
            // 
            this.btnFetchAll.Location = new System.Drawing.Point(320, 22);
            this.btnFetchAll.Name = "btnFetchAll";
            this.btnFetchAll.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnFetchAll.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnFetchAll.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnFetchAll.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnFetchAll.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnFetchAll.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnFetchAll.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnFetchAll.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnFetchAll.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnFetchAll.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnFetchAll.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnFetchAll.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnFetchAll.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnFetchAll.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFetchAll.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnFetchAll.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnFetchAll.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnFetchAll.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnFetchAll.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnFetchAll.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnFetchAll.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnFetchAll.Size = new System.Drawing.Size(75, 23);
            this.btnFetchAll.TabIndex = 20;
            this.btnFetchAll.Text = "Fetch";
            this.btnFetchAll.UseVisualStyleBackColor = false;
            this.btnFetchAll.Click += new System.EventHandler(this.btnFetchAll_Click);
            // 
            // CtlMtmAlertsNotifications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvAlertsNotifctn);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlMtmAlertsNotifications";
            this.Size = new System.Drawing.Size(592, 429);
            this.Load += new System.EventHandler(this.CtlMtmAlertsNotifications_Load);
            this.pnlTop.ResumeLayout(false);
            this.grpFilterMtmAlerts.ResumeLayout(false);
            this.grpFilterMtmAlerts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlertsNotifctn)).EndInit();
            this.ResumeLayout(false);
        }

        public Nevron.UI.WinForm.Controls.NDataGridView dgvAlertsNotifctn;
        private Nevron.UI.WinForm.Controls.NUIPanel pnlTop;
        private Nevron.UI.WinForm.Controls.NGroupBox grpFilterMtmAlerts;
        private System.Windows.Forms.ComboBox cboFilter;
        private System.Windows.Forms.TextBox txtFilter;
        private Nevron.UI.WinForm.Controls.NButton btnFetchAll;
    }
}
