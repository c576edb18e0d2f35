using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents a <see cref="Nullable{int}"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class NullableInt32Converter : BaseTypeConverter<int?>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="Nullable{int}"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="Nullable{int}"/>.</returns>
        public override int? ConvertFromString(string value)
        {
            // Null or empty text maps to null, which leaves the nullable property unset instead of
            // forcing it to zero.
            if (string.IsNullOrEmpty(value)) return null;
            return int.Parse(value);
        }

        /// <summary>
        /// Converts the given nullable Int32 to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A nullable <see cref="Int32"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            // A null value, meaning no number, gives back null instead of an empty string.
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
