using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from integer
    /// </summary>
    public class Int32Converter : BaseTypeConverter<int> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Int32.</returns>
        public override int ConvertFromString(string value) {
            // Null or empty input yields 0, so an absent value looks like an explicit 0. int.Parse
            // throws for non-numeric or out-of-range text.
            return string.IsNullOrEmpty(value) ? 0 : int.Parse(value);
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
