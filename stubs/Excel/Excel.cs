// Stand-in for the Microsoft Excel COM automation objects (Microsoft.Office.Interop.Excel: Application,
// Workbook, XlSaveAsAccessMode), which cannot be created under Mono on Linux. Written from the callers
// (frmBranchLimit.btnUpload_Click and the interop interfaces in Microsoft/Office/Interop/Excel).
// The classes implement those existing interfaces with plain managed objects: Workbooks.Open reads the text file,
// splitting rows by line and cells by the Delimiter argument (comma when none is given); SaveAs/SaveCopyAs write
// the sheet back as delimited text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public interface Workbook : _Workbook
    {
    }

    public class Application
    {
        private readonly WorkbooksClass workbooks = new WorkbooksClass();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>
        /// In this stub, Quit only empties the list of opened workbooks, unlike Excel, where it
        /// ends the application.
        /// </summary>
        public void Quit()
        {
            workbooks.Clear();
        }
    }

    internal class WorkbooksClass : Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>
        /// The Template argument is ignored in this stub, and the new workbook has one empty sheet
        /// and no file name. Excel builds the new workbook from the template it is given.
        /// </summary>
        public Workbook Add(object Template)
        {
            var workbook = new WorkbookClass(new List<List<string>>(), null, ",");
            open.Add(workbook);
            return workbook;
        }

        /// <summary>
        /// Every file is read as delimited text whatever its format, and all arguments except
        /// Filename and Delimiter are ignored. Excel also opens its own workbook formats.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            var delimiter = Delimiter as string;
            if (string.IsNullOrEmpty(delimiter)) delimiter = ",";
            var rows = File.ReadAllLines(Filename).Select(line => line.Split(new[] { delimiter }, StringSplitOptions.None).ToList()).ToList();
            var workbook = new WorkbookClass(rows, Filename, delimiter);
            open.Add(workbook);
            return workbook;
        }

        internal void Clear()
        {
            open.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return open.GetEnumerator();
        }
    }

    internal class WorkbookClass : Workbook
    {
        private readonly WorksheetClass sheet;
        private readonly SheetsClass sheets;
        private readonly string fileName;

        internal WorkbookClass(List<List<string>> rows, string fileName, string delimiter)
        {
            this.fileName = fileName;
            sheet = new WorksheetClass(rows, delimiter) { Name = "Sheet1" };
            sheets = new SheetsClass(sheet);
            Saved = true;
        }

        public object ActiveSheet
        {
            get { return sheet; }
        }

        public bool Saved { get; set; }

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        /// <summary>
        /// In this stub, Close neither removes the workbook from Workbooks nor prompts the user.
        /// Cell writes never clear Saved, so SaveChanges true writes a file only when a caller has
        /// set Saved to false. Excel removes a closed workbook and counts edits as unsaved.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges && !Saved)
                sheet.SaveAs(Filename as string ?? fileName);
        }

        public void SaveCopyAs(object Filename)
        {
            sheet.SaveAs((string)Filename);
        }

        /// <summary>
        /// FileFormat and the other options are ignored here, and the sheet is always written as
        /// delimited text, whereas Excel saves in the format it is asked for.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            sheet.SaveAs((string)Filename);
            Saved = true;
        }
    }

    internal class SheetsClass : Sheets
    {
        private readonly List<_Worksheet> sheets = new List<_Worksheet>();

        internal SheetsClass(_Worksheet sheet)
        {
            sheets.Add(sheet);
        }

        public object this[object Index]
        {
            get { return get__Default(Index); }
        }

        public object get__Default(object Index)
        {
            // Sheets are numbered from 1, or looked up by name.
            var name = Index as string;
            return name != null ? sheets.First(s => s.Name == name) : sheets[Convert.ToInt32(Index) - 1];
        }

        public IEnumerator GetEnumerator()
        {
            return sheets.GetEnumerator();
        }
    }

    internal class WorksheetClass : _Worksheet
    {
        internal readonly List<List<string>> rows;
        private readonly string delimiter;

        internal WorksheetClass(List<List<string>> rows, string delimiter)
        {
            this.rows = rows;
            this.delimiter = delimiter;
        }

        public string Name { get; set; }

        internal int RowCount
        {
            get { return rows.Count; }
        }

        internal int ColumnCount
        {
            get { return rows.Count == 0 ? 0 : rows.Max(r => r.Count); }
        }

        public Range Cells
        {
            get { return new RangeClass(this, 1, 1, int.MaxValue, int.MaxValue, RangeKind.Cells); }
        }

        public Range Columns
        {
            get { return new RangeClass(this, 1, 1, int.MaxValue, int.MaxValue, RangeKind.Columns); }
        }

        public Range Rows
        {
            get { return new RangeClass(this, 1, 1, int.MaxValue, int.MaxValue, RangeKind.Rows); }
        }

        public Range UsedRange
        {
            get { return new RangeClass(this, 1, 1, RowCount, ColumnCount, RangeKind.Cells); }
        }

        internal string GetCell(int row, int column)
        {
            if (row > rows.Count || column > rows[row - 1].Count) return "";
            return rows[row - 1][column - 1];
        }

        internal void SetCell(int row, int column, string value)
        {
            while (rows.Count < row) rows.Add(new List<string>());
            while (rows[row - 1].Count < column) rows[row - 1].Add("");
            rows[row - 1][column - 1] = value;
        }

        internal void SaveAs(string fileName)
        {
            File.WriteAllLines(fileName, rows.Select(r => string.Join(delimiter, r)));
        }

        public void SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            SaveAs(Filename);
        }
    }

    internal enum RangeKind { Cells, Rows, Columns }

    /// <summary>A rectangle of a sheet (1-based, inclusive); Count counts cells, rows or columns by kind.</summary>
    internal class RangeClass : Range
    {
        private readonly WorksheetClass sheet;
        private readonly int row, column, rowCount, columnCount;
        private readonly RangeKind kind;

        internal RangeClass(WorksheetClass sheet, int row, int column, int rowCount, int columnCount, RangeKind kind)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
            this.kind = kind;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                // Rows[i] and Columns[i] pick a whole row or column; Cells[r, c] picks one cell.
                if (kind == RangeKind.Rows) return new RangeClass(sheet, row + Convert.ToInt32(RowIndex) - 1, column, 1, columnCount, RangeKind.Cells);
                if (kind == RangeKind.Columns) return new RangeClass(sheet, row, column + Convert.ToInt32(RowIndex) - 1, rowCount, 1, RangeKind.Cells);
                var c = ColumnIndex == null || ColumnIndex is System.Reflection.Missing ? 1 : Convert.ToInt32(ColumnIndex);
                return new RangeClass(sheet, row + Convert.ToInt32(RowIndex) - 1, column + c - 1, 1, 1, RangeKind.Cells);
            }
            set
            {
                ((RangeClass)this[RowIndex, ColumnIndex]).Value2 = value;
            }
        }

        public object get_Value(object RangeValueDataType)
        {
            return Value2;
        }

        public void set_Value(object RangeValueDataType, object p1)
        {
            Value2 = p1;
        }

        /// <summary>
        /// Cells are kept and returned as strings, and an empty cell gives "". Excel returns
        /// numbers as double and an empty cell as null.
        /// </summary>
        public object Value2
        {
            get { return sheet.GetCell(row, column); }
            set
            {
                // A whole-sheet range (open-ended) is limited to the cells in use.
                var rows = rowCount == int.MaxValue ? sheet.RowCount - row + 1 : rowCount;
                var columns = columnCount == int.MaxValue ? sheet.ColumnCount - column + 1 : columnCount;
                for (int r = row; r < row + rows; r++)
                    for (int c = column; c < column + columns; c++)
                        sheet.SetCell(r, c, Convert.ToString(value));
            }
        }

        public Range Cells
        {
            get { return new RangeClass(sheet, row, column, rowCount, columnCount, RangeKind.Cells); }
        }

        public Range Rows
        {
            get { return new RangeClass(sheet, row, column, rowCount, columnCount, RangeKind.Rows); }
        }

        public Range Columns
        {
            get { return new RangeClass(sheet, row, column, rowCount, columnCount, RangeKind.Columns); }
        }

        public Range EntireColumn
        {
            get { return new RangeClass(sheet, 1, column, int.MaxValue, columnCount, RangeKind.Columns); }
        }

        public int Count
        {
            get
            {
                var rows = Math.Min(rowCount, Math.Max(sheet.RowCount - row + 1, 0));
                var columns = Math.Min(columnCount, Math.Max(sheet.ColumnCount - column + 1, 0));
                return kind == RangeKind.Rows ? rows : kind == RangeKind.Columns ? columns : rows * columns;
            }
        }

        public object HorizontalAlignment { get; set; }

        public object Text
        {
            get { return sheet.GetCell(row, column); }
        }

        public object AutoFit()
        {
            // Column widths do not exist in delimited text.
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = 0; r < Math.Min(rowCount, sheet.RowCount - row + 1); r++)
                for (int c = 0; c < Math.Min(columnCount, sheet.ColumnCount - column + 1); c++)
                    yield return new RangeClass(sheet, row + r, column + c, 1, 1, RangeKind.Cells);
        }
    }
}
