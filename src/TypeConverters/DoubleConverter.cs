using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// A conversion to and from double
    /// </summary>
    public class DoubleConverter : BaseTypeConverter<double> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Double.</returns>
        public override double ConvertFromString(string value) {
            // Null or empty input yields 0. double.Parse uses the current culture, so the accepted
            // decimal separator varies with the machine's settings.
            return string.IsNullOrEmpty(value) ? 0 : double.Parse(value);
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
