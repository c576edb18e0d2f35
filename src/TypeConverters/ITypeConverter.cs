/*
 * Declares converters between strings and values, in an untyped form and a generic form.
 */
using System;

namespace Cmd.TypeConverters
{
    public interface ITypeConverter
    {
        Type BaseType { get; }
        string ConvertToString(object value);
        object ConvertFromString(string value);
    }

    public interface ITypeConverter<T> : ITypeConverter
    {
        /// <summary>
        /// Hides the object-returning method so that typed callers get a T directly.
        /// </summary>
        new T ConvertFromString(string value);
    }
}
