using System;
using System.Drawing;
using System.Windows.Forms;
using SELTEZA.General;
using Excel = Microsoft.Office.Interop.Excel;
namespace SELTEZA.Grid
{
    /// <summary>
    /// A SELTEZAColumnStyle is used to describe the visual style and functionality of a column
    /// within a SELTEZADataGrid.  Like in the Microsoft DataGrid this SELTEZAColumnStyle is mapped
    /// to a particular entry within the DataSource bound to the SELTEZADataGrid.  A SELTEZAColumnStyle
    /// should extend the abstract default implementation, SELTEZAColumnStyleAdapter.
    /// </summary>
    public class SELTEZAColumnStyle : SELTEZAColumnStyleAdapter
    {

        /// <summary>Managed delegates for the underling Methods, use by wrapped delegates</summary>
        public StringValueGetter DelegateToDisplayString;

        /// <summary>
        /// Key text for ordering rows in the column, kept apart from DelegateToDisplayString so the
        /// sort order can differ from what is shown.
        /// </summary>
        public StringValueGetter DelegateToSortingString;

        /// <summary>
        /// Produces one value per spreadsheet sub-column when the grid is exported; its length is
        /// expected to match ExcelSubcols.
        /// </summary>
        public StringArrayValueGetter DelegateToSubcolArray;

        /// <summary>
        /// When set, this replaces the wrapper's own Paint for every cell in the column; see
        /// PaintCell.
        /// </summary>
        public ObjectWrapperPainter DelegatePaint;

        /// <summary>
        /// One pen shared by every instance and every paint call, so it is never disposed here.
        /// </summary>
        static Pen pen = new Pen(Color.Black, 0.5f);
        /// <summary>Internal fields</summary>
        int minWidth = 100;
        int excelSubcols = 0;
        bool wrapCells = false;
        public bool fontBold = false;

        public bool fixedWidth = false;

        string[] excelSubcolLabels = new string[0];

        /// <summary>
        /// Paints an image centered in the bounds given with the backBrush behind the image.
        /// </summary>
        public static void paintIcon(Graphics g,
              Rectangle bounds, Image image, Brush backBrush, Brush foreBrush)
        {
            // The background is filled before the null check, so a cell with no image still clears
            // its old contents.
            g.FillRectangle(backBrush, bounds);
            if (image != null)
                g.DrawImage(image, bounds.X + bounds.Width / 2 - image.Width / 2, bounds.Y);
        }

        public static void paintCheckBox(Graphics g, Rectangle bounds,
           bool isChecked, Brush backbrush, Brush ForeBrush)
        {
            g.FillRectangle(backbrush, bounds);
            ButtonState buttonstate = isChecked? ButtonState.Checked : ButtonState.Normal;
            ControlPaint.DrawCheckBox(g, bounds, buttonstate);

        }

        /// <summary>
        /// Paints an image onto the left part of the cell with the text to the right of the image.
        /// </summary>
        public static void paintIconText(Graphics g,
              Rectangle bounds, Image image, string text, Brush backBrush, Brush foreBrush)
        {
            g.FillRectangle(backBrush, bounds);
            if (image != null)
            {
                g.DrawImage(image, bounds.X + 1, bounds.Y);
                // Moves the text area past the image plus a 1px gap, e.g. a 16px icon in a 100px
                // cell leaves 83px starting 17px to the right.
                bounds.Width -= image.Width + 1;
                bounds.X += image.Width + 1;
            }
            // Pulls the text 1px in from each edge so it does not touch the grid lines.
            bounds.Inflate(-1, -1);
            g.DrawString(text, Histogram.Util.FONT, foreBrush,
               (RectangleF) bounds, Histogram.Util.STRING_FORMAT_LEFT);
        }

        /// <summary>
        /// Draws a sqaure, of given size, centered in bounds, with the squareBrush.
        /// </summary>
        public static void paintSquare(Graphics g, Rectangle bounds,
             int size, Brush squareBrush, Brush backBrush, Brush foreBrush)
        {
            g.FillRectangle(backBrush, bounds);
            if (squareBrush != null)
            {
                // Halving with integer division truncates, so an odd size or width sits up to one
                // pixel left of or above true centre.
                int x = bounds.X + bounds.Width / 2 - size / 2;
                int y = bounds.Y + bounds.Height / 2 - size / 2;
                g.FillRectangle(squareBrush, x, y, size, size);
            }
        }

        /// <summary>
        /// Draws a square of given size with squareBrush on left side of bounds
        /// followed by the text.
        /// </summary>
        public static void paintSquareText(Graphics g, Rectangle bounds,
             int size, Brush squareBrush, string text, Brush backBrush, Brush foreBrush)
        {

            int leftMargin = 5;
            g.FillRectangle(backBrush, bounds);
            if (squareBrush != null)
            {
                int x = bounds.X + leftMargin;
                int y = bounds.Y + bounds.Height / 2 - size / 2;
                g.FillRectangle(squareBrush, x, y, size, size);
                g.DrawRectangle(pen, x, y, size, size);
                // Shifts the text past the left margin plus the square. The 1px outline drawn at x
                // + size is not allowed for, so the text may touch it.
                bounds.Width -= size + leftMargin;
                bounds.X += size + leftMargin;
            }
            bounds.Inflate(-1, -1);   
            g.DrawString(text, Histogram.Util.FONT, foreBrush,
               (RectangleF) bounds, Histogram.Util.STRING_FORMAT_LEFT);
        }

  
        /// <summary>
        /// Displays the text centered within bounds, with a square of squareBrush in the background
        /// which is inset on all sides margin length.
        /// </summary>
        public static void paintTextInSquare(Graphics g, Rectangle bounds,
             int margin, Brush squareBrush, string text, Brush backBrush, Brush foreBrush)
        {
            g.FillRectangle(backBrush, bounds);
            // A margin of more than half the cell height gives a negative size and nothing is
            // filled.
            bounds.Inflate(-margin, -margin);
            if (squareBrush != null)
            {
                g.FillRectangle(squareBrush, bounds);
                g.DrawRectangle(pen, bounds);
            }
            g.DrawString(text, Histogram.Util.FONT, foreBrush,
               (RectangleF)bounds, Histogram.Util.STRING_FORMAT_CENTER);
        }

