/*
 * Declares the internal partial class's empty constructor; its designer half holds the components
 * container.
 */
namespace SELTEZA.Grid
{
    internal partial class SELTEZAColumnStlye
    {
        public SELTEZAColumnStlye()
        {
        }
    }
}
