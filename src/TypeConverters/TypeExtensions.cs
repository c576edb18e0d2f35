using System;
using System.Collections.Generic;
using System.Collections;
namespace Cmd.TypeConverters {
    /// <summary>
    /// Type related extension methods
    /// </summary>
    internal static class TypeExtensions {
        #region T FromString<T>(this string value)

        /// <summary>
        /// Parses the string value into a requested type.
        /// </summary>
        /// <typeparam name="T">The generic type specificator</typeparam>
        /// <param name="value">The string value to convert</param>
        /// <returns>The parse result value</returns>
        /// <exception cref="System.ApplicationException">Cannot convert string to type.</exception>
        internal static T FromString<T>(this string value) {
            // The generic lookup registers converters automatically only for enums. Arrays and
            // collections get converters only through the Type overload.
            var t = TypeConverterHelpers.GetConverter<T>();

            if(t == null) {
                throw new ApplicationException(
                    string.Format("Cannot convert string to {0}! Consider adding a corresponding converter.", typeof(T)));
            }

            return (T)t.ConvertFromString(value);
        }
        #endregion

        #region object FromString(this string value, Type type)

        /// <summary>
        /// Parses the string value into a specified type.
        /// </summary>
        /// <param name="value">The string value to convert</param>
        /// <param name="type">The destination type</param>
        /// <returns>The parsed result object</returns>
        /// <exception cref="System.ApplicationException">Cannot convert string to {0}! Consider adding a corresponding converter.</exception>
        internal static object FromString(this string value, Type type) {
            // Strings need no converter and are returned unchanged, null included.
            if(type == typeof(string)) {
                return value;
            }
            var t = TypeConverterHelpers.GetConverter(type);

            if(t == null) {
                throw new ApplicationException(
                    string.Format("Cannot convert string to {0}! Consider adding a corresponding converter.", type));
            }

            // A null or empty value is passed on unchanged; what it becomes depends on the
            // converter, for example 0 for int and null for int?.
            return t.ConvertFromString(value);
        }
        #endregion

        #region string ToString<T>(this T value)

        /// <summary>
        /// Converts the object value into a string.
        /// </summary>
        /// <typeparam name="T">The type parameter of the value to convert into the string</typeparam>
        /// <param name="value">The value to convert into a string</param>
        /// <returns>string</returns>
        /// <exception cref="System.ApplicationException">Cannot convert {0} to string! Consider adding a corresponding converter.</exception>
        internal static string ToString<T>(this T value) {
            // Null returns before the lookup, so a null value never needs a registered converter.
            if(value == null) {
                return null;
            }

            // T is the compile-time type. A value held in an object variable therefore looks up a
            // converter for object, not for its runtime type.
            var t = TypeConverterHelpers.GetConverter<T>();

            if (t == null) {
                throw new ApplicationException(
                    string.Format("Cannot convert {0} to string! Consider adding a corresponding converter.", typeof(T)));
            }

            return t.ConvertToString(value);
        }
        #endregion

        #region object ToString(this object value, Type type)

        /// <summary>
        /// Converts the object value into a string.
        /// </summary>
        /// <param name="value">The value to convert into a string</param>
        /// <param name="type">Type of the converter</param>
        /// <returns>a converted string value</returns>
        /// <exception cref="System.ApplicationException">Cannot convert {0} to string! Consider adding a corresponding converter.</exception>
        internal static string ToString(this object value, Type type) {
            if (value == null) {
                return null;
            }
            if(type == typeof(string)) {
                // If a non-string value is passed together with typeof(string), the result is
                // null, not its text.
                return value as string;
            }
            var t = TypeConverterHelpers.GetConverter(type);

            if (t == null) {
                throw new ApplicationException(
                    string.Format("Cannot convert {0} to string! Consider adding a corresponding converter.", type));
            }

            return t.ConvertToString(value);
        }
        #endregion

        #region bool IsCollection(this Type type)

        /// <summary>
        /// Determines whether the specified type is collection.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns><c>true</c> if the specified type is collection; otherwise, <c>false</c>.</returns>
        internal static bool IsCollection(this Type type) {

            // The interfaces are looked up by name, which finds the non-generic IList and
            // ICollection. Arrays implement IList and so count as collections too.
            return type.GetInterface("IList") != null || type.GetInterface("ICollection") != null;
        }
        #endregion
    }
}
