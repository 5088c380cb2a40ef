/*
 * Builds a fresh grid for each test, since xUnit creates a new class instance per test, and docks
 * it in a shown form. Application.DoEvents lets the grid lay out its rows before assertions read
 * them. shownIds reads the row order back through getObjectsForPrintAllDetails. selectionChanged
 * counts SelectionChanged events, so a test can check that filling or sorting raised none.
 */
using RaldeVik.Objects;
using SELTEZA.Grid;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RaldeVik.Tests
{
    /// <summary>
    /// The SELTEZA grid, built as OrdersMain builds its columns: a status column that only paints
    /// and sorts, an "Order #" column with a display and a zero-padded sorting delegate, a client
    /// column and the empty end column.
    /// </summary>
    public class GridTests : IDisposable
    {
        private int selectionChanged;
        private readonly Form form = new Form();

        public void Dispose()
        {
            form.Dispose();
        }

        private SELTEZAGrid buildGrid(params int[] ids)
        {
            SELTEZAGrid grid = new SELTEZAGrid();
            grid.SELTEZARowHeight = 35;
            grid.Selectable = true;
            grid.SelectionChanged += delegate { selectionChanged++; };
            grid.initialize("ORDERS");
            SELTEZAColumnStyle status = grid.addColumn("ST", 25);
            // Every row gets the same sorting string, so this column carries no order of its own.
            status.DelegateToSortingString = delegate(ObjectWrapper wrap) { return "a"; };
            status.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                SELTEZAColumnStyle.paintSquareText(g, bounds, 12, Brushes.Tomato, "", backBrush, foreBrush);
            };
            SELTEZAColumnStyle number = grid.addColumn("Order #", 60);
            // Four-digit padding makes text order match number order: 0007, 0012, 0103, where
            // plain text would give 103, 12, 7.
            number.DelegateToSortingString = delegate(ObjectWrapper wrap) { return String.Format("{0:0000}", ((Jobcard)wrap.getObject()).id); };
            number.DelegateToDisplayString = delegate(ObjectWrapper wrap) { return "R" + ((Jobcard)wrap.getObject()).id; };
            SELTEZAColumnStyle client = grid.addColumn("CLIENT", 100, true);
            client.DelegateToDisplayString = delegate(ObjectWrapper wrap) { return ((Jobcard)wrap.getObject()).surname; };
            // This zero-width column still adds an empty header and an empty cell to the Excel
            // text, which is where each line's trailing tab comes from.
            grid.addColumn("", 0).DelegateToDisplayString = delegate { return ""; };
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            form.Show();
            grid.setObjects(jobcards(ids));
            // Processes pending messages so that the grid is laid out before cell bounds or rows
            // are read.
            Application.DoEvents();
            return grid;
        }

        private static ArrayList jobcards(params int[] ids)
        {
            // Surnames are "S" plus the id, so id 7 shows as S7 in the client column.
            return new ArrayList(ids.Select(id => new Jobcard { id = id, surname = "S" + id }).ToArray());
        }

        private static int[] shownIds(SELTEZAGrid grid)
        {
            return grid.getObjectsForPrintAllDetails().Cast<Jobcard>().Select(j => j.id).ToArray();
        }

        [Fact]
        public void SortColumn_SortsBySortingString_SecondCallReverses()
        {
            SELTEZAGrid grid = buildGrid(12, 7, 103);
            // Column 1 is Order #: the first call sorts ascending by the padded id, and the second
            // call reverses it.
            grid.SortColumn(1);
            Assert.Equal(new[] { 7, 12, 103 }, shownIds(grid));
            grid.SortColumn(1);
            Assert.Equal(new[] { 103, 12, 7 }, shownIds(grid));
            // Row 0 follows the displayed order, not the order the list was passed in.
            Assert.Equal(103, ((Jobcard)grid.getObjectFromRow(0)).id);
        }

        [Fact]
        public void SetObjects_KeepsSort_RaisesNoSelectionChanged()
        {
            SELTEZAGrid grid = buildGrid(1, 2);
            grid.SortColumn(1);
            grid.SortColumn(1);
            // The replacement objects take on the current descending sort, and replacing them
            // raises no SelectionChanged.
            grid.setObjects(jobcards(9, 40, 2));
            Assert.Equal(new[] { 40, 9, 2 }, shownIds(grid));
            Assert.Equal(0, selectionChanged);
        }

        [Fact]
        public void RightClick_SelectsRowUnderMouse()
        {
            SELTEZAGrid grid = buildGrid(5, 6, 7);
            // Row 2 and column 1 hold the third object, id 7; the click lands five pixels inside
            // that cell.
            Rectangle cell = grid.GetCellBounds(2, 1);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0);
            // OnMouseDown is not public, so it is invoked by reflection; a right click is expected
            // to select the row and raise SelectionChanged exactly once.
            typeof(SELTEZAGrid).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
            Assert.Equal(7, ((Jobcard)grid.getSelectedObject()).id);
            Assert.Equal(1, selectionChanged);
        }

        [Fact]
        public void GetSelectedObject_EmptyGrid_IsNull()
        {
            SELTEZAGrid grid = buildGrid();
            // A grid with no rows has no selection, and getSelectedObject returns null rather than
            // throwing.
            Assert.Null(grid.getSelectedObject());
        }

        [Fact]
        public void SaveExcel_WritesHeadersAndDisplayStrings()
        {
            string folder = Path.Combine(Path.GetTempPath(), "grid-excel-" + Guid.NewGuid().ToString("N"));
            string old = Environment.GetEnvironmentVariable("RALDEVIK_OFFICE_OUT");
            // saveExcel writes its output into the folder named by RALDEVIK_OFFICE_OUT; a new
            // empty folder lets Single() find just this file.
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", folder);
            SELTEZAGrid grid = buildGrid(12, 7);
            grid.SortColumn(1);
            grid.saveExcel(false);
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", old);
            string text = File.ReadAllText(Directory.GetFiles(folder).Single());
            // Lines are tab-separated and follow the sorted order, R7 before R12. The status
            // column gives an empty first cell and the end column a trailing tab.
            Assert.Equal("ST\tOrder #\tCLIENT\t\n\tR7\tS7\t\n\tR12\tS12\t\n", text);
        }
    }
}
