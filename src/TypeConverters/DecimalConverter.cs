using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from decimal type
    /// </summary>
    public class DecimalConverter : BaseTypeConverter<decimal> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Decimal.</returns>
        public override decimal ConvertFromString(string value) {
            // Null or empty input yields 0. decimal.Parse uses the current culture, so the
            // accepted decimal separator depends on the machine's settings.
            return string.IsNullOrEmpty(value) ? new decimal(0) : decimal.Parse(value);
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
