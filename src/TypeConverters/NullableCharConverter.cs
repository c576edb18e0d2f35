using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable char
    /// </summary>
    public class NullableCharConverter : BaseTypeConverter<char?> {
        #region Inherited


        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;char&gt;.</returns>
        public override char? ConvertFromString(string value) {
            // Null or empty input maps to null. char.Parse needs exactly one character, so "ab"
            // throws FormatException.
            return string.IsNullOrEmpty(value) ? (char?)null : char.Parse(value);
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
