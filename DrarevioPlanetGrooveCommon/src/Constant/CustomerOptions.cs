/*
 * Declares the CustomerType and Gender enums: CustomerType members carry distinct three-letter
 * StringValue codes and Gender members single CharValue letters, with each zero-valued UNKNOWN
 * getting an empty string or a space.
 */
using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Common.Constant
{
    /* ------------------------------------------------------------
   * CustomerType Enum
   * ------------------------------------------------------------ */
    public enum CustomerType
    {
        [StringValue("")]
        UNKNOWN,
        [StringValue("DAN")]
        DANCER,
        [StringValue("FUN")]
        FUN_SEEKER,
        [StringValue("SLK")]
        SLACKER
    }


	/* ------------------------------------------------------------
   * Gender Enum
   * ------------------------------------------------------------ */
    public enum Gender
    {
        [CharValue(' ')]
        UNKNOWN,
        /// <summary>
        /// UNISEX is its own member with 'U', distinct from UNKNOWN's space.
        /// </summary>
        [CharValue('U')]
        UNISEX,
        [CharValue('M')]
        MALE,
        [CharValue('F')]
        FEMALE
    }
}
