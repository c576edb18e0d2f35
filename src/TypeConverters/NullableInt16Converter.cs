using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents a <see cref="Nullable{Int16}"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class NullableInt16Converter : BaseTypeConverter<Int16?>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="Nullable{Int16}"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="Nullable{Int16}"/>.</returns>
        public override Int16? ConvertFromString(string value)
        {
            // Null or empty text maps to null. Text outside -32768..32767 makes Int16.Parse throw.
            if (string.IsNullOrEmpty(value)) return null;
            return Int16.Parse(value);
        }

        /// <summary>
        /// Converts the given nullable <see cref="Int16"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A nullable <see cref="Int16"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            // A null value gives back null instead of an empty string.
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
