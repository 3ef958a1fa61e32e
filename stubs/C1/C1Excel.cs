// Stands in for ComponentOne Excel (C1.C1Excel): a workbook held in memory (sheets of cells with a
// value and a number format) that Save hands to NPOI, as .xls (HSSF) or .xlsx (XSSF). Written from
// the calls made by DataManager's DataFileExcelWriter and the grid's SaveGrid.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace C1.C1Excel
{
    public enum CompatibilityMode { Excel2003, Excel2007, NoLimits }

    public class XLStyle
    {
        public XLStyle(C1XLBook book)
        {
        }

        /// <summary>Excel number format, e.g. "0.000", "0.0000E+0", "@".</summary>
        public string Format { get; set; }
    }

    public class XLCell
    {
        public object Value { get; set; }
        public XLStyle Style { get; set; }
    }

    public class XLSheet
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, XLCell>> _Rows = new SortedDictionary<int, SortedDictionary<int, XLCell>>();

        internal XLSheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>Column width in twips (1/1440 inch); 0 keeps Excel's default.</summary>
        public int DefaultColumnWidth { get; set; }

        /// <summary>The cell at (row, col), created on first use.</summary>
        public XLCell this[int row, int col]
        {
            get
            {
                if (row < 0 || col < 0) throw new ArgumentOutOfRangeException(row < 0 ? "row" : "col");
                SortedDictionary<int, XLCell> cells;
                if (!_Rows.TryGetValue(row, out cells))
                {
                    cells = new SortedDictionary<int, XLCell>();
                    _Rows.Add(row, cells);
                }
                XLCell cell;
                if (!cells.TryGetValue(col, out cell))
                {
                    cell = new XLCell();
                    cells.Add(col, cell);
                }
                return cell;
            }
        }
    }

    public class XLSheetCollection
    {
        readonly List<XLSheet> _Sheets = new List<XLSheet>();

        public int Count { get { return _Sheets.Count; } }
        public XLSheet this[int index] { get { return _Sheets[index]; } }

        public XLSheet Add()
        {
            XLSheet sheet = new XLSheet("Sheet" + (_Sheets.Count + 1));
            _Sheets.Add(sheet);
            return sheet;
        }
    }

    /// <summary>A workbook; a new one holds one empty sheet.</summary>
    public class C1XLBook
    {
        readonly XLSheetCollection _Sheets = new XLSheetCollection();

        public C1XLBook()
        {
            _Sheets.Add();
        }

        public CompatibilityMode CompatibilityMode { get; set; }
        public XLSheetCollection Sheets { get { return _Sheets; } }

        /// <summary>Writes .xls for that extension (or Excel2003 mode without .xlsx), else .xlsx.</summary>
        public void Save(string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            bool xls = ext == ".xls" || (ext != ".xlsx" && CompatibilityMode == CompatibilityMode.Excel2003);
            IWorkbook wb = xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            IDataFormat dataFormat = wb.CreateDataFormat();
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            for (int s = 0; s < _Sheets.Count; s++)
            {
                XLSheet xs = _Sheets[s];
                string name = WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(xs.Name) ? "Sheet" + (s + 1) : xs.Name);
                for (int n = 2; names.Contains(name); n++)
                {
                    name = WorkbookUtil.CreateSafeSheetName(xs.Name + "_" + n);
                }
                names.Add(name);
                ISheet sheet = wb.CreateSheet(name);
                if (xs.DefaultColumnWidth > 0)
                {
                    // twips to characters of the default font (about 7 px at 96 dpi)
                    sheet.DefaultColumnWidth = Math.Max(1, Math.Min(255, xs.DefaultColumnWidth * 96 / 1440 / 7));
                }
                foreach (KeyValuePair<int, SortedDictionary<int, XLCell>> row in xs._Rows)
                {
                    IRow irow = sheet.CreateRow(row.Key);
                    foreach (KeyValuePair<int, XLCell> cell in row.Value)
                    {
                        ICell icell = irow.CreateCell(cell.Key);
                        string format = cell.Value.Style != null ? cell.Value.Style.Format : null;
                        object v = cell.Value.Value;
                        if (v is DateTime && string.IsNullOrEmpty(format)) format = "yyyy-mm-dd hh:mm:ss";
                        SetValue(icell, v);
                        if (!string.IsNullOrEmpty(format))
                        {
                            ICellStyle style;
                            if (!styles.TryGetValue(format, out style))
                            {
                                style = wb.CreateCellStyle();
                                style.DataFormat = dataFormat.GetFormat(format);
                                styles.Add(format, style);
                            }
                            icell.CellStyle = style;
                        }
                    }
                }
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                wb.Write(fs);
            }
        }

        static void SetValue(ICell cell, object v)
        {
            if (v == null) return;
            if (v is string) cell.SetCellValue((string)v);
            else if (v is bool) cell.SetCellValue((bool)v);
            else if (v is DateTime) cell.SetCellValue((DateTime)v);
            else if (v is IConvertible && !(v is char))
            {
                try
                {
                    cell.SetCellValue(Convert.ToDouble(v));
                }
                catch (FormatException)
                {
                    cell.SetCellValue(v.ToString());
                }
            }
            else cell.SetCellValue(v.ToString());
        }
    }
}
