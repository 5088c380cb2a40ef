/*
 * Draws a chart of a two-dimensional integer table on a panel: each row becomes one column along
 * the x-axis, and its categories are drawn either as stacked bars or as coloured lines, with a
 * title, axes, a legend and optional bracketed month spans under the axis. Setting the data or the
 * graph type runs findMax, which sets the maximum, tick increment and rounded maximum that every
 * painter uses to scale values. Painting goes to an off-screen bitmap through paintHistogram,
 * which divides the area into regions and calls each painter in turn. paintBottomLabels records
 * tick positions that paintMonths reads afterwards. The data region from the last paint is kept so
 * a mouse click can be turned into a selected column index.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SELTEZA.Histogram
{
    /// <summary>
    /// A Panel subclass that paints everything itself; it does not use child controls.
    /// </summary>
    public class Histogram : Panel
    {
        private String[] dataLabels = new string[0];
        private String[] legendLabels = new string[0];
        /// <summary>
        /// Colours are matched to categories, which are the second index of data. The legend and
        /// bars fall back to white when there are more categories than colours.
        /// </summary>
        public Color[] dataColors = new Color[] { Color.Plum, Color.LimeGreen, Color.Orange, Color.LightBlue };
        private int titleHeight = 25;
        private Font titleFont = Util.FONT;
        private String titleText = "";
        private int bottomLabelHeight = 20;
        private int sideLabelWidth = 10;
        private int legendWidth = 10;
        private int legendEntryHeight = 10;
        private int graphMargin = 5;
        private int barShadowSize = 3;
        private int tickSize = 5;
        private int tickIncrement = 10;
        private int dataPadding = 6;
        /// <summary>
        /// 1 draws stacked bars and 2 draws lines. Any other value paints only the gradient
        /// background in the data area, and findMax then leaves max unchanged.
        /// </summary>
        private int graphType = 1;
        private Color gradientStart = Color.LightBlue;
        private Color gradientEnd = Color.White;
        private bool selectable = false;

        /// <summary>
        /// The first index is the x-axis column and the second is the category. The default is
        /// three columns with two categories, valued 0 and 100. Assigning this public field
        /// directly skips findMax, so the scale keeps its old maximum until setData or GraphType
        /// runs.
        /// </summary>
        public int[,] data = new int[,] { { 0, 100 }, { 0, 100 }, { 0, 100 } };
        private Pen layoutLineColor  =  Pens.Black;

        /// <summary>
        /// The largest bar total (type 1) or the largest single value (type 2), forced to at least
        /// 1 by findMax.
        /// </summary>
        int max;
        /// <summary>
        /// max rounded up to a multiple of tickIncrement. This value is the top of the vertical
        /// axis, and every bar and point height is divided by it.
        /// </summary>
        int roundedMax;

        public String getDataLabelAtIndex(int index)
        {
            return dataLabels[index];
        }

        public String[] DataLabels
        {
            get
            {
                return dataLabels;
            }
            set
            {
                dataLabels = value;
                this.Refresh();
            }
        }

        public String[] LegendLabels
        {
            get
            {
                return this.legendLabels;
            }
            set
            {
                this.legendLabels = value;
                this.Refresh();
            }
        }

        public Color[] DataColors
        {
            get
            {
                return this.dataColors;
            }
            set
            {
                this.dataColors = value;
                this.Refresh();
            }
        }

        public int TitleHeight
        {
            get
            {
                return this.titleHeight;
            }
            set
            {
                this.titleHeight = value;
                this.Refresh();
            }
        }

        public Font TitleFont
        {
            get
            {
                return this.titleFont;
            }
            set
            {
                this.titleFont = value;
                this.Refresh();
            }
        }

        public String TitleText
        {
            get
            {
                return this.titleText;
            }
            set
            {
                this.titleText = value;
                this.Refresh();
            }
        }

        public int BottomLabelHeight
        {
            get
            {
                return this.bottomLabelHeight;
            }
            set
            {
                this.bottomLabelHeight = value;
                this.Refresh();
            }
        }

        public int SideLabelWidth
        {
            get
            {
                return this.sideLabelWidth;
            }
            set
            {
                this.sideLabelWidth = value;
                this.Refresh();
            }
        }

        public int LegendWidth
        {
            get
            {
                return this.legendWidth;
            }
            set
            {
                this.legendWidth = value;
                this.Refresh();
            }
        }

        public int LegendEntryHeight
        {
            get
            {
                return this.legendEntryHeight;
            }
            set
            {
                this.legendEntryHeight = value;
                this.Refresh();
            }
        }

        public int GraphMargin
        {
            get
            {
                return this.graphMargin;
            }
            set
            {
                this.graphMargin = value;
                this.Refresh();
            }
        }

        public int BarShadowSize
        {
            get
            {
                return this.barShadowSize;
            }
            set
            {
                this.barShadowSize = value;
                this.Refresh();
            }
        }

        public int TickSize
        {
            get
            {
                return this.tickSize;
            }
            set
            {
                this.tickSize = value;
                this.Refresh();
            }
        }

        public int TickIncrement
        {
            get
            {
                return this.tickIncrement;
            }
            set
            {
                this.tickIncrement = value;
                // findMax recomputes tickIncrement from the data, so the increment used for
                // painting is the one derived there.
                this.findMax();
                this.Refresh();
            }
        }

        public int DataPadding
        {
            get
            {
                return this.dataPadding;
            }
            set
            {
                this.dataPadding = value;
                this.Refresh();
            }
        }

        public Boolean Selectable
        {
            get
            {
                return this.selectable;
            }
            set
            {
                this.selectable = value;
            }
        }

        public int GraphType
        {
            get
            {
                return this.graphType;
            }
            set
            {
                this.graphType = value;
                this.findMax();
                this.Refresh();
            }
        }

        public Color GradientStart
        {
            get
            {
                return this.gradientStart;
            }
            set
            {
                this.gradientStart = value;
                this.Refresh();
            }
        }

        public Color GradientEnd
        {
            get
            {
                return this.gradientEnd;
            }
            set
            {
                this.gradientEnd = value;
                this.Refresh();
            }
        }

        public event HistogramClickEventHandler GraphClick;

        public Histogram() : base()
        {
            // Sets the scale from the default data so the first paint has a nonzero roundedMax to
            // divide by.
            this.findMax();
        }

        bool showDates;

        public void setShowDates(bool showDates) {
            this.showDates = showDates;
        }

        /// <summary>
        /// Rows 0 and 1 hold the start and end tick indexes of the first span in column 0, with its
        /// caption in column 1. Rows 2 and 3 do the same for a second span, where either index may
        /// be null. The default rows are null, so setMonth must supply boxed ints in rows 0 and 1
        /// before painting with showDates on, because unboxing a null throws.
        /// </summary>
        object[,] month = new object[4, 2];

        public void setMonth(object[,] month) { this.month = month; }
        public void setData(int[,] data) {
            this.data = data;
            findMax();
        }

        /// <summary>
        /// Unlike the DataLabels property, these two setters do not call Refresh, so the change
        /// appears only at the next paint.
        /// </summary>
        public void setDataLabels(String[] labels)
        {
            this.dataLabels = labels;
        }

        public void setLegendLabels(String[] labels)
        {
            this.legendLabels = labels;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics mainGraphics = e.Graphics;

            Rectangle mainBounds = this.ClientRectangle;

            // The chart is drawn into a bitmap of the client size and then copied in one DrawImage
            // call. Both client dimensions must therefore be positive while painting.
            Bitmap mainImage = new Bitmap(mainBounds.Width, mainBounds.Height);
            Graphics shadowGraphics = Graphics.FromImage(mainImage);

            Rectangle bounds = Util.toRectangle(shadowGraphics.VisibleClipBounds);

            // The bitmap starts white, because OnPaintBackground draws nothing.
            shadowGraphics.FillRectangle(Brushes.White, mainBounds);

            this.lastBounds = Util.cloneRectangle(bounds);
            this.paintHistogram(shadowGraphics, bounds);

            mainGraphics.DrawImage(mainImage, mainBounds);

            shadowGraphics.Dispose();
            mainImage.Dispose();
        }

        Brush shadowBrush = new SolidBrush(Color.FromArgb(30, Color.Black));

        /// <summary>
        /// Left empty so the default background fill is skipped; OnPaint covers the whole client
        /// area itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // bg paint handler
        }

        Rectangle lastBounds = Rectangle.Empty;

        /// <summary>
        /// The column drawn with the selection shadow, or -1 when none is selected. Set by a click
        /// when Selectable is on.
        /// </summary>
        public int selectedIndex = -1;

        /// <summary>
        /// Example: a 400×300 area loses the 5-pixel margin to become 390×290 at (5,5). With the
        /// default sizes the title takes the top 25 pixels, the side labels take 10 on the left,
        /// the legend takes 10 on the right and the bottom labels take 20 at the foot. That leaves
        /// a data area of 370×245 at (15,30). The bottom labels share the data area's X and width,
        /// so their columns line up with the data columns when there are as many labels as data
        /// rows.
        /// </summary>
        public void paintHistogram(Graphics g, Rectangle bounds)
        {
            bounds.Inflate(-this.graphMargin, -this.graphMargin);

            Rectangle titleRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, this.titleHeight);
            Rectangle sideLabelRect = new Rectangle(bounds.X, bounds.Y + this.titleHeight, this.sideLabelWidth, bounds.Height - this.titleHeight - this.bottomLabelHeight);
            Rectangle bottomLabelRect = new Rectangle(bounds.X + this.sideLabelWidth, bounds.Y + bounds.Height - this.bottomLabelHeight, bounds.Width - this.sideLabelWidth - this.legendWidth, this.bottomLabelHeight);
            Rectangle legendRect = new Rectangle(bounds.X + bounds.Width - this.legendWidth, bounds.Y + this.titleHeight, this.legendWidth, bounds.Height - this.titleHeight);
            Rectangle dataRect = new Rectangle(bounds.X + this.sideLabelWidth, bounds.Y + this.titleHeight, bounds.Width - this.sideLabelWidth - this.legendWidth, bounds.Height - this.titleHeight - this.bottomLabelHeight);
            // Kept for hit testing in OnMouseDown, which runs between paints.
            dataZone = dataRect;

            this.paintData(g, dataRect);
            // Must run before paintMonths, because it fills the ticks array that paintMonths
            // reads.
            this.paintBottomLabels(g, bottomLabelRect);
            this.paintLegend(g, legendRect);
            this.paintSideLabels(g, sideLabelRect);
            g.DrawString(this.titleText, this.titleFont, Brushes.Black, titleRect, Util.STRING_FORMAT_TOP_CENTER);
            if (showDates) { this.paintMonths(g, bottomLabelRect); }
        }

        private void paintSideLabels(Graphics g, Rectangle bounds)
        {
            g.DrawLine(layoutLineColor, bounds.X + bounds.Width, bounds.Y, bounds.X + bounds.Width, bounds.Y + bounds.Height);

            // roundedMax is always a positive multiple of tickIncrement, so units is at least 2
            // and the division below by units - 1 is defined.
            int units = this.roundedMax / this.tickIncrement + 1;

            RectangleF labelRect = Util.toRectangleF(bounds);
            // These two lines set each band to bounds.Height / (units - 1), which is the gap
            // between ticks. Example: height 200 and units 5 give 40, then 40 + 10 = 50 = 200 / 4.
            labelRect.Height = bounds.Height / (float)units;
            labelRect.Height += labelRect.Height / (units - 1);
            // Shifting up by half a band centres each band on its tick. The first centre then sits
            // at the top of the axis (roundedMax) and the last at the bottom (zero).
            labelRect.Y -= labelRect.Height / 2.0f;

            for (int i = this.roundedMax; i >= 0; i -= this.tickIncrement)
            {
                // No tick is drawn at zero, because that position coincides with the horizontal
                // axis line.
                if (i > 0)
                {
                    float y = labelRect.Y + labelRect.Height / 2;
                    float x = labelRect.X + labelRect.Width;

                    g.DrawLine(layoutLineColor, x, y, x - this.tickSize, y);
                }

                Rectangle labelRectInt = Util.toRectangle(labelRect);
                labelRectInt.Width -= this.tickSize * 2;

                g.DrawString("", Util.FONT_SMALL, Brushes.Black, labelRectInt, Util.STRING_FORMAT_RIGHT);

                labelRect.Y += labelRect.Height;
            }
        }

        private void paintBottomLabels(Graphics g, Rectangle bounds)
        {
            // The axis line starts tickSize to the left so it meets the vertical axis.
            g.DrawLine(layoutLineColor, bounds.X - tickSize, bounds.Y, bounds.X + bounds.Width, bounds.Y);

            RectangleF labelRect = Util.toRectangleF(bounds);
            // Each label gets an equal share of the width. When there are no labels the loop does
            // not run and ticks becomes an empty array.
            labelRect.Width = (float)bounds.Width / dataLabels.Length;

            // Each row stores the label index, the tick's x and top y, and again its x and bottom
            // y. paintMonths uses column 1 as a span's left end, column 3 as its right end, and
            // column 2 as the axis y.
            ticks = new float[dataLabels.Length, 5];
            for (int i = 0; i < dataLabels.Length; i++)
            {
                float tick = labelRect.X + labelRect.Width / 2;
                ticks[i, 0] = i;
                ticks[i, 1] = tick;
                ticks[i, 2] = labelRect.Y;
                ticks[i, 3] = tick;
                ticks[i, 4] = labelRect.Y + this.tickSize;
                g.DrawLine(layoutLineColor, tick, labelRect.Y, tick, labelRect.Y + this.tickSize);

                Rectangle labelRectInt = Util.toRectangle(labelRect);
                // Text starts two tick lengths below the axis, clear of the tick mark.
                labelRectInt.Y += this.tickSize * 2;
                labelRectInt.Height -= this.tickSize * 2;

                g.DrawString(dataLabels[i], Util.FONT_SMALL, Brushes.Black, labelRectInt, Util.STRING_FORMAT_TOP_CENTER);

                labelRect.X += labelRect.Width;
            }
        }

        private float[,] ticks;

        private void paintMonths(Graphics g, Rectangle bounds)
        {
            Pen thicker = new Pen(new SolidBrush(Color.Black), 2);
            Pen normal = new Pen(new SolidBrush(Color.Black), 1);
            // Every tick row has the same axis y, so each pass of this loop draws at the same
            // vertical position.
            int length = ticks.GetLength(0);

            for (int q = 0; q < length; q++) {

                float labelOneX;
                float labelTwoX;
                float x;

                labelOneX = ticks[(int) month[0, 0], 1];
                labelTwoX = ticks[(int) month[1, 0], 3];
                // The caption is centred between the two end ticks in a 30-pixel gap. Bracket
                // lines run from the left end to x and from x + 30 to the right end, and the short
                // vertical marks at each end span 21 to 28 pixels below the axis. Example: ends at
                // 100 and 200 give x = 135, text at 138, and a gap from 135 to 165.
                x = ((labelOneX + labelTwoX) / 2) - 15;

                float textX = x + 3;
                float rightX = x + 30;

                // When both indexes are zero only the caption is drawn, without bracket lines or
                // end marks.
                if (!((int) month[0, 0] == 0 & (int) month[1, 0] == 0)) {

                    g.DrawLine(normal, labelOneX, ticks[q, 2] + 21, labelOneX, ticks[q, 2] + 28);
                    g.DrawLine(thicker, labelOneX, ticks[q, 2] + 25, x, ticks[q, 2] + 25);
                }

                g.DrawString((string) month[0, 1], new Font("Ariel", 8), new SolidBrush(Color.Black), textX, ticks[q, 2] + 20);

                if (!((int) month[0, 0] == 0 & (int) month[1, 0] == 0)) {
                    g.DrawLine(thicker, rightX, ticks[q, 2] + 25, labelTwoX, ticks[q, 2] + 25);
                    g.DrawLine(normal, labelTwoX, ticks[q, 2] + 21, labelTwoX, ticks[q, 2] + 28);
                }


                // The second span is drawn only when its start index is set. With an open end only
                // its caption is drawn, positioned as if the span ran to the end tick chosen
                // below.
                if (month[2, 0] != null)
                {

                    float labelOneX2 = ticks[(int) month[2, 0], 1];
                    bool noEnd = false;

                    // A null end index means an open span. It is measured to tick 19, or to the
                    // last tick when fewer data labels are set.
                    if (month[3, 0] == null) {
                        labelTwoX = ticks[Math.Min(19, length - 1), 3];
                        noEnd = true;
                    } else {
                        labelTwoX = ticks[(int) month[3, 0], 3];
                    }

                    x = ((labelOneX2 + labelTwoX) / 2) - 15;

                    textX = x + 3;
                    rightX = x + 30;

                    if (!noEnd) {
                        g.DrawLine(normal, labelOneX2, ticks[q, 2] + 21, labelOneX2, ticks[q, 2] + 28);
                        g.DrawLine(thicker, labelOneX2, ticks[q, 2] + 25, x, ticks[q, 2] + 25);

                        g.DrawString((string) month[2, 1], new Font("Ariel", 8), new SolidBrush(Color.Black), textX, ticks[q, 2] + 20);

                        g.DrawLine(normal, labelTwoX, ticks[q, 2] + 21, labelTwoX, ticks[q, 2] + 28);
                        g.DrawLine(thicker, rightX, ticks[q, 2] + 25, labelTwoX, ticks[q, 2] + 25);
                    } else {
                        g.DrawString((string) month[2, 1], new Font("Ariel", 8), new SolidBrush(Color.Black), textX, ticks[q, 2] + 20);
                    }
                }
            }
        }

        private void paintLegend(Graphics g, Rectangle bounds)
        {
            Rectangle labelRect = Util.cloneRectangle(bounds);
            labelRect.Height = this.legendEntryHeight;

            // The legend's top coordinate is added to the space its entries need, and the sum is
            // compared with the legend height. Example: four entries of 10 pixels with a top of 30
            // need a legend at least 70 tall; otherwise nothing is painted.
            int minHeight = this.legendLabels.Length * this.legendEntryHeight + labelRect.Y;

            // only paint if the legend height is <= the legend area height
            if (!(minHeight > bounds.Height))
            {
                for (int i = 0; i < this.LegendLabels.Length; i++)
                {
                    Brush dataBrush = Brushes.White;

                    if (i < this.dataColors.Length)
                    {
                        dataBrush = new SolidBrush(this.dataColors[i]);
                    }

                    RectangleF squareRect = Util.toRectangleF(labelRect);
                    squareRect.Width = 10.0f;
                    squareRect.Height = 10.0f;
                    // The 10-pixel swatch is inset 4 pixels, and the text starts 18 pixels in, to
                    // the right of the swatch.
                    squareRect.X += 4;
                    squareRect.Y += 1;

                    g.FillRectangle(dataBrush, squareRect.X, squareRect.Y, squareRect.Width, squareRect.Height);
                    g.DrawRectangle(layoutLineColor, squareRect.X, squareRect.Y, squareRect.Width, squareRect.Height);

                    Rectangle labelRectInt = Util.cloneRectangle(labelRect);
                    labelRectInt.X += 18;
                    labelRectInt.Width -= 18;

                    g.DrawString(LegendLabels[i], Util.FONT_SMALL, Brushes.Black, labelRectInt, Util.STRING_FORMAT_TOP_LEFT_WRAP);

                    labelRect.Y += labelRect.Height;
                }
            }
        }

        private void paintData(Graphics g, Rectangle bounds)
        {
            // LinearGradientBrush throws on a rectangle with zero width or height, so the area is
            // given at least one pixel each way.
            if (bounds.Height == 0) { bounds.Height = 1; }
            if (bounds.Width == 0) { bounds.Width = 1; }

            // An angle of 270 makes the gradient run vertically across the data area. The fill
            // starts 2 pixels down, which leaves the top edge unpainted.
            LinearGradientBrush backgroundBrush = new LinearGradientBrush(bounds, this.gradientStart, this.gradientEnd, 270.0f);
            g.FillRectangle(backgroundBrush, bounds.X, bounds.Y + 2, bounds.Width, bounds.Height - 2);

            RectangleF dataRect = Util.toRectangleF(bounds);
            // Each row of data gets an equal-width column. A painter that needs a neighbouring
            // column (paintDataLine) finds it by stepping one width to the side.
            dataRect.Width = bounds.Width / (float)data.GetLength(0);

            for (int i = 0; i < this.data.GetLength(0); i++)
            {
                if (this.graphType == 1)
                {
                    this.paintDataBar(g, dataRect, i);
                }
                else if (this.graphType == 2)
                {
                    this.paintDataLine(g, dataRect, i);
                }
                dataRect.X += dataRect.Width;
            }
        }

        private void paintDataBar(Graphics g, RectangleF bounds, int dataIndex)
        {
            RectangleF dataRect = Util.cloneRectangleF(bounds);
            // The bar is narrowed by dataPadding on each side, which leaves gaps between
            // neighbouring columns.
            dataRect.Inflate(-this.dataPadding, 0);

            // draw shadow
            RectangleF shadowRect = new RectangleF(dataRect.X, dataRect.Y + dataRect.Height, dataRect.Width, dataRect.Height);
            shadowRect.Height = 0;
            // This loop adds up the floored segment heights of the whole stack. The shadow then
            // has the same height as the bars painted below it.
            for (int i = 0; i < this.data.GetLength(1); i++)
            {
                int dataHeight = (int)Math.Floor(((float)this.data[dataIndex, i]) / ((float)this.roundedMax) * dataRect.Height);
                shadowRect.Height += dataHeight;
                shadowRect.Y -= dataHeight;
            }

            RectangleF selectedShadowRect = Util.cloneRectangleF(shadowRect);

            // The shadow is moved down and right by barShadowSize and shortened by the same
            // amount, so it does not extend below the axis.
            shadowRect.Offset(this.barShadowSize, this.barShadowSize);
            shadowRect.Height -= this.barShadowSize;
            g.FillRectangle(this.shadowBrush, shadowRect);

            // draw data
            RectangleF dataZoneRect = new RectangleF(dataRect.X, dataRect.Y + dataRect.Height, dataRect.Width, dataRect.Height);
            dataZoneRect.Height = 0;
            // Segments are stacked upward from the axis in category order, each floored to whole
            // pixels. Example: with roundedMax 80, a height of 200 and values 30 and 20, the
            // segments are 75 and 50, and the stack top is 125 pixels above the axis. Values of
            // zero or less draw no segment.
            for (int i = 0; i < this.data.GetLength(1); i++)
            {
                if(this.data[dataIndex, i] > 0)
                {
                    int dataHeight = (int)Math.Floor(((float)this.data[dataIndex, i]) / ((float)this.roundedMax) * dataRect.Height);
                    dataZoneRect.Height = dataHeight;
                    dataZoneRect.Y -= dataHeight;

                    // The colour is looked up by category; categories beyond the colour list
                    // fall back to white, as in the legend.
                    g.FillRectangle(i < this.dataColors.Length ? new SolidBrush(this.dataColors[i]) : Brushes.White, dataZoneRect);
                    // The value is written inside a segment only when it is wider and taller than
                    // 7 pixels.
                    if (dataZoneRect.Width > 7 && dataZoneRect.Height > 7)
                    {
                        g.DrawString(this.data[dataIndex, i] + "", Util.FONT_SMALL, Brushes.Black, dataZoneRect, Util.STRING_FORMAT_CENTER);
                    }

                    g.DrawRectangle(layoutLineColor, dataZoneRect.X, dataZoneRect.Y, dataZoneRect.Width, dataZoneRect.Height);
                }
            }

            // paint selection shadow
            if (dataIndex == this.selectedIndex) {
                g.FillRectangle(this.shadowBrush, selectedShadowRect);
            }
        }

        private void paintDataLine(Graphics g, RectangleF bounds, int dataIndex)
        {
            // Each category becomes one line. dataColors is indexed here without a fallback, so
            // there must be a colour for every category.
            for (int i = 0; i < this.data.GetLength(1); i++)
            {
                Point dataPoint = this.getDataPoint(bounds, dataIndex, i);

                // The first column has no column to its left, so it draws only markers. Each later
                // column draws a segment back to the same category's point in the previous column.
                if (dataIndex > 0)
                {
                    RectangleF prevBounds = Util.cloneRectangleF(bounds);
                    prevBounds.X -= prevBounds.Width;
                    Point prevDataPoint = this.getDataPoint(prevBounds, dataIndex - 1, i);
                    g.DrawLine(new Pen(this.dataColors[i], 1.5f), prevDataPoint, dataPoint);
                }

                // Lines are drawn for every value, but a 6-pixel square marker is drawn only for
                // values above zero.
                if(this.data[dataIndex, i] > 0)
                {
                    g.FillRectangle(new SolidBrush(this.dataColors[i]), dataPoint.X - 3, dataPoint.Y - 3, 6, 6);
                }
            }
        }

        /// <summary>
        /// Returns the column's horizontal centre, and a y measured up from the bottom by value /
        /// roundedMax of the height, floored to whole pixels. Example: Y 30, height 200, value 40
        /// and roundedMax 80 give a height of 100 and a y of 130.
        /// </summary>
        private Point getDataPoint(RectangleF bounds, int dataIndex1, int dataIndex2)
        {
            int dataHeight = (int)Math.Floor(((float)this.data[dataIndex1, dataIndex2]) / ((float)this.roundedMax) * bounds.Height);

            int x = (int)(bounds.X + bounds.Width / 2.0f);
            int y = (int)(bounds.Y + bounds.Height - dataHeight);

            return new Point(x, y);
        }

        private void findMax()
        {
            if (this.graphType == 1)
            {
                this.findMaxSum();
            }
            else if (this.graphType == 2)
            {
                this.findMaxIndividual();
            }

            // set proper max
            this.max = this.max <= 0 ? 1 : this.max;

            // calculate how many ticks we can fit on the axies
            if (this.max / 10 > 10)
            {
                this.tickIncrement = this.max / 10;
                this.tickIncrement -= this.tickIncrement % 10;
            }
            else
            {
                this.tickIncrement = 10;
            }

            // set largest mod
            int rem = this.max % this.tickIncrement;
            this.roundedMax = rem > 0 ? this.max - rem + this.tickIncrement : this.max;
        }

        /// <summary>
        /// For stacked bars the scale must fit the tallest stack, so each row's categories are
        /// summed and the largest sum is kept.
        /// </summary>
        private void findMaxSum()
        {
            this.max = 0;

            // get the max by summing the categories
            for (int i = 0; i < this.data.GetLength(0); i++)
            {
                int sum = 0;
                for (int j = 0; j < this.data.GetLength(1); j++)
                {
                    sum += this.data[i, j];
                }
                this.max = sum > this.max ? sum : this.max;
            }
        }

        /// <summary>
        /// For lines each point is drawn on its own, so the scale needs only the largest single
        /// value.
        /// </summary>
        private void findMaxIndividual()
        {
            this.max = 0;

            // get the max by each individual data point
            for (int i = 0; i < this.data.GetLength(0); i++)
            {
                for (int j = 0; j < this.data.GetLength(1); j++)
                {
                    this.max = this.data[i, j] > this.max ? this.data[i, j] : this.max;
                }
            }
        }

        Rectangle dataZone = Rectangle.Empty;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.selectable)
            {
                // The test is strict, so clicks on the border of the last painted data area are
                // ignored. Before the first paint dataZone is empty and no click matches.
                if (e.X > this.dataZone.X && e.Y > this.dataZone.Y && e.X < this.dataZone.X + this.dataZone.Width && e.Y < this.dataZone.Y + this.dataZone.Height)
                {
                    // The click's share of the width is scaled to the number of data rows and
                    // floored. Example: a zone at X 20 that is 400 wide with 4 rows, clicked at X
                    // 230, gives 210 / 400 × 4 = 2.1, which is index 2.
                    int clickedIndex = (int)Math.Floor((((double)e.X - (double)this.dataZone.X) / (double)this.dataZone.Width) * ((double)this.data.GetLength(0)));
                    this.selectedIndex = clickedIndex;
                    // Repainting shows the selection shadow before GraphClick handlers run.
                    this.Refresh();

                    if (this.GraphClick != null)
                    {
                        this.GraphClick(clickedIndex);
                    }
                }
            }
        }
    }
}
