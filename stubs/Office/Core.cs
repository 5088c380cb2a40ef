// Stand-in for the Office core types (Microsoft.Office.Core) that Excel/Outlook interop code
// uses. Excel and Outlook are host programs, not rebuilt here; only the members the code calls.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1
    }
}
