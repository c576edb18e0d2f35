using System;
using System.Collections.Generic;
using System.Linq;
namespace Cmd.TypeConverters {
    /// <summary>
    /// A type converter to arrays
    /// </summary>
    public class ArrayConverter : ITypeConverter {

        #region Properties

        #region BaseType

        /// <summary>
        /// Gets the type of the base type.
        /// </summary>
        /// <value>The type of the base type.</value>
        public Type BaseType { get; private set; }

        #endregion

        #endregion

        #region Constructor

        #region ArrayConverter()

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayConverter"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public ArrayConverter(Type type) {
            this.BaseType = type;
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
        /// <exception cref="System.ArgumentException">T must be an array type</exception>
        public object ConvertFromString(string value) {
            // As in the enum converter, a wrong base type throws even when the value is null.
            if(!this.BaseType.IsArray) {
                throw new ArgumentException("T must be an array type");
            }
            if(value == null) {
                return null;
            }

            // The text is split on every comma with no trimming, so "1, 2" hands " 2" to the
            // element converter. An empty string yields no element, as an empty array's text is empty.
            var strArr = value.Length == 0 ? new string[0] : value.Split(new[] {','});
            var tmpList = new List<object>();
            var type = this.BaseType.GetElementType();

            for(var i = 0; i < strArr.Length; ++i) {
                // Each element goes through the registered converter for the element type. String
                // elements are returned unchanged, and a missing converter throws
                // ApplicationException.
                var val = strArr[i].FromString(type);
                tmpList.Add(val);
            }
            var array = Array.CreateInstance(type, tmpList.Count);

            for (var i = 0; i < tmpList.Count; i++) {
                // Each value is coerced to the exact element type, because Array.SetValue rejects
                // a value of the wrong type. Convert.ChangeType knows no nullable type, so a nullable
                // element is converted to its underlying type, and null stays null.
                array.SetValue(tmpList[i] == null ? null : Convert.ChangeType(tmpList[i], Nullable.GetUnderlyingType(type) ?? type), i);
            }

            return array;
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
        /// <exception cref="System.ArgumentException">T must be an array type</exception>
        public string ConvertToString(object value) {
            if(value == null) {
                return null;
            }

            if(!this.BaseType.IsArray) {
                throw new ArgumentException("T must be an array type");
            }
            
            // Elements are joined with commas and nothing is escaped, so ConvertFromString
            // reproduces the array only when no element's text contains a comma.
            return string.Join(",", (value as Array).Cast<object>().Select(item => item.ToString(this.BaseType.GetElementType())));
        }
        #endregion
        #endregion
    }
}
