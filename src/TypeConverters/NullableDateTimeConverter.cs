using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents a <see cref="Nullable{DateTime}"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class NullableDateTimeConverter : BaseTypeConverter<DateTime?>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="Nullable{DateTime}"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="Nullable{DateTime}"/>.</returns>
        public override DateTime? ConvertFromString(string value)
        {
            // Null or empty text maps to null. Any other text goes to DateTime.Parse, which uses
            // the current culture and throws on text it cannot read.
            if (string.IsNullOrEmpty(value)) return null;
            return DateTime.Parse(value);
        }

        /// <summary>
        /// Converts the given nullable <see cref="DateTime"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A nullable <see cref="DateTime"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            // A null value gives back null. Any other value is formatted with DateTime's ToString
            // for the current culture.
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
