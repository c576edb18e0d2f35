/*
 * Helpers for the help screen's text: one splits a string into fixed-length pieces, one repeats a
 * string, and one reads a single piece of metadata from an assembly. The metadata piece is chosen
 * by an AssemblyInfoSpec value and comes back as a string or null. All three are extension methods
 * with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;


namespace Cmd.Internal
{
    internal static class Extensions
    {
        /// <summary>
        /// Yields consecutive pieces of maxLength characters, then whatever remains; for example
        /// "abcdefg" with 3 gives "abc", "def", "g". A null or empty value is yielded once
        /// unchanged.
        /// </summary>
        internal static IEnumerable<string> Split(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                yield return value;
                yield break;
            }

            int index = 0;
            while (index + maxLength <= value.Length)
            {
                yield return value.Substring(index, maxLength);
                index += maxLength;
            }

            yield return value.Substring(index);
        }

        /// <summary>
        /// Joins multiplier copies of source, with the builder sized up front to the final length;
        /// for example "ab" with 3 gives "ababab", and 0 gives an empty string.
        /// </summary>
        internal static string Multiply(this string source, int multiplier)
        {
            StringBuilder sb = new StringBuilder(multiplier * source.Length);
            for (int i = 0; i < multiplier; i++)
            {
                sb.Append(source);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Each attribute case returns the first matching attribute's value, or null when the
        /// assembly has none; a spec with no case also returns null.
        /// </summary>
        internal static string GetAssemblyInfo(this Assembly assembly, AssemblyInfoSpec spec)
        {
            object[] myAttributes = null;
            
            switch (spec)
            {
                case AssemblyInfoSpec.CompanyName:
                    myAttributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                    return (myAttributes.Length > 0) ? ((AssemblyCompanyAttribute)myAttributes[0]).Company : null;

                case AssemblyInfoSpec.CopyrightHolder:
                    myAttributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                    return (myAttributes.Length > 0) ? ((AssemblyCopyrightAttribute)myAttributes[0]).Copyright : null;

                case AssemblyInfoSpec.Description:
                    myAttributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                    return (myAttributes.Length > 0) ? ((AssemblyDescriptionAttribute)myAttributes[0]).Description : null;

                case AssemblyInfoSpec.ProductName:
                    myAttributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                    return (myAttributes.Length > 0) ? ((AssemblyProductAttribute)myAttributes[0]).Product : null;

                case AssemblyInfoSpec.Title:
                    // An empty title is treated as missing. The fallback takes its name from the
                    // assembly passed in.
                    myAttributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute),	false);
                    if(myAttributes.Length > 0)
                    {
                        AssemblyTitleAttribute myTitleAttribute = (AssemblyTitleAttribute)myAttributes[0];
                        if(myTitleAttribute.Title.Length>0)
                            return myTitleAttribute.Title;
                    }
                    return System.IO.Path.GetFileNameWithoutExtension(assembly.CodeBase);

                case AssemblyInfoSpec.Version:
                    Version ver = assembly.GetName().Version;
                    return string.Format("{0}.{1}", ver.Major, ver.Minor);
            }

            return null;
        }
    }
}
