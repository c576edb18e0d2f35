using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
namespace Cmd.TypeConverters {
    /// <summary>
    /// Conversion to and from collections
    /// </summary>
    public class CollectionConverter : ITypeConverter {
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

        #region CollectionConverter()

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionConverter"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public CollectionConverter(Type type) {
            this.BaseType = type;
        }
        #endregion

        #endregion

        #region ConvertFromString()

        /// <summary>
        /// Converts the specified string to object
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <returns>An object value</returns>
        /// <exception cref="System.ArgumentException">T must be a collection type</exception>
        public object ConvertFromString(string value) {
            // A wrong base type throws even when the value is null, because the type check comes
            // first.
            if(!this.BaseType.IsCollection()) {
                throw new ArgumentException("T must be a collection type");
            }
            if(value == null) {
                return null;
            }

            // The text is split on every comma without trimming, and an empty string yields no
            // element, as an empty collection's text is empty.
            var strArr = value.Length == 0 ? new string[0] : value.Split(new[] { ',' });
            var tmpList = new List<object>();
            // The first generic argument is taken as the element type, so List<int> gives int. A
            // collection type without generic arguments fails here.
            var type = this.BaseType.GetGenericArguments()[0];

            for (var i = 0; i < strArr.Length; ++i) {
                var val = strArr[i].FromString(type);
                tmpList.Add(val);
            }

            // The base type needs a public parameterless constructor, and the new instance is
            // filled through the non-generic IList interface. Convert.ChangeType knows no nullable
            // type, so a nullable element is converted to its underlying type, and null stays null.
            var collection = Activator.CreateInstance(this.BaseType) as IList;

            for (var i = 0; i < tmpList.Count; i++) {
                collection.Add(tmpList[i] == null ? null : Convert.ChangeType(tmpList[i], Nullable.GetUnderlyingType(type) ?? type));
            }

            return collection;
        }
        #endregion

        #region ConvertToString()

        /// <summary>
        /// Converts the specified value to its string representation
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A string representation of the value</returns>
        /// <exception cref="System.ArgumentException">T must be a collection type</exception>
        public string ConvertToString(object value) {
            if (value == null) {
                return null;
            }

            if(!this.BaseType.IsCollection()) {
                throw new ArgumentException("T must be a collection type");
            }

            // Items are joined with commas and nothing is escaped, so parsing the result back
            // gives the same items only when no item's text contains a comma.
            return string.Join(",", (value as IEnumerable).Cast<object>().Select(item => item.ToString(this.BaseType.GetGenericArguments()[0])));
        }
        #endregion
    }
}
