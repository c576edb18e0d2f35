using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents a <see cref="Nullable{double}"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class NullableDoubleConverter : BaseTypeConverter<double?>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="Nullable{double}"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="Nullable{double}"/>.</returns>
        public override double? ConvertFromString(string value)
        {
            // Null or empty text maps to null, so a missing value is kept apart from an explicit
            // zero.
            if (string.IsNullOrEmpty(value)) return null;
            return double.Parse(value);
        }

        /// <summary>
        /// Converts the given nullable <see cref="Double"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A nullable <see cref="Double"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            // A null value gives back null. Any other value is formatted with the current
            // culture's ToString.
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
