namespace SELTEZA.Histogram
{
    /// <summary>Raised with the index of the bar that was clicked.</summary>
    public delegate void HistogramClickEventHandler(int index);
}
