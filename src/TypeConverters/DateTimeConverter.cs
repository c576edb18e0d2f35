using System;
using System.Linq;
namespace Cmd.TypeConverters {
    /// <summary>
    /// Conversion to and from DateTime type
    /// </summary>
    public class DateTimeConverter : BaseTypeConverter<DateTime> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.DateTime.</returns>
        public override DateTime ConvertFromString(string value) {
            // Null or empty input yields default(DateTime), the minimum value. DateTime.Parse
            // reads other text using the current culture's date order.
            return string.IsNullOrEmpty(value) ? new DateTime() : DateTime.Parse(value);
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