        public static void paintStatusTextInSquare(Graphics g, Rectangle bounds,
             int widthMargin, int heightMargin, Brush squareBrush, string text, Brush backBrush, Brush foreBrush, bool centre)
        {

            // A new pen is created on every call and hides the shared static one; it is never
            // disposed.
            Pen pen = new Pen(Color.Black, 0.5f);
            g.FillRectangle(backBrush, bounds);
            bounds.Inflate(-widthMargin, -heightMargin);
            if (squareBrush != null)
            {
                g.FillRectangle(squareBrush, bounds);
                g.DrawRectangle(pen, bounds);
            }
            if (centre == true)
            {
                g.DrawString(text, Histogram.Util.FONT, foreBrush,
               (RectangleF)bounds, Histogram.Util.STRING_FORMAT_CENTER);
            }
            else
            {
                g.DrawString(text, Histogram.Util.FONT, foreBrush,
               (RectangleF)bounds, Histogram.Util.STRING_FORMAT_LEFT);
            }
        }

        public static void paintRating(Graphics g, Rectangle bounds,
              int rating, int max, int size, Brush squareBrush, Brush backBrush,
              Brush foreBrush)
        {
            g.FillRectangle(backBrush, bounds);
            if (squareBrush != null)
            {
                // Even spacing with equal gaps around all boxes, e.g. width 100, max 5, size 12
                // gives (100 - 60) / 6 ≈ 6.67px. If the boxes are wider than the cell, the gap
                // becomes negative and they overlap.
                float hmargin = ((float)bounds.Width - max * size) / (max + 1);
                // size / 2 is integer division, so an odd size moves the boxes half a pixel down.
                float top = bounds.Y + bounds.Height / 2.0f - size / 2;
                float lleft = bounds.X + hmargin;
                for (int i = 0; i < max; i++)
                {
                    RectangleF fill = new RectangleF(lleft, top, size, size);
                    Rectangle rect = Histogram.Util.toRectangle(fill);
                    // The first "rating" boxes are filled; ratings of zero or less fill none, and
                    // values above max fill all.
                    if (rating > i)
                        g.FillRectangle(squareBrush, fill);
                    g.DrawString(""+(i+1), Histogram.Util.FONT, foreBrush, 
                      (RectangleF) rect, Histogram.Util.STRING_FORMAT_CENTER);
                    g.DrawRectangle(Pens.LightGray, fill.X,fill.Y,fill.Width,fill.Height);
                    lleft += size + hmargin;
                }
            }
        }

        public int MinWidth
        {
            get
            {
                return minWidth;
            }

            set
            {
                this.minWidth = value;
                // Setting the minimum also resets the current width, so any width set earlier is
                // lost.
                Width = value;
            }
        }

        public int ExcelSubcols
        {
            get
            {
                return excelSubcols;
            }
           
        }

        public String[] ExcelSubcolLabels
        {
            get
            {
                return excelSubcolLabels;
            }
            set
            {
                excelSubcolLabels = value;
                // The count always follows the label array. A null array throws here, so use an
                // empty array to mean no sub-columns.
                excelSubcols = excelSubcolLabels.Length;
            }
        }

        public Boolean WrapCells
        {
            get { return wrapCells; }
            set { wrapCells = value; }
        }

        public SELTEZAColumnStyle () : base () {}

        /// <summary>
        /// Collects the object at source and, if it is an ObjectWrapper, paints it through PaintCell.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds,
           CurrencyManager source, int rowNum, Brush backBrush,
           Brush foreBrush, bool alignToRight)
        {

            // Values that are not ObjectWrappers, including null and DBNull, are not drawn at all,
            // not even their background.
            if (GetColumnValueAtRow(source, rowNum) is ObjectWrapper)
            {
                ObjectWrapper wrap = (ObjectWrapper)GetColumnValueAtRow(source, rowNum);
                PaintCell(g, bounds, backBrush, foreBrush, wrap);
             }


        }

        /// <summary>
        /// Method which calls the delegate, if set, or the wrapper's generic paint.
        /// </summary>
        public virtual void PaintCell(Graphics g, Rectangle bounds, Brush backBrush,
            Brush foreBrush, ObjectWrapper wrap)
        { 
            // A delegate replaces the default drawing completely, so it must fill the background
            // itself.
            if (DelegatePaint != null)
                DelegatePaint(wrap, g, bounds, backBrush, foreBrush);
            else
                wrap.Paint(g, bounds, backBrush, foreBrush, false);
        }

    }
}
