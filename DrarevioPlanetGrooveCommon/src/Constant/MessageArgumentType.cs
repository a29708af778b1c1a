/*
 * Tags which typed value a ServerMessageArgument carries. ServerMessageArgument.GetValue switches
 * on this tag to pick the matching field, and each member also carries a StringValue type name.
 */
using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Common.Constant
{
    /* ------------------------------------------------------------
   * MessageArgumentType Enum
   * ------------------------------------------------------------ */
    public enum MessageArgumentType
    {
        [StringValue("")]
        UNKNOWN,
        /// <summary>
        /// GetValue has no case for NULL or UNKNOWN, so an argument tagged with either yields null.
        /// </summary>
        [StringValue("Null")]
        NULL,
        [StringValue("Enum")]
        ENUM,
        [StringValue("Boolean")]
        BOOLEAN,
        [StringValue("Byte")]
        BYTE,
        [StringValue("Short")]
        SHORT,
        [StringValue("Integer")]
        INTEGER,
        [StringValue("Long")]
        LONG,
        [StringValue("Float")]
        FLOAT,
        [StringValue("Double")]
        DOUBLE,
        [StringValue("Character")]
        CHARACTER,
        [StringValue("String")]
        STRING,
        [StringValue("DateTime")]
        DATETIME
    }
}
