/*
 * Lists the body slots an item can occupy, each tagged through StringValue with a short code.
 * UNKNOWN is declared first, so it is the enum's default value of 0.
 */
using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Common.Constant
{
	/* ------------------------------------------------------------
   * BodyPart Enum
   * ------------------------------------------------------------ */
    public enum BodyPart
    {
        [StringValue("")]
        UNKNOWN,
        [StringValue("hd")]
        HEAD,
        [StringValue("fa")]
        FACE,
        [StringValue("tp")]
        TOP,
        [StringValue("bt")]
        BOTTOM,
        [StringValue("sh")]
        SHOES,
        [StringValue("ey")]
        EYE_ACCESSORY,
        [StringValue("er")]
        EAR_ACCESSORY,
        [StringValue("ba")]
        BODY_ACCESSORY,
        [StringValue("ha")]
        HAND_ACCESSORY
    }
}
