using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents an <see cref="SByte"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class SByteConverter : BaseTypeConverter<sbyte>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="SByte"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="SByte"/>.</returns>
        public override sbyte ConvertFromString(string value)
        {
            // Null or empty text yields zero. Text outside -128..127 makes sbyte.Parse throw an
            // OverflowException.
            if (string.IsNullOrEmpty(value)) return 0;
            return sbyte.Parse(value);
        }

        /// <summary>
        /// Converts the given <see cref="SByte"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A <see cref="SByte"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
