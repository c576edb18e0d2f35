using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents an <see cref="UInt32"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class UInt32Converter : BaseTypeConverter<uint>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to an <see cref="UInt32"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns an <see cref="UInt32"/>.</returns>
        public override uint ConvertFromString(string value)
        {
            // Null or empty text yields zero. A negative number, or one above 4294967295, makes
            // UInt32.Parse throw.
            if (string.IsNullOrEmpty(value)) return 0;
            return UInt32.Parse(value);
        }

        /// <summary>
        /// Converts the given <see cref="UInt32"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A <see cref="UInt32"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
