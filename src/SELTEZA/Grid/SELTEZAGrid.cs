using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SELTEZA.Grid
{
    /// <summary>
    /// A read-only DataGrid that shows a list of objects, one row per object. initialize starts a
    /// new set of columns, addColumn adds them in order (column 0 is the first added), and
    /// setObjects fills the rows. The table behind the grid holds the row's object in the hidden
    /// column "__obj" and an ObjectWrapper in every shown column "c0", "c1", ..., so the column
    /// styles paint the wrappers and the DataView sorts by their sorting strings.
    /// </summary>
    public class SELTEZAGrid : DataGrid
    {
        DataTable table;
        DataGridTableStyle tableStyle;
        int rowHeight;
        bool selectable = false;
        bool showInfo = false;
        // While the grid is rebound, sorted or clicked, moves of the current row raise no
        // SelectionChanged of their own.
        bool suppress = false;
        // The row for which SelectionChanged was last raised; -1 after setObjects.
        int lastRow = -1;
        int popRow = -1;

        /// <summary>The hover pop-up; shown over the rows only after setShowInfo(true).</summary>
        public SELTEZAInfoPopup pop;

        public event SELTEZASelectionChangedHandler SelectionChanged;

        public SELTEZAGrid() : base()
        {
            ReadOnly = true;
            CaptionVisible = false;
            AllowNavigation = false;
            RowHeadersVisible = false;
            rowHeight = PreferredRowHeight;
            pop = new SELTEZAInfoPopup();
            initialize("SELTEZA");
        }

        /// <summary>The height of every row; kept for the table styles made by initialize.</summary>
        public int SELTEZARowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                PreferredRowHeight = value;
                tableStyle.PreferredRowHeight = value;
            }
        }

        /// <summary>When true, a click (any button) selects the row under the mouse.</summary>
        public bool Selectable
        {
            get { return selectable; }
            set { selectable = value; }
        }

        /// <summary>
        /// Starts a new, empty set of columns and rows; name is the table and mapping name.
        /// </summary>
        public void initialize(string name)
        {
            table = new DataTable(name);
            table.Columns.Add("__obj", typeof(object));
            tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = name;
            tableStyle.PreferredRowHeight = rowHeight;
            tableStyle.ReadOnly = true;
            tableStyle.RowHeadersVisible = false;
            suppress = true;
            DataSource = null;
            TableStyles.Clear();
            TableStyles.Add(tableStyle);
            suppress = false;
            lastRow = -1;
        }

        public SELTEZAColumnStyle addColumn(string header, int width)
        {
            return addColumn(header, width, false);
        }

        /// <summary>Adds a column at the end; bold draws its default text in the bold font.</summary>
        public SELTEZAColumnStyle addColumn(string header, int width, bool bold)
        {
            SELTEZAColumnStyle column = new SELTEZAColumnStyle();
            column.MappingName = "c" + tableStyle.GridColumnStyles.Count;
            column.HeaderText = header;
            column.Width = width;
            column.ReadOnly = true;
            column.fontBold = bold;
            table.Columns.Add(column.MappingName, typeof(ObjectWrapper));
            tableStyle.GridColumnStyles.Add(column);
            return column;
        }

        /// <summary>
        /// Shows the objects, one row each, in the current sort order. No SelectionChanged is
        /// raised; the next row the user chooses raises it, even the first row again.
        /// </summary>
        public void setObjects(ArrayList list)
        {
            DataTable newTable = table.Clone();
            foreach (object obj in list)
            {
                object[] values = new object[tableStyle.GridColumnStyles.Count + 1];
                values[0] = obj;
                for (int i = 0; i < tableStyle.GridColumnStyles.Count; i++)
                    values[i + 1] = new ObjectWrapper(obj, (SELTEZAColumnStyle)tableStyle.GridColumnStyles[i]);
                newTable.Rows.Add(values);
            }
            newTable.DefaultView.Sort = table.DefaultView.Sort;
            newTable.DefaultView.AllowNew = false;
            newTable.DefaultView.AllowEdit = false;
            newTable.DefaultView.AllowDelete = false;
            suppress = true;
            table = newTable;
            DataSource = null;
            DataSource = table;
            suppress = false;
            lastRow = -1;
            popRow = -1;
        }

        /// <summary>Turns the hover pop-up on or off.</summary>
        public void setShowInfo(bool show)
        {
            showInfo = show;
            if (!show)
                pop.Hide();
        }

        /// <summary>Sorts the rows by column col; a second call on the same column reverses.</summary>
        public void SortColumn(int col)
        {
            string sort = "[c" + col + "]";
            suppress = true;
            if (table.DefaultView.Sort == sort)
                table.DefaultView.Sort = sort + " DESC";
            else
                table.DefaultView.Sort = sort;
            suppress = false;
            lastRow = -1;
        }

        /// <summary>The rows in display order; its indexes are the grid's row numbers.</summary>
        public DataView getDataView()
        {
            return table.DefaultView;
        }

        public object getObjectFromRow(int row)
        {
            if (row < 0 || row >= table.DefaultView.Count)
                return null;
            return table.DefaultView[row]["__obj"];
        }

        /// <summary>The object of the selected current row, or null when no row is selected.</summary>
        public object getSelectedObject()
        {
            int row = CurrentRowIndex;
            if (row < 0 || row >= table.DefaultView.Count || !IsSelected(row))
                return null;
            return getObjectFromRow(row);
        }

        /// <summary>Every row's object, in display order.</summary>
        public ArrayList getObjectsForPrintAllDetails()
        {
            ArrayList list = new ArrayList();
            foreach (DataRowView row in table.DefaultView)
                list.Add(row["__obj"]);
            return list;
        }

        /// <summary>
        /// Copies the headers and the display strings of every row, in display order, into a new
        /// Excel sheet and leaves Excel open for the user. Callers pass false; the flag is not
        /// read.
        /// </summary>
        public void saveExcel(bool unused)
        {
            Excel.Application oXL = new Excel.ApplicationClass();
            Excel._Workbook oWB = (Excel._Workbook)oXL.Workbooks.Add(System.Reflection.Missing.Value);
            Excel._Worksheet oSheet = (Excel._Worksheet)oWB.ActiveSheet;

            int columns = tableStyle.GridColumnStyles.Count;
            for (int c = 0; c < columns; c++)
                oSheet.Cells[1, c + 1] = tableStyle.GridColumnStyles[c].HeaderText;

            int row = 2;
            foreach (DataRowView view in table.DefaultView)
            {
                for (int c = 0; c < columns; c++)
                    oSheet.Cells[row, c + 1] = ((ObjectWrapper)view["c" + c]).getDisplayString();
                row++;
            }

            oXL.UserControl = true;
            oXL.Visible = true;
        }

        void raiseSelectionChanged()
        {
            if (CurrentRowIndex == lastRow)
                return;
            lastRow = CurrentRowIndex;
            if (SelectionChanged != null)
                SelectionChanged();
        }

        /// <summary>
        /// A click on a row, with any button, makes it the current, selected row. Sorting by a
        /// header click raises no SelectionChanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            suppress = true;
            base.OnMouseDown(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            bool onRow = selectable && (hit.Type == HitTestType.Cell || hit.Type == HitTestType.RowHeader);
            if (onRow)
            {
                CurrentRowIndex = hit.Row;
                ResetSelection();
                Select(hit.Row);
            }
            suppress = false;
            if (onRow)
                raiseSelectionChanged();
        }

        /// <summary>Moving the current row with the keyboard selects it as a click does.</summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (suppress || !selectable || CurrentRowIndex < 0)
                return;
            ResetSelection();
            Select(CurrentRowIndex);
            raiseSelectionChanged();
        }

        /// <summary>With the pop-up on, shows "header: text" of each cell of the row under the mouse.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!showInfo)
                return;
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type != HitTestType.Cell)
            {
                pop.Hide();
                popRow = -1;
                return;
            }
            if (hit.Row != popRow)
            {
                popRow = hit.Row;
                string text = "";
                DataRowView view = table.DefaultView[hit.Row];
                for (int c = 0; c < tableStyle.GridColumnStyles.Count; c++)
                {
                    string value = ((ObjectWrapper)view["c" + c]).getDisplayString();
                    if (tableStyle.GridColumnStyles[c].HeaderText != "" && value != "")
                        text += tableStyle.GridColumnStyles[c].HeaderText + ": " + value + Environment.NewLine;
                }
                pop.setText(text.TrimEnd());
            }
            pop.Location = PointToScreen(new Point(e.X + 16, e.Y + 16));
            if (!pop.Visible)
                pop.Show();
        }
    }
}
