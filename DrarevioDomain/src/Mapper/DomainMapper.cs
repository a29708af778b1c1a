using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Drarevio.Domain.Common;
using LitJson;

namespace Drarevio.Domain.Mapper
{
	/// <summary>
	/// Reads server replies into domain objects and writes request data as JSON. A wrapped text is
	/// header + value + "}", e.g. {"CountryWrapper":[...]} under the header {"CountryWrapper":.
	/// Inside the value, an object {"Name": inner} whose opening is one of the nested headers
	/// stands for inner; the writer wraps nested data whose class a nested header names the same
	/// way. Enums travel as their StringValue, else their CharValue, else their member name, and
	/// dates as ISO 8601 text.
	/// </summary>
	public static class DomainMapper
	{
		private const string WRAP_END = "}";
		private const string DATE_FORMAT = "o";

		#region parse method
		/// <summary>
		/// Reads the value under the header as T. With no header the text is the bare value.
		/// </summary>
		public static T ParseObject<T>(string json, string header = null, string[] nestedHeaders = null)
		{
			return (T)Parse(json, header, nestedHeaders, typeof(T));
		}

		/// <summary>
		/// Reads the array under the header as a list of T.
		/// </summary>
		public static IList<T> ParseList<T>(string json, string header = null, string[] nestedHeaders = null)
		{
			return (IList<T>)Parse(json, header, nestedHeaders, typeof(List<T>));
		}

		private static object Parse(string json, string header, string[] nestedHeaders, Type type)
		{
			string value = Unwrap(json, header);
			JsonData node;
			try
			{
				// LitJson reads only an object or an array at the top, so the value is read as the
				// one item of an array; a bare value such as true reads the same way.
				JsonData holder = JsonMapper.ToObject("[" + value + "]");
				if(holder.Count != 1)
				{
					throw new DomainException(string.Format("Data <{0}> is not one value", value));
				}
				node = holder[0];
			}
			catch(JsonException e)
			{
				throw new DomainException(string.Format("Data <{0}> is not JSON", value), e);
			}
			return ToValue(node, type, nestedHeaders);
		}

		private static string Unwrap(string json, string header)
		{
			if(json == null)
			{
				throw new DomainException("No data to parse");
			}
			if(string.IsNullOrEmpty(header))
			{
				return json;
			}
			string text = json.Trim();
			if(!text.StartsWith(header, StringComparison.Ordinal) || !text.EndsWith(WRAP_END, StringComparison.Ordinal)
				|| text.Length < header.Length + WRAP_END.Length)
			{
				throw new DomainException(string.Format("Data <{0}> is not wrapped in <{1}>", json, header));
			}
			return text.Substring(header.Length, text.Length - header.Length - WRAP_END.Length);
		}

		/// <summary>
		/// An object with one member whose name a nested header opens, {"Name": inner}, stands for
		/// inner.
		/// </summary>
		private static JsonData Unnest(JsonData node, string[] nestedHeaders)
		{
			if(node != null && nestedHeaders != null && node.IsObject && node.Count == 1)
			{
				foreach(string key in node.Keys)
				{
					if(Array.IndexOf(nestedHeaders, GetHeader(key)) >= 0)
					{
						return node[key];
					}
				}
			}
			return node;
		}

		private static object ToValue(JsonData node, Type type, string[] nestedHeaders)
		{
			node = Unnest(node, nestedHeaders);
			if(node == null)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}

			Type nullableType = Nullable.GetUnderlyingType(type);
			if(nullableType != null)
			{
				return ToValue(node, nullableType, nestedHeaders);
			}

			try
			{
				if(type == typeof(string))
				{
					return ToText(node, type);
				}
				if(type == typeof(bool))
				{
					if(node.IsBoolean)
					{
						return (bool)node;
					}
				}
				else if(type == typeof(char))
				{
					string text = ToText(node, type);
					if(text.Length == 1)
					{
						return text[0];
					}
				}
				else if(type.IsEnum)
				{
					return ToEnum(ToText(node, type), type);
				}
				else if(type == typeof(DateTime))
				{
					return DateTime.Parse(ToText(node, type), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				}
				else if(type.IsPrimitive || type == typeof(decimal))
				{
					return ToNumber(node, type);
				}
				else if(type.IsArray && node.IsArray)
				{
					Type itemType = type.GetElementType();
					Array array = Array.CreateInstance(itemType, node.Count);
					for(int index = 0; index < node.Count; index++)
					{
						array.SetValue(ToValue(node[index], itemType, nestedHeaders), index);
					}
					return array;
				}
				else if(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && node.IsArray)
				{
					IList list = (IList)Activator.CreateInstance(type);
					Type itemType = type.GetGenericArguments()[0];
					for(int index = 0; index < node.Count; index++)
					{
						list.Add(ToValue(node[index], itemType, nestedHeaders));
					}
					return list;
				}
				else if(node.IsObject && type.IsClass && !typeof(IEnumerable).IsAssignableFrom(type))
				{
					return ToObject(node, type, nestedHeaders);
				}
			}
			catch(DomainException)
			{
				throw;
			}
			catch(Exception e)
			{
				throw Mismatch(node, type, e);
			}
			throw Mismatch(node, type, null);
		}

