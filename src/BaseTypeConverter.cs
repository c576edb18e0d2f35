using System;
using Cmd.TypeConverters;

namespace Cmd
{
    /// <summary>
    /// Defines a base class for all new custom <see cref="ITypeConverter"/> implementations
    /// handling a well known type: <see cref="String"/>, <see cref="Int32"/>, <see cref="Boolean"/>, etc.
    /// </summary>
    /// <typeparam name="T">Type to be handled by the converter.</typeparam>
    public abstract class BaseTypeConverter<T> : ITypeConverter<T>
    {
        /// <summary>
        /// Creates a new instance of <see cref="BaseTypeConverter{T}"/> class.
        /// </summary>
        public BaseTypeConverter()
        { BaseType = typeof(T); }

        /// <summary>
        /// Gets the type of data the converter can handle.
        /// </summary>
        public Type BaseType { get; private set; }

        /// <summary>
        /// Converts the given string to a data type of <see cref="BaseType"/> (T).
        /// </summary>
        /// <param name="value">String to convert to base data type.</param>
        /// <returns>Returns the converted <see cref="String"/> to <see cref="BaseType"/> (T).</returns>
        public abstract T ConvertFromString(string value);

        /// <summary>
        /// Converts the given value to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">Value to convert to <see cref="String"/>.</param>
        /// <returns>Returns a <see cref="String"/>.</returns>
        public abstract string ConvertToString(object value);

        /// <summary>
        /// Gets the appropriate <see cref="ITypeConverter"/> for the given type.
        /// </summary>
        public static ITypeConverter GetConverter(Type type)
        { return TypeConverterHelpers.GetConverter(type); }

        /// <summary>
        /// Registers the given <see cref="ITypeConverter"/>.
        /// </summary>
        public static void RegisterConverter(ITypeConverter converter)
        { TypeConverterHelpers.RegisterConverter(converter); }

        #region Explicit interface implementation

        /// <summary>
        /// The non-generic interface member boxes the typed result, so callers holding only an
        /// ITypeConverter still get the converted value as an object.
        /// </summary>
        object ITypeConverter.ConvertFromString(string value)
        { return ConvertFromString(value); }

        #endregion
    }
}
