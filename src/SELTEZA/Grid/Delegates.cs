using System.Drawing;

namespace SELTEZA.Grid
{
    /// <summary>Returns the text of one cell, e.g. for display or for sorting.</summary>
    public delegate string StringValueGetter(ObjectWrapper wrap);

    /// <summary>Returns one value per spreadsheet sub-column of a cell.</summary>
    public delegate string[] StringArrayValueGetter(ObjectWrapper wrap);

    /// <summary>Paints one cell; it fills the background itself.</summary>
    public delegate void ObjectWrapperPainter(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush);

    /// <summary>Raised when the user moves the selection to another row.</summary>
    public delegate void SELTEZASelectionChangedHandler();
}

namespace SELTEZA.General
{
}

namespace SELTEZA.Grid.Data
{
}
