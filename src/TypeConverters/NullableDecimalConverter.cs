using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable decimal
    /// </summary>
    public class NullableDecimalConverter : BaseTypeConverter<decimal?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;decimal&gt;.</returns>
        public override decimal? ConvertFromString(string value) {
            // Null or empty input maps to null. Otherwise decimal.Parse uses the current culture,
            // so whether "1.5" or "1,5" is accepted depends on the machine's settings.
            return string.IsNullOrEmpty(value) ? (decimal?)null : decimal.Parse(value);
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        public override string ConvertToString(object value) {
            return value == null ? null : value.ToString();
        }
        #endregion
    }
}
