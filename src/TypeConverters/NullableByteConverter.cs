using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from nullable byte
    /// </summary>
    public class NullableByteConverter : BaseTypeConverter<byte?> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Nullable&lt;byte&gt;.</returns>
        public override byte? ConvertFromString(string value) {
            // Null or empty input maps to null rather than 0. Other text goes to byte.Parse, which
            // throws for non-numeric text or values outside 0 to 255.
            return string.IsNullOrEmpty(value) ? (byte?)null : byte.Parse(value);            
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
