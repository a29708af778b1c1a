/*
 * Four facing directions numbered 0 to 3 in the order south, west, north, east, plus UNKNOWN.
 */
namespace Drarevio.PlanetGroove.Common.Constant
{
    /* ------------------------------------------------------------
   * ItemRotation Enum
   * ------------------------------------------------------------ */
    public enum ItemRotation
    {
        /// <summary>
        /// UNKNOWN is set to -1, so default(ItemRotation), which is 0, is SOUTH rather than
        /// UNKNOWN.
        /// </summary>
        UNKNOWN = -1,
        SOUTH   = 0,
        WEST    = 1,
        NORTH   = 2,
        EAST    = 3
    }
}
