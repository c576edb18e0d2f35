using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Conversion to and from unsigned short
    /// </summary>
    public class UInt16Converter : BaseTypeConverter<ushort> {

        #region Inherited

        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.UInt16.</returns>
        public override ushort ConvertFromString(string value) {
            // Null or empty input yields 0, so an absent value cannot be told from an explicit 0.
            // ushort.Parse throws for negatives or values above 65535.
            return string.IsNullOrEmpty(value) ? (ushort)0 : ushort.Parse(value);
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
