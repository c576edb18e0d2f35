/*
 * Converts between strings and single char values.
 */
using System;

namespace Cmd.TypeConverters
{
    public class CharConverter : BaseTypeConverter<char>
    {
        public override char ConvertFromString(string value)
        {
            // A null or empty string gives the zero char instead of an exception.
            if (String.IsNullOrEmpty(value))
            {
                return '\x0000';
            }
            // Char.Parse throws when the string is longer than one character.
            return Char.Parse(value);
        }

        public override string ConvertToString(object value)
        {
            if (value == null)
            {
                // A null value stays null instead of failing.
                return null;
            }
            return value.ToString();
        }
    }
}
