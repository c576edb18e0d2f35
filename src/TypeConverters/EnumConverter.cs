using System;
namespace Cmd.TypeConverters {

    /// <summary>
    /// A type converter to and from enumerations
    /// </summary>
    public class EnumConverter : ITypeConverter {
        #region Properties

        /// <summary>
        /// Gets the type of the base type.
        /// </summary>
        /// <value>The type of the base type.</value>
        public Type BaseType { get; private set; }

        #endregion

        #region Constructor

        #region EnumConverter()

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumConverter"/> class.
        /// </summary>
        /// <param name="enumType">Type of the enum.</param>
        public EnumConverter(Type enumType) {
            // The type is not checked here. Both conversions throw ArgumentException later if it
            // is not an enum.
            this.BaseType = enumType;
        }
        #endregion

        #endregion

        #region Inherited

        #region ConvertFromString()

        /// <summary>
        /// Converts the specified string to object
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <returns>
        /// An object value
        /// </returns>
        /// <exception cref="ArgumentException">T must be an enumerated type</exception>
        public object ConvertFromString(string value) {
            // The type check comes before the null check, so a non-enum type throws even for null
            // input. ConvertToString checks in the opposite order and returns null first.
            if(!this.BaseType.IsEnum) {
                throw new ArgumentException("T must be an enumerated type");
            }

            if(value == null) {
                return null;
            }
            
            // Matching ignores case, so "red" and "Red" give the same member. Enum.Parse also
            // accepts numeric text, and throws ArgumentException for an unknown name or for empty
            // text.
            return Enum.Parse(this.BaseType, value, true);
        }        
        #endregion

        #region ConvertToString()

        /// <summary>
        /// Converts the specified value to its string representation
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>
        /// A string representation of the value
        /// </returns>
        /// <exception cref="ArgumentException">T must be an enumerated type</exception>
        public string ConvertToString(object value) {
            if(value == null) {
                return null;
            }
            if(!this.BaseType.IsEnum) {
                throw new ArgumentException("T must be an enumerated type");
            }
            
            return value.ToString();
        }
        #endregion

        #endregion
    }
}
