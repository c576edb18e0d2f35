using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable long type
    /// </summary>
    public class NullableInt64Converter : BaseTypeConverter<long?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;long&gt;.</returns>
        public override long? ConvertFromString(string value) {
            // Null or empty input maps to null rather than 0. long.Parse throws for non-numeric
            // text or values outside the long range.
            return string.IsNullOrEmpty(value) ? (long?)null : long.Parse(value);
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
