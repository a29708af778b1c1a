using System;

namespace Drarevio.Domain.Common
{
	/// <summary>
	/// The single character an enum member travels as, e.g. [CharValue('M')] MALE.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class CharValueAttribute : Attribute
	{
		public char Value { get; private set; }

		public CharValueAttribute(char value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Reads the CharValue of an enum member, as CharEnum.GetCharValue(value) or
	/// value.GetCharValue(). A member without the attribute gives '\0'.
	/// </summary>
	public static class CharEnum
	{
		public static char GetCharValue(this Enum value)
		{
			CharValueAttribute attribute = EnumAttribute.Get<CharValueAttribute>(value);
			return attribute != null ? attribute.Value : default(char);
		}
	}
}
