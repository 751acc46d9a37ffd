/*
 * Extension methods that change how a DataGridView paints and export its contents. DoubleBuffered
 * and UpdateGridColors affect drawing only. SaveToCSV first asks for a path, then builds the whole
 * file in memory from the visible columns and rows, writes it in one step and reports the outcome
 * in a message box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Obbetro
{
    /// <summary>
    /// Grid helpers used by the position, holding, cash and book screens: double buffering,
    /// theme colours and export of the visible rows to a CSV file.
    /// </summary>
    public static class GridExtensions
    {
        /// <summary>
        /// Turns the grid's protected DoubleBuffered property on or off.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dataGridView, bool setting)
        {
            // DoubleBuffered is a protected Control property, so it can only be set through
            // reflection.
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(dataGridView, setting, null);
        }

        /// <summary>
        /// Colours the grid for "DarkTheme" or "LightTheme"; any other string leaves it as it is.
        /// </summary>
        public static void UpdateGridColors(this DataGridView dataGridView, string style)
        {
            switch (style)
            {
                case "DarkTheme":
                    dataGridView.BackgroundColor = Color.FromArgb(34, 34, 34);
                    dataGridView.GridColor = Color.FromArgb(51, 51, 51);
                    dataGridView.DefaultCellStyle.BackColor = Color.FromArgb(34, 34, 34);
                    dataGridView.DefaultCellStyle.ForeColor = Color.White;
                    dataGridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(68, 68, 68);
                    dataGridView.DefaultCellStyle.SelectionForeColor = Color.White;
                    dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(68, 68, 68);
                    dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    break;
                case "LightTheme":
                    dataGridView.BackgroundColor = Color.White;
                    dataGridView.GridColor = Color.FromKnownColor(KnownColor.ControlDark);
                    dataGridView.DefaultCellStyle.BackColor = Color.White;
                    dataGridView.DefaultCellStyle.ForeColor = Color.Black;
                    dataGridView.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                    dataGridView.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
                    dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Control);
                    dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                    break;
                default:
                    return;
            }
            // Without this, header colours set above are ignored while visual styles are on; an
            // unknown style returns before reaching it, so the default headers stay.
            dataGridView.EnableHeadersVisualStyles = false;
        }

        /// <summary>
        /// Asks for a file name and writes the visible columns (in display order) and rows to it,
        /// one line per row with the header texts first.
        /// </summary>
        public static void SaveToCSV(this DataGridView dataGridView)
        {
            string fileName;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "csv|*.csv";
                saveFileDialog.Title = "Save";
                // For example, a grid named "dgvWallet" suggests "dgvWallet.csv".
                saveFileDialog.FileName = dataGridView.Name + ".csv";
                // Cancel or an empty name ends the export with no file written.
                if (saveFileDialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(saveFileDialog.FileName))
                    return;
                fileName = saveFileDialog.FileName;
            }

            // Columns are taken in the order the user sees them, which after drag reordering can
            // differ from collection order; each cell is still looked up by the column's Index.
            var columns = dataGridView.Columns.Cast<DataGridViewColumn>()
                .Where(column => column.Visible)
                .OrderBy(column => column.DisplayIndex)
                .ToList();
            StringBuilder csv = new StringBuilder();
            csv.AppendLine(string.Join(",", columns.Select(column => CsvField(column.HeaderText))));
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Skips the placeholder row for new entries and any hidden rows.
                if (row.IsNewRow || !row.Visible)
                    continue;
                // Convert.ToString turns a null cell into "" and formats numbers in the current
                // culture, so a decimal comma makes CsvField quote the field.
                csv.AppendLine(string.Join(",", columns.Select(column => CsvField(Convert.ToString(row.Cells[column.Index].Value)))));
            }
            // Write failures, such as a file locked by another program, are shown to the user
            // instead of being thrown.
            try
            {
                // Writes the file in a single call, replacing any existing file with that name.
                File.WriteAllText(fileName, csv.ToString());
                MessageBox.Show("Exported successfully", Global.AppName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Global.AppName);
            }
        }

        private static string CsvField(string value)
        {
            if (value == null)
                return "";
            // A field containing a comma, quote or line feed is wrapped in quotes with inner
            // quotes doubled; for example a,"b" becomes "a,""b""".
            if (value.Contains(",") || value.Contains("\"") || value.Contains("\n"))
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            return value;
        }
    }
}
