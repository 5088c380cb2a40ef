// Stand-in for Excel (Microsoft.Office.Interop.Excel): the enum members the code uses, with the
// values the real ones have (the code mixes them with each other and with ints).
// Excel is a host program, not rebuilt here.
namespace Microsoft.Office.Interop.Excel
{
    public enum Constants
    {
        xlSolid = 1,
        xlContinuous = 1,
        xlCenterAcrossSelection = 7,
        xlLeft = -4131,
        xlRight = -4152,
        xlCenter = -4108
    }

    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlDouble = -4119
    }

    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlThin = 2,
        xlThick = 4,
        xlMedium = -4138
    }

    public enum XlBordersIndex
    {
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlInsideVertical = 11
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignLeft = -4131
    }

    public enum XlVAlign
    {
        xlVAlignTop = -4160
    }

    public enum XlFixedFormatType
    {
        xlTypePDF = 0
    }

    public enum XlPaperSize
    {
        xlPaperA4 = 9
    }

    public enum XlPageOrientation
    {
        xlPortrait = 1,
        xlLandscape = 2
    }
}
