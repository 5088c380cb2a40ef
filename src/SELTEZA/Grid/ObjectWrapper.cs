using System;
using System.Drawing;

namespace SELTEZA.Grid
{
    /// <summary>
    /// The value of one grid cell: the row's object and the column it is shown in. The column's
    /// delegates give its display and sorting strings, so the DataView sorts a column by that
    /// column's sorting string.
    /// </summary>
    public class ObjectWrapper : IComparable
    {
        object obj;
        SELTEZAColumnStyle column;

        public ObjectWrapper(object obj, SELTEZAColumnStyle column)
        {
            this.obj = obj;
            this.column = column;
        }

        public object getObject()
        {
            return obj;
        }

        /// <summary>The column's display string, or "" for columns that only paint.</summary>
        public string getDisplayString()
        {
            if (column.DelegateToDisplayString == null)
                return "";
            return column.DelegateToDisplayString(this);
        }

        /// <summary>The column's sorting string, or the display string when it has none.</summary>
        public string getSortingString()
        {
            if (column.DelegateToSortingString == null)
                return getDisplayString();
            return column.DelegateToSortingString(this);
        }

        /// <summary>
        /// Fills the background (the selection colour arrives in backBrush) and draws the display
        /// string.
        /// </summary>
        public virtual void Paint(Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            Font font = column.fontBold ? Histogram.Util.FONTBOLD : Histogram.Util.FONT;
            StringFormat format = column.WrapCells ? Histogram.Util.STRING_FORMAT_LEFT_WRAP : Histogram.Util.STRING_FORMAT_LEFT;
            bounds.Inflate(-1, -1);
            g.DrawString(getDisplayString(), font, foreBrush, (RectangleF)bounds, format);
        }

        /// <summary>Compares the sorting strings ordinally ("0007" before "0012").</summary>
        public int CompareTo(object other)
        {
            return String.CompareOrdinal(getSortingString(), ((ObjectWrapper)other).getSortingString());
        }

        public override string ToString()
        {
            return getDisplayString();
        }
    }
}
