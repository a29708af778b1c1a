using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

namespace System
{
	public static class EnumExtensions
	{
		public static string Name<T>(this T value)
		{
			return Enum.GetName(typeof(T), value);
		}

		public static string GetDescription<T>(this T value) where T : struct, IConvertible
		{
			// A null result means the field has no DescriptionAttribute; the fallback then yields
			// "TypeName.Member".
			var retval = value.GetDescriptionOrNull();
			if (retval != null)
			{
				return retval;
			}
			return string.Format("{0}.{1}", value.GetType().Name, value.ToString());
		}

		public static string GetDescriptionOrNull<T>(this T value) where T : struct, IConvertible
		{
			// GetField returns null when value is not a named member (a combined flags value or an
			// undefined number); such a value has no description.
			FieldInfo field = typeof(T).GetField(value.ToString());
			DescriptionAttribute attr = field == null ? null : Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute), false) as DescriptionAttribute;
			if (attr != null)
			{
				return attr.Description;
			}
			return null;
		}

		public static S GetCustomAttribute<T, S>(this T value) where T : struct, IConvertible where S : Attribute
		{
			// Only attributes declared directly on the enum field are searched; the first one
			// assignable to S wins. A value that is not a named member has none.
			FieldInfo field = typeof(T).GetField(value.ToString());
			Attribute[] attrArray = field == null ? new Attribute[0] : Attribute.GetCustomAttributes(field, typeof(Attribute), false);
			foreach (var attr in attrArray)
			{
				if( attr is S )
					return attr as S;
			}
			return null;
		}

		public static Descriptor GetDescriptor<EnumType>(this EnumType value) where EnumType : struct, IConvertible
		{
			FieldInfo field = typeof(EnumType).GetField(value.ToString());
			Attribute[] attrArray = field == null ? new Attribute[0] : Attribute.GetCustomAttributes(field, typeof(Attribute), false);
			return attrArray.FirstOrDefault(attribute => attribute is Descriptor) as Descriptor;
		}

		public static List<Descriptor> GetAllDescriptor<EnumType>(this EnumType value) where EnumType : struct, IConvertible
		{
			// Only Descriptor attributes are read, so other attributes on the field are skipped; a
			// value that is not a named member has none.
			FieldInfo field = typeof(EnumType).GetField(value.ToString());
			Attribute[] attrArray = field == null ? new Attribute[0] : Attribute.GetCustomAttributes(field, typeof(Descriptor), true);
			List<Descriptor> list = new List<Descriptor>(attrArray.Length);
			foreach (var attr in attrArray)
			{
				list.Add((Descriptor)attr);
			}
			return list;
		}


	}

	public static class StringExtensions
	{
		public static EnumType ToEnum<EnumType>(string valueString)
		{
			// Matching is case-sensitive; an unknown name throws ArgumentException and a null
			// string throws ArgumentNullException.
			return (EnumType)Enum.Parse(typeof(EnumType), valueString);
		}
	}

}
