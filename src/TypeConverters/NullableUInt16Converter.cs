using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from null unsigned short
    /// </summary>
    public class NullableUInt16Converter : BaseTypeConverter<ushort?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;ushort&gt;.</returns>
        public override ushort? ConvertFromString(string value) {
            // Null or empty input maps to null rather than 0. ushort.Parse throws for negatives,
            // for values above 65535 and for non-numeric text.
            return string.IsNullOrEmpty(value) ? (ushort?)null : ushort.Parse(value);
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
