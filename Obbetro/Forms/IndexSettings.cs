/*
 * Shows a checklist of index contracts from the main window's loaded exchanges, together with
 * names already chosen. A name is ticked when it is in SelectIndexList or among the main window's
 * user-added indices. On OK, the ticked names replace SelectIndexList and are saved as one
 * comma-joined setting. The market indices window then drops user-added indices that are no longer
 * ticked and adds each ticked name whose contract is loaded. With no main window, only the list
 * and the setting change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Chooses the indices shown in the market indices window. The choice is kept in
    /// SelectIndexList and in the IndexList setting (comma separated trading symbols), and the
    /// window's list is brought in line with it.
    /// </summary>
    public class IndexSettings : Form
    {
        /// <summary>
        /// Static, so one list is shared by every dialog; OK clears and refills it.
        /// </summary>
        public static List<string> SelectIndexList = new List<string>();
        private readonly Main _main;
        private readonly CheckedListBox clbIndices = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        /// <summary>
        /// Keyed by trading symbol; the first contract found with a symbol is kept and later ones
        /// are skipped.
        /// </summary>
        private readonly Dictionary<string, NewContract> _indices = new Dictionary<string, NewContract>();

        public static IndexSettings GetInstance()
        {
            // Builds a new dialog on each call; main is null when no Main form is open.
            return new IndexSettings(Application.OpenForms.OfType<Main>().FirstOrDefault());
        }

        private IndexSettings(Main main)
        {
            _main = main;
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(clbIndices);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "Index Settings";
            Size = new Size(320, 420);
            StartPosition = FormStartPosition.CenterScreen;
            btnOk.Click += btnOk_Click;

            // Index contracts of the loaded exchanges; chosen names whose contract is not loaded
            // are still listed so they are not lost.
            if (_main != null)
                foreach (var contract in _main.ContractDictionary.Values.SelectMany(c => c.Values)
                             .Where(c => c.is_index))
                    if (!_indices.ContainsKey(contract.TrdSymbol)) _indices.Add(contract.TrdSymbol, contract);
            // Union drops repeats, so a chosen name that is also a loaded index appears once.
            foreach (var name in _indices.Keys.Union(SelectIndexList).OrderBy(n => n))
                clbIndices.Items.Add(name, SelectIndexList.Contains(name) || (_main != null && _main.userAddedIndicesListInSettings.ContainsKey(name)));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectIndexList.Clear();
            // Checked items follow the sorted list order, so the saved setting is sorted too.
            SelectIndexList.AddRange(clbIndices.CheckedItems.Cast<string>());
            Properties.Settings.Default.IndexList = string.Join(",", SelectIndexList);
            Properties.Settings.Default.Save();
            if (_main == null) return;
            var window = frmMarketIndices.Instance(_main);
            // Keys are copied first, so removals cannot disturb the loop.
            foreach (var name in _main.userAddedIndicesListInSettings.Keys.Where(n => !SelectIndexList.Contains(n)).ToList())
                window.RemoveContract(_main.userAddedIndicesListInSettings[name]);
            // Ticked names without a loaded contract are saved but not added to the window.
            foreach (var name in SelectIndexList.Where(n => _indices.ContainsKey(n)))
                window.AddContractToDatagrid(_indices[name]);
        }
    }
}
