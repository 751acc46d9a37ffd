/*
 * Keeps one window for the configurable margins. On each call GetInstance retitles it with the
 * client id and refills its read-only grid from the given list. Esc closes it, and disposal stores
 * the window's location in the settings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Lists one client's configurable margins (exchange, series, product, exposure margin and
    /// MTM figures) in a grid. Opened modeless from the cash position screen.
    /// </summary>
    public class FrmConfigurableMargin : Form
    {
        private static FrmConfigurableMargin _instance;
        private DataGridView dgvConfigurableMargin;

        public static FrmConfigurableMargin GetInstance(Main main, List<ConfigurableMargins> configurableMargins, string clientId)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new FrmConfigurableMargin();
            _instance.Text = "Configurable Margin - " + clientId;
            // Rows are cleared first, so a second call replaces the grid rather than appending to
            // it.
            _instance.FillGrid(configurableMargins);
            return _instance;
        }

        private FrmConfigurableMargin()
        {
            InitializeComponent();
        }

        private void FillGrid(List<ConfigurableMargins> configurableMargins)
        {
            dgvConfigurableMargin.Rows.Clear();
            foreach (var margin in configurableMargins)
            {
                // The values are positional and must follow the column order added in
                // InitializeComponent.
                dgvConfigurableMargin.Rows.Add(margin.Exchange, margin.Series, margin.ProductType, margin.ExposureMargin,
                    margin.MTM, margin.RealizedMtm, margin.unrealized_mtm);
            }
        }

        /// <summary>
        /// Runs when the window is disposed, which for a form shown with Show happens on close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Remember the window position for the next opening.
            Properties.Settings.Default.LastPositionConfigMargin = this.Location;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvConfigurableMargin = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Name = "dgvConfigurableMargin"
            };
            dgvConfigurableMargin.Columns.Add("Exchange", "Exchange");
            dgvConfigurableMargin.Columns.Add("Series", "Series");
            dgvConfigurableMargin.Columns.Add("ProductType", "Product");
            dgvConfigurableMargin.Columns.Add("ExposureMargin", "Exposure Margin");
            dgvConfigurableMargin.Columns.Add("MTM", "MTM");
            dgvConfigurableMargin.Columns.Add("RealizedMtm", "Realized MTM");
            dgvConfigurableMargin.Columns.Add("unrealized_mtm", "Unrealized MTM");

            Controls.Add(dgvConfigurableMargin);
            ClientSize = new Size(720, 260);
            Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            KeyPreview = true;
            KeyDown += (sender, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            Name = "FrmConfigurableMargin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Configurable Margin";
        }
    }
}
