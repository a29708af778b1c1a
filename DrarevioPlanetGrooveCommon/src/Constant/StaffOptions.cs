/*
 * Declares the StaffOrigin and StaffRole enums; each member carries a single CharValue character,
 * distinct within its enum, and the zero member (NONE or UNKNOWN) carries a space.
 */
using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Common.Constant
{
	/* ------------------------------------------------------------
   * StaffOrigin Enum
   * ------------------------------------------------------------ */
    public enum StaffOrigin
    {
        /// <summary>
        /// StaffOrigin starts at NONE rather than UNKNOWN, but it is likewise 0 and the default.
        /// </summary>
        [CharValue(' ')]
        NONE,
        [CharValue('P')]
        PLAYER,
        [CharValue('F')]
        FRIEND,
        [CharValue('S')]
        STUDIO
    }

	/* ------------------------------------------------------------
   * StaffRole Enum
   * ------------------------------------------------------------ */
    public enum StaffRole
    {
        [CharValue(' ')]
        UNKNOWN,
        [CharValue('D')]
        DANCE_INSTRUCTOR,
        [CharValue('A')]
        ATTENDANT,
        [CharValue('C')]
        CLEANER
    }
}
