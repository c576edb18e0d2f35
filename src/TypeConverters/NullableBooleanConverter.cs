using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable bool
    /// </summary>
    public class NullableBooleanConverter : BaseTypeConverter<bool?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;Boolean&gt;.</returns>
        public override bool? ConvertFromString(string value) {
            // Null or empty input maps to null. bool.Parse accepts "true" or "false" in any case,
            // but not "1", "0" or "yes".
            return string.IsNullOrEmpty(value) ? (bool?)null : bool.Parse(value);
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
