using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from long
    /// </summary>
    public class Int64Converter : BaseTypeConverter<long> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Int64.</returns>
        public override long ConvertFromString(string value) {
            // Null or empty input yields 0, so an absent value looks like an explicit 0.
            // long.Parse throws for non-numeric or out-of-range text.
            return string.IsNullOrEmpty(value) ? 0 : long.Parse(value);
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
