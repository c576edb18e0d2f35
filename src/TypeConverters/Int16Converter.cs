using System;

namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents an <see cref="Int16"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class Int16Converter : BaseTypeConverter<short>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="Int16"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="Int16"/>.</returns>
        public override short ConvertFromString(string value)
        {
            // Null or empty text yields zero. Text outside -32768..32767 makes Int16.Parse throw
            // an OverflowException.
            if (string.IsNullOrEmpty(value)) return 0;
            return Int16.Parse(value);
        }

        /// <summary>
        /// Converts the given <see cref="Int16"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A <see cref="Int16"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            // A null input gives back null instead of throwing. Any other value is formatted with
            // its own ToString.
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
