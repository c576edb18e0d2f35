using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable unsigned long
    /// </summary>
    public class NullableUInt64Converter : BaseTypeConverter<ulong?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;System.UInt64&gt;.</returns>
        public override ulong? ConvertFromString(string value) {
            // Null or empty input maps to null rather than 0. ulong.Parse throws for negative text
            // such as "-1" and for non-numeric input.
            return string.IsNullOrEmpty(value) ? (ulong?)null : ulong.Parse(value);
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
