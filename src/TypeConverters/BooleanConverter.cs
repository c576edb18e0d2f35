using System;


namespace Cmd.TypeConverters
{
    /// <summary>
    /// Represents a <see cref="bool"/> <see cref="ITypeConverter"/>.
    /// </summary>
    public class BooleanConverter : BaseTypeConverter<bool>
    {
        #region ITypeConverter implementation

        /// <summary>
        /// Converts the given <see cref="String"/> to a <see cref="Boolean"/>.
        /// </summary>
        /// <param name="value">A <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="Boolean"/> or <value>false</value>.</returns>
        public override bool ConvertFromString(string value)
        {
            // Null or empty text gives false. Otherwise only "true" or "false" is accepted, in any
            // letter case, and anything else throws.
            if (string.IsNullOrEmpty(value)) return false;
            return Boolean.Parse(value);
        }

        /// <summary>
        /// Converts the given <see cref="Boolean"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">A <see cref="Boolean"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public override string ConvertToString(object value)
        {
            // A null input gives back null. Otherwise the output is "True" or "False".
            if (value == null) return null;
            return value.ToString();
        }

        #endregion
    }
}
