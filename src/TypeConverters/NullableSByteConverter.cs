using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable sbyte
    /// </summary>
    public class NullableSByteConverter : BaseTypeConverter<sbyte?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;sbyte&gt;.</returns>
        public override sbyte? ConvertFromString(string value) {
            // Null or empty input maps to null rather than 0. Other text goes to sbyte.Parse,
            // which throws for non-numeric text or values outside -128 to 127.
            return string.IsNullOrEmpty(value) ? (sbyte?)null : sbyte.Parse(value);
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
