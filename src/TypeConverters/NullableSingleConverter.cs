using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable float
    /// </summary>
    public class NullableSingleConverter : BaseTypeConverter<float?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;Single&gt;.</returns>
        public override float? ConvertFromString(string value) {
            // Null or empty input maps to null. float.Parse uses the current culture for the
            // decimal separator, so "1.5" may be rejected on some machines.
            return string.IsNullOrEmpty(value) ? (float?)null : float.Parse(value);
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
