using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// Type converter to and from byte
    /// </summary>
    public class ByteConverter : BaseTypeConverter<byte> {

        #region Inherited
        /// <summary>
        /// Converts the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Byte.</returns>
        public override byte ConvertFromString(string value) {
            // Null or empty input yields 0, so an absent value is indistinguishable from 0.
            // byte.Parse throws for values above 255 or for negatives.
            return string.IsNullOrEmpty(value) ? (byte)0 : byte.Parse(value);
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
