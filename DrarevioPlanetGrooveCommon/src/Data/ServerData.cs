/*
 * Base for data objects that render themselves as text. The instance ToString reflects over the
 * runtime type's public properties and writes TypeName{Prop=value,...} using the short type name.
 * The static helpers write an array or list as [a,b,c] using each element's ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Drarevio.PlanetGroove.Common.Data
{
    public class ServerData
    {
        protected ServerData()
        {
        }

        public static string ToString<T>(T[] dataArray)
        {
            // The array is copied into a List so that the IList overload holds all the formatting.
            return ToString(new List<T>(dataArray));
        }

        public static string ToString<T>(IList<T> dataList)
        {
            var builder = new StringBuilder();
            builder.Append('[');
            // With an empty list lastIndex is -1 and the loop never runs, giving "[]"; for the
            // elements 1 and 2 a comma follows only index 0, giving "[1,2]".
            int lastIndex = dataList.Count - 1;
            for(int index = 0; index < dataList.Count; index++)
            {
                // ToString is called on each element directly, so a null element throws here
                // instead of printing.
                builder.Append(dataList[index].ToString());
                if(index < lastIndex)
                {
                    builder.Append(',');
                }
            }
            builder.Append(']');
            return builder.ToString();
        }

        public override string ToString()
        {
            Type dataType = GetType();
            var propertyDataArray = dataType.GetProperties();

            var builder = new StringBuilder(dataType.Name);

            // START STRING
            builder.Append('{');
            int lastIndex = propertyDataArray.Length - 1;
            for(int index = 0; index < propertyDataArray.Length; index++)
            {
                // Attribute Name
                builder.Append(propertyDataArray[index].Name);
                builder.Append('=');
                // Attribute Value
                builder.Append(propertyDataArray[index].GetValue(this, null));
                if(index < lastIndex)
                {
                    builder.Append(',');
                }
            }
            // END STRING
            builder.Append('}');

            return builder.ToString();
        }
    }
}
