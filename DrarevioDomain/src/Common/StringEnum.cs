using System;
using System.Reflection;

namespace Drarevio.Domain.Common
{
	/// <summary>
	/// The text an enum member travels as, e.g. [StringValue("APRAN")] APPEARANCE.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class StringValueAttribute : Attribute
	{
		public string Value { get; private set; }

		public StringValueAttribute(string value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Reads the StringValue of an enum member, as StringEnum.GetStringValue(value) or
	/// value.GetStringValue(). A member without the attribute gives null.
	/// </summary>
	public static class StringEnum
	{
		public static string GetStringValue(this Enum value)
		{
			StringValueAttribute attribute = EnumAttribute.Get<StringValueAttribute>(value);
			return attribute != null ? attribute.Value : null;
		}
	}

	internal static class EnumAttribute
	{
		/// <summary>
		/// The attribute on the member that holds the value, or null for a value that is no member.
		/// </summary>
		internal static T Get<T>(Enum value) where T : Attribute
		{
			FieldInfo field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
			return field != null ? field.GetCustomAttribute<T>(false) : null;
		}
	}
}
