namespace GALNOTIA.Forms
{
    partial class frmScriptProperties
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Nevron.UI.WinForm.Controls.NDataGridView scriptPropertynGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Property;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScriptProperties));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scriptPropertynGridView = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.Property = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.scriptPropertynGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.HeaderText = "Property";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 164;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 164;
            // 
            // scriptPropertynGridView
            // 
            this.scriptPropertynGridView.AllowDrop = true;
            this.scriptPropertynGridView.AllowUserToAddRows = false;
            this.scriptPropertynGridView.AllowUserToDeleteRows = false;
            this.scriptPropertynGridView.AllowUserToOrderColumns = true;
            this.scriptPropertynGridView.AllowUserToResizeRows = false;
            this.scriptPropertynGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.scriptPropertynGridView.BackgroundColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.scriptPropertynGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.scriptPropertynGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.scriptPropertynGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.scriptPropertynGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Property,
            this.Value});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.ButtonShadow;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.scriptPropertynGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.scriptPropertynGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptPropertynGridView.EnableHeadersVisualStyles = false;
            this.scriptPropertynGridView.GridColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.scriptPropertynGridView.Location = new System.Drawing.Point(0, 0);
            this.scriptPropertynGridView.MultiSelect = false;
            this.scriptPropertynGridView.Name = "scriptPropertynGridView";
            this.scriptPropertynGridView.Palette = ((Nevron.UI.WinForm.Controls.NPalette)(resources.GetObject("scriptPropertynGridView.Palette")));
            this.scriptPropertynGridView.ReadOnly = true;
            this.scriptPropertynGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.ButtonShadow;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.scriptPropertynGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.scriptPropertynGridView.RowHeadersVisible = false;
            this.scriptPropertynGridView.RowHeadersWidth = 4;
            this.scriptPropertynGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.scriptPropertynGridView.Size = new System.Drawing.Size(334, 579);
            this.scriptPropertynGridView.TabIndex = 2;
            // 
            // Property
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Property.DefaultCellStyle = dataGridViewCellStyle6;
            this.Property.HeaderText = "Property";
            this.Property.MinimumWidth = 50;
            this.Property.Name = "Property";
            this.Property.ReadOnly = true;
            // 
            // Value
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Value.DefaultCellStyle = dataGridViewCellStyle7;
            this.Value.HeaderText = "Value";
            this.Value.MinimumWidth = 50;
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // frmScriptProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 579);
            this.Controls.Add(this.scriptPropertynGridView);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 618);
            this.MinimumSize = new System.Drawing.Size(350, 618);
            this.Name = "frmScriptProperties";
            this.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scrip Info";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmScriptProperties_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.scriptPropertynGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
