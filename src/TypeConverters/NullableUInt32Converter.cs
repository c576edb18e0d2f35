using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable uint type
    /// </summary>
    public class NullableUInt32Converter : BaseTypeConverter<uint?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;uint&gt;.</returns>
        public override uint? ConvertFromString(string value) {
            // Null or empty input maps to null rather than 0. uint.Parse throws for negative text
            // such as "-1" and for non-numeric input.
            return string.IsNullOrEmpty(value) ? (uint?)null : uint.Parse(value);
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