		/// <summary>
		/// Fills the public settable properties by name; a getter may be private. Members the type
		/// lacks are passed over.
		/// </summary>
		private static object ToObject(JsonData node, Type type, string[] nestedHeaders)
		{
			object result = Activator.CreateInstance(type, true);
			foreach(string key in node.Keys)
			{
				PropertyInfo property = type.GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
				MethodInfo setter = property != null ? property.GetSetMethod() : null;
				if(setter != null)
				{
					setter.Invoke(result, new object[] { ToValue(node[key], property.PropertyType, nestedHeaders) });
				}
			}
			return result;
		}

		private static string ToText(JsonData node, Type type)
		{
			if(!node.IsString)
			{
				throw Mismatch(node, type, null);
			}
			return (string)node;
		}

		private static object ToNumber(JsonData node, Type type)
		{
			object number;
			if(node.IsInt)
			{
				number = (int)node;
			}
			else if(node.IsLong)
			{
				number = (long)node;
			}
			else if(node.IsDouble && (type == typeof(float) || type == typeof(double) || type == typeof(decimal)))
			{
				number = (double)node;
			}
			else
			{
				throw Mismatch(node, type, null);
			}
			return Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
		}

		private static DomainException Mismatch(JsonData node, Type type, Exception cause)
		{
			return new DomainException(string.Format("Data <{0}> does not fit <{1}>", node.ToJson(), type.Name), cause);
		}

		private static object ToEnum(string text, Type type)
		{
			foreach(FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				Enum member = (Enum)field.GetValue(null);
				if(GetEnumText(member) == text)
				{
					return member;
				}
			}
			throw new DomainException(string.Format("Data <{0}> is no member of <{1}>", text, type.Name));
		}
		#endregion parse method

		#region convert method
		/// <summary>
		/// Writes the public properties of data as JSON under the header, e.g.
		/// {"InventoryData":{"type":"APRAN","product":7,"quantity":2}}.
		/// </summary>
		public static string ToJson(object data, string header = null, string[] nestedHeaders = null)
		{
			if(data == null)
			{
				throw new DomainException("No data to convert");
			}

			var builder = new StringBuilder();
			try
			{
				WriteValue(new JsonWriter(builder), data, nestedHeaders);
			}
			catch(DomainException)
			{
				throw;
			}
			catch(Exception e)
			{
				throw new DomainException(string.Format("Cannot convert <{0}>", data), e);
			}
			return string.IsNullOrEmpty(header) ? builder.ToString() : header + builder + WRAP_END;
		}

		/// <summary>
		/// Writes the list as a JSON array under the header, e.g. {"String":["a","b"]}.
		/// </summary>
		public static string ToJsonList<T>(IList<T> list, string header = null, string[] nestedHeaders = null)
		{
			return ToJson(list, header, nestedHeaders);
		}

		private static void WriteValue(JsonWriter writer, object value, string[] nestedHeaders)
		{
			if(value == null)
			{
				writer.Write((string)null);
			}
			else if(value is string)
			{
				writer.Write((string)value);
			}
			else if(value is bool)
			{
				writer.Write((bool)value);
			}
			else if(value is char)
			{
				writer.Write(value.ToString());
			}
			else if(value is Enum)
			{
				writer.Write(GetEnumText((Enum)value));
			}
			else if(value is DateTime)
			{
				writer.Write(((DateTime)value).ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
			}
			else if(value.GetType().IsPrimitive || value is decimal)
			{
				// Decimal keeps a float's short form, so 0.1f is written 0.1.
				writer.Write(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
			}
			else if(value is IEnumerable)
			{
				writer.WriteArrayStart();
				foreach(object item in (IEnumerable)value)
				{
					WriteValue(writer, item, nestedHeaders);
				}
				writer.WriteArrayEnd();
			}
			else
			{
				WriteObject(writer, value, nestedHeaders);
			}
		}

		private static void WriteObject(JsonWriter writer, object value, string[] nestedHeaders)
		{
			string name = value.GetType().Name;
			bool isWrapped = nestedHeaders != null && Array.IndexOf(nestedHeaders, GetHeader(name)) >= 0;
			if(isWrapped)
			{
				writer.WriteObjectStart();
				writer.WritePropertyName(name);
			}

			writer.WriteObjectStart();
			foreach(PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if(property.GetGetMethod() != null && property.GetIndexParameters().Length == 0)
				{
					writer.WritePropertyName(property.Name);
					WriteValue(writer, property.GetValue(value, null), nestedHeaders);
				}
			}
			writer.WriteObjectEnd();

			if(isWrapped)
			{
				writer.WriteObjectEnd();
			}
		}
		#endregion convert method

		private static string GetHeader(string name)
		{
			return "{\"" + name + "\":";
		}

		private static string GetEnumText(Enum value)
		{
			string text = value.GetStringValue();
			if(text != null)
			{
				return text;
			}
			char character = value.GetCharValue();
			return character != default(char) ? character.ToString() : value.ToString();
		}
	}
}
