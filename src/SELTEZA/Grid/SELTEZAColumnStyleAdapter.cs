/*
 * Supplies the DataGridColumnStyle overrides a read-only column needs. Abort and Edit do nothing
 * and Commit always succeeds, so no cell ever enters an edit. Every height is one font line. Both
 * framework Paint overloads funnel into the brush-taking overload with default brushes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SELTEZA.Grid
{
    /// <summary>
    /// Default implementation of the DataGridColumnStyle members for the read-only SELTEZAGrid:
    /// cells are never edited, and painting goes to the seven-argument Paint of the subclass.
    /// </summary>
    public abstract class SELTEZAColumnStyleAdapter : DataGridColumnStyle
    {
        public SELTEZAColumnStyleAdapter() : base() {}

        protected override void Abort(int rowNum)
        {
        }

        /// <summary>
        /// Nothing is ever edited, so there is never a pending change; reporting success lets the
        /// grid move on without a rollback.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            return true;
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds,
            bool readOnly, string displayText, bool cellIsVisible)
        {
        }

        protected override int GetMinimumHeight()
        {
            return FontHeight;
        }

        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return FontHeight;
        }

        protected override Size GetPreferredSize(Graphics g, object value)
        {
            // The width is the column's own current Width, so asking for the preferred size never
            // makes the column wider or narrower.
            return new Size(Width, FontHeight);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            // Passing alignToRight as false means both framework overloads end in the same
            // brush-taking Paint.
            Paint(g, bounds, source, rowNum, false);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source,
            int rowNum, bool alignToRight)
        {
            // These brushes are fixed, so a cell painted by this path never shows a selection
            // colour; only direct callers of the brush-taking overload can pass other colours.
            Paint(g, bounds, source, rowNum, Brushes.White, Brushes.Black, alignToRight);
        }
    }
}
