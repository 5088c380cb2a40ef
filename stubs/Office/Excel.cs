// Stand-in for Excel (Microsoft.Office.Interop.Excel). Excel is a host program, not rebuilt here:
// cells keep what the code writes, Value reads it back (=SUM(X1:X9) gives the sum of that range),
// ExportAsFixedFormat writes the used cells as tab-separated text to name + ".pdf" (read with "\" as
// "/", in a folder it creates: Mono would otherwise write into a folder literally named
// "salesRepInvoices\<rep>" that the code makes first), and
// Visible = true writes each open workbook the same way to the stand-in's output folder.
// Formatting is accepted and dropped. Only the members the code calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class _Application
    {
        readonly Workbooks workbooks = new Workbooks();
        readonly Window activeWindow = new Window();
        bool visible;

        internal _Application() { }

        public Workbooks Workbooks { get { return workbooks; } }

        public Window ActiveWindow { get { return activeWindow; } }

        public bool UserControl { get; set; }

        // Showing Excel leaves the workbooks open for the user; here each is written out.
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value)
                    foreach (Workbook workbook in workbooks.open)
                        File.WriteAllText(StandInOutput.NextFile("excel-visible", ".tsv"), workbook.sheet.ToText());
            }
        }

        /// <summary>
        /// This does nothing here, while Excel would close the application.
        /// </summary>
        public void Quit() { }
    }

    public class Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        internal readonly List<Workbook> open = new List<Workbook>();

        internal Workbooks() { }

        /// <summary>
        /// The template argument is ignored, and every new workbook starts as one empty sheet.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            Workbook workbook = new Workbook(this);
            open.Add(workbook);
            return workbook;
        }
    }

    public class _Workbook
    {
        readonly Workbooks owner;
        internal readonly Worksheet sheet = new Worksheet();

        internal _Workbook(Workbooks owner)
        {
            this.owner = owner;
        }

        public object ActiveSheet { get { return sheet; } }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // SaveChanges and Filename are ignored, so nothing is ever saved. Excel would save the
            // workbook when SaveChanges is true.
            owner.open.Remove((Workbook)this);
        }

        // Excel appends ".pdf"; the content here is the sheet as tab-separated text. The code's
        // Windows names are read with "\" as "/", and the folder is created, as the file server's
        // folders (one per sales rep) would exist.
        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename = null, object Quality = null,
            object IncludeDocProperties = null, object IgnorePrintAreas = null, object From = null, object To = null,
            object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
        {
            string name = Convert.ToString(Filename).Replace('\\', '/');
            string folder = Path.GetDirectoryName(name);
            if (folder != "")
                Directory.CreateDirectory(folder);
            if (!name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                name += ".pdf";
            File.WriteAllText(name, sheet.ToText());
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(Workbooks owner) : base(owner) { }
    }

    public class _Worksheet
    {
        const int MaxRows = 1048576, MaxColumns = 16384;
        static readonly Regex sumOfRange = new Regex(@"^=SUM\(\s*([A-Z]+)(\d+)\s*:\s*([A-Z]+)(\d+)\s*\)?\s*$", RegexOptions.IgnoreCase);

        readonly Dictionary<long, object> cells = new Dictionary<long, object>();

        internal _Worksheet() { }

        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }

        /// <summary>
        /// A new PageSetup is returned on each read, so page settings are dropped. Excel keeps them
        /// with the sheet.
        /// </summary>
        public PageSetup PageSetup { get { return new PageSetup(); } }

        public Shapes Shapes { get { return new Shapes(); } }

        /// <summary>
        /// This is fixed at false even after Protect, whose body is empty. Excel reports and
        /// applies the sheet's protection.
        /// </summary>
        public bool ProtectDrawingObjects { get { return false; } }

        public bool ProtectScenarios { get { return false; } }

        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null,
            object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null,
            object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null,
            object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null,
            object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
        }

        // The rectangle between two cell ranges, whichever corners they are.
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range a = (Range)Cell1;
            // Only Range arguments are accepted here, and an address string such as "A1:B2" fails
            // the cast. Excel accepts address strings.
            Range b = Cell2 as Range ?? a;
            return new Range(this, Math.Min(a.top, b.top), Math.Min(a.left, b.left), Math.Max(a.bottom, b.bottom), Math.Max(a.right, b.right));
        }

        static long Key(int row, int column)
        {
            return (long)row * (MaxColumns + 1) + column;
        }

        internal void Set(int row, int column, object value)
        {
            if (value == null)
                cells.Remove(Key(row, column));
            else
                cells[Key(row, column)] = value;
        }

        internal object Get(int row, int column)
        {
            object value;
            cells.TryGetValue(Key(row, column), out value);
            return value;
        }

        // What Excel shows in a cell: the value written, or the sum for =SUM(X1:X9).
        internal object Evaluate(int row, int column, int depth)
        {
            object value = Get(row, column);
            string text = value as string;
            if (text == null || !text.StartsWith("="))
                return value;
            Match m = sumOfRange.Match(text);
            if (!m.Success || depth > 64)
                return value;
            int c1 = ColumnNumber(m.Groups[1].Value), r1 = int.Parse(m.Groups[2].Value);
            int c2 = ColumnNumber(m.Groups[3].Value), r2 = int.Parse(m.Groups[4].Value);
            double sum = 0;
            for (int r = Math.Min(r1, r2); r <= Math.Max(r1, r2); r++)
                for (int c = Math.Min(c1, c2); c <= Math.Max(c1, c2); c++)
                {
                    object v = Evaluate(r, c, depth + 1);
                    double number;
                    if (v is string)
                    {
                        // Excel turns a number written as text into a number; other text is skipped.
                        if (double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                            sum += number;
                    }
                    else if (v != null && Type.GetTypeCode(v.GetType()) >= TypeCode.SByte && Type.GetTypeCode(v.GetType()) <= TypeCode.Decimal)
                        sum += Convert.ToDouble(v, CultureInfo.InvariantCulture);
                }
            return sum;
        }

        static int ColumnNumber(string letters)
        {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant())
                n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        // Rows 1..last used row, columns 1..last used column, tab-separated; tabs and line
        // breaks inside a cell are written as \t and \n. A =SUM(...) cell is written as its
        // text followed by " [=sum]".
        internal string ToText()
        {
            int rows = 0, columns = 0;
            foreach (long key in cells.Keys)
            {
                rows = Math.Max(rows, (int)(key / (MaxColumns + 1)));
                columns = Math.Max(columns, (int)(key % (MaxColumns + 1)));
            }
            StringBuilder text = new StringBuilder();
            for (int r = 1; r <= rows; r++)
            {
                for (int c = 1; c <= columns; c++)
                {
                    if (c > 1)
                        text.Append('\t');
                    object value = Get(r, c);
                    string cell = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
                    object shown = Evaluate(r, c, 0);
                    if (!Equals(shown, value))
                        cell += " [=" + Convert.ToString(shown, CultureInfo.InvariantCulture) + "]";
                    text.Append(cell.Replace("\t", "\\t").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n"));
                }
                text.Append('\n');
            }
            return text.ToString();
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet() { }
    }

    public class Range
    {
        readonly _Worksheet sheet;
        internal readonly int top, left, bottom, right;

        internal Range(_Worksheet sheet, int top, int left, int bottom, int right)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
        }

        // A cell relative to the range's top-left corner; Excel rejects indexes below 1.
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return Cell(RowIndex, ColumnIndex); }
            set
            {
                Range cell = Cell(RowIndex, ColumnIndex);
                sheet.Set(cell.top, cell.left, value);
            }
        }

        Range Cell(object rowIndex, object columnIndex)
        {
            int row = Convert.ToInt32(rowIndex), column = Convert.ToInt32(columnIndex);
            if (row < 1 || column < 1)
                throw new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
            return new Range(sheet, top + row - 1, left + column - 1, top + row - 1, left + column - 1);
        }

        /// <summary>
        /// Only the top-left cell is read, and only =SUM(X1:X9) is computed; any other formula
        /// comes back as its text. Excel returns an array for a multi-cell range and computes every
        /// formula.
        /// </summary>
        public object Value { get { return sheet.Evaluate(top, left, 0); } }

        public Range Cells { get { return this; } }

        public Range EntireColumn { get { return new Range(sheet, 1, left, 1048576, right); } }

        public Font Font { get { return new Font(); } }

        public Interior Interior { get { return new Interior(); } }

        public Borders Borders { get { return new Borders(); } }

        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }
        public object MergeCells { get; set; }
        public object WrapText { get; set; }
        public object ColumnWidth { get; set; }

        /// <summary>
        /// Neither AutoFit nor Select changes anything here. Excel resizes the range or selects it.
        /// </summary>
        public object AutoFit() { return true; }

        public object Select() { return true; }

        public object BorderAround(object LineStyle = null, XlBorderWeight Weight = XlBorderWeight.xlThin,
            XlColorIndex ColorIndex = XlColorIndex.xlColorIndexAutomatic, object Color = null)
        {
            return true;
        }
    }

    public class Font
    {
        internal Font() { }

        public object Bold { get; set; }
        public object Italic { get; set; }
        public object Size { get; set; }
        public object Color { get; set; }
    }

    public class Interior
    {
        internal Interior() { }

        public object Color { get; set; }
    }

    public class Borders
    {
        internal Borders() { }

        /// <summary>
        /// Each index gives a fresh Border, so border settings are dropped.
        /// </summary>
        public Border this[XlBordersIndex Index] { get { return new Border(); } }

        public object LineStyle { get; set; }
        public object Weight { get; set; }
    }

    public class Border
    {
        internal Border() { }

        public object LineStyle { get; set; }
        public object Weight { get; set; }
    }

    public class PageSetup
    {
        internal PageSetup() { }

        public object Zoom { get; set; }
        public object FitToPagesWide { get; set; }
        public object FitToPagesTall { get; set; }
        public XlPageOrientation Orientation { get; set; }
        public XlPaperSize PaperSize { get; set; }
    }

    public class Shapes
    {
        internal Shapes() { }

        public object AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height)
        {
            // No picture is inserted, and null is returned where Excel returns the new Shape.
            return null;
        }
    }

    public class Window
    {
        internal Window() { }

        public int SplitRow { get; set; }
        public bool FreezePanes { get; set; }
    }
}
