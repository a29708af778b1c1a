/*
 * Base for domain objects, with protected helpers that let subclasses build null-tolerant Equals
 * and GetHashCode from their fields, plus a reflective ToString. List equality compares elements
 * in order, while list and array hashes sum the element hashes; equal lists therefore always hash
 * alike. The file also holds ServerMessageArgument, a tagged value whose type field picks which of
 * its write-only value properties GetValue returns.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Drarevio.PlanetGroove.Common.Domain
{
    public class ServerDomain
    {
        protected ServerDomain()
        {
        }

        // ------------------------------------------------------
        // EQUALS Method
        // ------------------------------------------------------
        protected bool Equals<T>(IList<T> thisList, IList<T> thatList)
        {
            if((thisList == null && thatList == null) ||            // Objects are null
               thisList == thatList)                                // Reference same object
            {
                return true;
            }

            // Both-null and same-reference cases returned above, so here exactly one side is null.
            if(thisList == null || thatList == null)
            {
                return false;
            }

            // Unequal counts mean unequal lists; this check also keeps the indexed loop within
            // thatList's bounds.
            if(thisList.Count != thatList.Count)
            {
                return false;
            }

            for(int index = 0; index < thisList.Count; index++)
            {
                // Elements match when both are null or when this side's Equals accepts the other;
                // a null only on this side falls through to return false.
                if(thisList[index] == null && thatList[index] == null)
                {
                    continue;
                }

                if(thisList[index] != null)
                {
                    if(thisList[index].Equals(thatList[index]))
                    {
                        continue;
                    }
                }
                
                return false;
            }

            return true;
        }

        /// <summary>
        /// Two nulls are equal; otherwise the result is thisObject.Equals(thatObject), and a null
        /// thisObject is unequal to any non-null thatObject.
        /// </summary>
        protected bool Equals<T>(T thisObject, T thatObject)
        {
            if(thisObject == null && thatObject == null)
            {
                return true;
            }

            return thisObject != null && thisObject.Equals(thatObject);
        }

        // ------------------------------------------------------
        // HASHCODE Method
        // ------------------------------------------------------
        protected int GetHashCode<T>(IList<T> thisList)
        {
            // The hash is the sum of non-null element hashes, so order is ignored and nulls add 0;
            // elements hashing to 3, null and 5 give 8, and a null or empty list gives 0.
            int hash = 0;
            if(thisList != null)
            {
                for(int index = 0; index < thisList.Count; index++)
                {
                    if(thisList[index] != null)
                    {
                        hash += thisList[index].GetHashCode();
                    }
                }
            }
            return hash;
        }

        /// <summary>
        /// Same summing as the IList overload, so an array and a list holding the same elements
        /// hash alike.
        /// </summary>
        protected int GetHashCode<T>(T[] thisList)
        {
            int hash = 0;
            if(thisList != null)
            {
                for(int index = 0; index < thisList.Length; index++)
                {
                    if(thisList[index] != null)
                    {
                        hash += thisList[index].GetHashCode();
                    }
                }
            }
            return hash;
        }
        
        protected int GetHashCode<T>(T thisObject)
        {
            // Null hashes to 0, matching Equals treating two nulls as equal.
            return thisObject != null ? thisObject.GetHashCode() : 0;
        }

        // ------------------------------------------------------
        // TOSTRING Method
        // ------------------------------------------------------
        public override string ToString()
        {
            Type entityType = GetType();
            PropertyInfo[] propertyArray = entityType.GetProperties();

            // base.ToString() is object.ToString, which gives the namespace-qualified type name,
            // so this prints Namespace.Type{A=1,B=2} where ServerData prints only the short name.
            var builder = new StringBuilder(base.ToString());

            // START STRING
            builder.Append('{');
            for(int index = 0; index < propertyArray.Length; index++)
            {
                // Attribute Name
                builder.Append(propertyArray[index].Name);
                builder.Append('=');
                // Attribute Value
                builder.Append(propertyArray[index].GetValue(this, null));
                if(index < propertyArray.Length - 1)
                {
                    builder.Append(',');
                }
            }
            // END STRING
            builder.Append('}');

            return builder.ToString();
        }
    }

    /// <summary>
    /// Holds one typed argument. The type field says which of the eleven value properties is
    /// meaningful; setters are public but getters private, so values go in through the properties
    /// and come out only through GetValue.
    /// </summary>
    public sealed class ServerMessageArgument
    {
        public Constant.MessageArgumentType type { get; set; }

        /// <summary>
        /// Enum arguments are held as a string, not as an enum value.
        /// </summary>
        public string valueEnum { private get; set; }
        public bool valueBoolean { private get; set; }
        public byte valueByte { private get; set; }
        public short valueShort { private get; set; }
        public int valueInteger { private get; set; }
        public long valueLong { private get; set; }
        public float valueFloat { private get; set; }
        public double valueDouble { private get; set; }
        public char valueCharacter { private get; set; }
        public string valueString { private get; set; }
        /// <summary>
        /// Nullable, so a DATETIME argument whose date was never set returns null from GetValue.
        /// </summary>
        public DateTime? valueDateTime { private get; set; }

        public ServerMessageArgument()
        {
        }

        public object GetValue()
        {
            // Value-type fields come back boxed. type defaults to UNKNOWN, so GetValue returns
            // null until type is set, and it returns the field matching type even if a different
            // field was the one filled.
            switch(type)
            {
                case Constant.MessageArgumentType.ENUM:
                    return valueEnum;
                case Constant.MessageArgumentType.BOOLEAN:
                    return valueBoolean;
                case Constant.MessageArgumentType.BYTE:
                    return valueByte;
                case Constant.MessageArgumentType.SHORT:
                    return valueShort;
                case Constant.MessageArgumentType.INTEGER:
                    return valueInteger;
                case Constant.MessageArgumentType.LONG:
                    return valueLong;
                case Constant.MessageArgumentType.FLOAT:
                    return valueFloat;
                case Constant.MessageArgumentType.DOUBLE:
                    return valueDouble;
                case Constant.MessageArgumentType.CHARACTER:
                    return valueCharacter;
                case Constant.MessageArgumentType.STRING:
                    return valueString;
                case Constant.MessageArgumentType.DATETIME:
                    return valueDateTime;
            }
            return null;
        }
    }
}
