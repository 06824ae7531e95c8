using System;
using System.Reflection;
using System.Text;

namespace RALVIDOR.Cloud.ExtAPIDemo
{
    /// <summary>
    /// Text helpers shared across the tool.
    /// </summary>
    public static class HelperFunctions
    {
        /// <summary>
        /// UTF-8 bytes, then Base64: "ab" gives "YWI=". A null input throws.
        /// </summary>
        public static string Base64Encode(string inputString)
        {
            byte[] inputStringAsBytes = Encoding.UTF8.GetBytes(inputString);
            return Convert.ToBase64String(inputStringAsBytes);
        }

        /// <summary>
        /// Inverse of Base64Encode; text that is not valid Base64 throws FormatException.
        /// </summary>
        public static string Base64Decode(string encodedString)
        {
            byte[] encodedStringAsBytes = Convert.FromBase64String(encodedString);
            return Encoding.UTF8.GetString(encodedStringAsBytes);
        }

        // Handy deserializer
        public static string DeserializeObject<T>(this T source, string objectName = null, string indent = "\t") where T : class
        {
            // just a null check
            if (source == null)
            {
                // A null source yields no text at all, not even a name header.
                return string.Empty;
            }

            // Make sure to initialize default value of indent
            indent = indent == null ? string.Empty : indent;

            // Renders public instance properties as text lines in reflection order; nested objects
            // and list items recurse one tab deeper.
            StringBuilder builder = new StringBuilder();

            // iterate on the properties in the obj
            foreach (var property in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // handle the property
                DeserializeProperty(property, source, builder, indent);
            }

            // If an object name is provided, include it in output
            if (objectName != null)
            {
                // The header goes first though built last: objectName "Award" with indent "\t"
                // gives "+\tAward" above the "|" property lines.
                builder.Insert(0, "+" + indent + objectName + "\n");
            }

            return builder.ToString();
        }

        private static void DeserializeProperty(PropertyInfo property, object parent, StringBuilder builder, string indent)
        {
            // Each nesting level adds one tab to the incoming indent.
            string objectIndent = "\t";
            string propertyName = property.Name;
            object propertyValue = property.GetValue(parent, null);

            // Handle null
            if (propertyValue == null)
            {
                builder.AppendLine("|" + indent + propertyName + ": null");
                return;
            }

            // Handle value types and strings
            if (propertyValue.GetType().IsValueType ||
                propertyValue is string ||
                propertyValue is int)
            {
                // A nullable property holding a value arrives boxed as its underlying type, so it
                // prints here via ToString.
                builder.AppendLine($"|{indent}{propertyName}: {propertyValue}");
                return;
            }

            // Handle arrays
            if (propertyValue.GetType().IsArray || (propertyValue.GetType().IsGenericType && propertyValue is System.Collections.IEnumerable))
            {
                // Get type of value on the array
                Type type = propertyValue.GetType().IsArray
                    ? propertyValue.GetType().GetElementType()
                    : propertyValue.GetType().GetGenericArguments()[0];

                // For a generic collection the element type is its first type argument.
                builder.AppendLine("|" + indent + propertyName + ": [\n");

                // Handle arrays of primitives
                if (type == typeof(string) || type.IsPrimitive)
                {
                    foreach (var item in (propertyValue as System.Collections.IEnumerable))
                    {
                        // Strings and primitives are quoted one per line: a list of 1 and 2 prints
                        // '1' and '2'.
                        builder.AppendLine($"|{indent + objectIndent}'{item}'");
                    }
                }

                // handle arrays of objects
                else
                {
                    // call DeserializeObject on each item in the array with increased indent
                    foreach (var entry in (propertyValue as System.Collections.IEnumerable))
                    {
                        // Each item is labelled with its runtime type name rather than the
                        // property name.
                        builder.AppendLine(DeserializeObject<object>(entry, entry.GetType().Name, indent + objectIndent));
                    }
                }

                builder.AppendLine("|" + indent + "]");
                return;
            }

            // Otherwise assume sub object and just call the DeserializeObject method.
            builder.AppendLine(DeserializeObject(propertyValue, propertyName, indent + objectIndent));
        }
    }
}
