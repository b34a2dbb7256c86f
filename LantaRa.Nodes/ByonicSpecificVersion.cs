/*
 * Lists three version levels, whose integer values run 0, 1 and 2 in declared order.
 */
namespace LantaRa.Nodes
{
    public enum ByonicSpecificVersion
    {
        vLowest,
        v2dot9,
        v4dot1
    }
}
