using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Cmd.TypeConverters {
    /// <summary>
    /// A helper class that holds type converters and helps instantiate and maintain their lists
    /// </summary>
    internal class TypeConverterHelpers {
        #region Properties

        #region Converters

        /// <summary>
        /// A list of converters to and from option values
        /// </summary>
        internal static List<ITypeConverter> Converters = new List<ITypeConverter>();
        #endregion

        #endregion

        #region GetConverter()

        /// <summary>
        /// Gets the converter from type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>ITypeConverter.</returns>
        public static ITypeConverter GetConverter(Type type) {
            // A null type returns null, so callers raise their own "cannot convert" error.
            if(type == null) {
                return null;
            }

            #region Enum automatic implementation

            // Enum, array and collection converters are created on first lookup and kept in the
            // shared list, so later lookups find them directly.
            if(type.IsEnum && !ConverterExists(type)) {
                var converter = new EnumConverter(type);
                RegisterConverter(converter);
            }

            #endregion

            #region Automatic collection handling

            // The array check must run first. Arrays also pass IsCollection, and it is the
            // ConverterExists check in the next block that stops an array from also getting a
            // CollectionConverter.
            if(type.IsArray && !ConverterExists(type)) {
                var converter = new ArrayConverter(type);
                RegisterConverter(converter);
            }

            if(type.IsCollection() && !ConverterExists(type)) {
                var converter = new CollectionConverter(type);
                RegisterConverter(converter);
            }
            #endregion

            // RegisterConverter rejects duplicates, so at most one converter matches each type.
            return Converters.Where(item => item.BaseType == type).FirstOrDefault();
        }

        /// <summary>
        /// Gets the converter from type.
        /// </summary>
        /// <typeparam name="T">The type of the converter</typeparam>
        /// <returns>ITypeConverter.</returns>
        public static ITypeConverter GetConverter<T>() {
            #region Enum automatic implementation

            // Only enums are handled automatically here. Array and collection types return null
            // from this overload unless registered some other way.
            if(typeof(T).IsEnum && !ConverterExists(typeof(T))) {
                var converter = new EnumConverter(typeof(T));
                RegisterConverter(converter);
            }

            #endregion            

            return Converters.Where(item => item.BaseType == typeof(T)).FirstOrDefault();
        }

        #endregion
        #region RegisterConverter()

        /// <summary>
        /// Registers the converter.
        /// </summary>
        /// <param name="converter">The converter.</param>
        /// <exception cref="System.ApplicationException">Converter for type 't' has already been registered</exception>
        public static void RegisterConverter(ITypeConverter converter) {
            // Converters are unique per BaseType. Registering a second one for the same type,
            // including a custom one for a built-in type such as int, throws.
            if(ConverterExists(converter)) {
                throw new ApplicationException(string.Format("A converter for type '{0}' is already registered.", converter.BaseType));
            }
            else {
                Converters.Add(converter);
            }
        }
        #endregion

        #region ConverterExists()

        /// <summary>
        /// Converter exists.
        /// </summary>
        /// <param name="converter">The converter.</param>
        /// <returns><c>true</c> if a converter exists, <c>false</c> otherwise</returns>
        public static bool ConverterExists(ITypeConverter converter) {
            return Converters.Where(item => item.BaseType == converter.BaseType).Count() > 0 ? true : false;
        }

        /// <summary>
        /// Converter exists.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns><c>true</c> if a converter exists, <c>false</c> otherwise.</returns>
        public static bool ConverterExists(Type type) {
            return Converters.Where(item => item.BaseType == type).Count() > 0 ? true : false;
        }
        #endregion

        #region RefreshConverters()

        /// <summary>
        /// Refreshes the converters. Converters by default need a class that inherits from <see cref="BaseTypeConverter{T}"/>
        /// in a same assembly as Cmd.dll assembly.
        /// </summary>
        internal static void RefreshConverters(OptionSet options) {
            // Clearing also drops the enum, array and collection converters added on demand; they
            // are recreated on their next lookup.
            Converters.Clear();

            var currAssembly = Assembly.GetExecutingAssembly();

            foreach(var type in currAssembly.GetTypes()) {
                // Only types in this library's assembly are scanned. The three converters that
                // take a Type argument, and open generic types, are skipped because Activator
                // needs a closed type with a parameterless constructor. Any other converter type
                // added here must have one.
                if(type.GetInterface("ITypeConverter") != null &&
                    !type.ContainsGenericParameters &&
                    type != typeof(EnumConverter) &&
                    type != typeof(CollectionConverter) &&
                    type != typeof(ArrayConverter)) {
                    var converter = Activator.CreateInstance(type) as ITypeConverter;
                    RegisterConverter(converter);
                }
            }

            //Take custom converters too
            foreach(var conv in options.GetCustomConverters() ?? new ITypeConverter[]{}) {
                // Custom converters are added after the built-in ones, so a custom converter for a
                // type already covered makes this call throw.
                RegisterConverter(conv);
            }
        }
        #endregion

    }
}
