using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents an <see cref="UInt64"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class UInt64Converter : BaseTypeConverter<ulong>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to an <see cref="UInt64"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns an <see cref="UInt64"/>.</returns>
        public override ulong ConvertFromString(string value)
        {
            // Null or empty text yields zero rather than an error, so an option given without a
            // value still sets the property.
            if (string.IsNullOrEmpty(value)) return 0;
            return ulong.Parse(value);
        }

        /// <summary>
        /// Converts the given <see cref="UInt64"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A <see cref="UInt64"/>.</param>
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
