using System;

namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents a <see cref="Single"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class SingleConverter : BaseTypeConverter<Single>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="Single"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="Single"/>.</returns>
        public override float ConvertFromString(string value)
        {
            // Null or empty text yields zero. Other text is parsed with the current culture, so
            // the decimal separator depends on the machine's settings.
            if (string.IsNullOrEmpty(value)) return 0;
            return Single.Parse(value);
        }

        /// <summary>
        /// Converts the given <see cref="Single"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A <see cref="Single"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
