using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
namespace Cmd.Internal {
    /// <summary>
    /// A raw parser class
    /// </summary>
    internal static class RawParser {
        #region Fields

        #region CmdDelimiters

        /// <summary>
        /// Command delimiters. Command line arguments are preceded by '-' or '/' characters (the default ones
        /// that are imlpemented in this library) and therefore when parsed this parser
        /// looks up for them.
        /// </summary>
        internal static string[] CmdDelimiters = new string[] { "/", "-" };
        #endregion

        #region ValueDelimiters

        /// <summary>
        /// Value delimiters. They are those that follow command line arguments and signify that the rest of the
        /// for the command line option represents its actual value. By default values can be delimited with ':'
        /// or '=' characters.
        /// </summary>
        internal static string[] ValueDelimiters = new string[] { ":", "=" };
        #endregion
        #region ValueRestrainDelimiters

        /// <summary>
        /// Value restraining delimiters. Sometimes a command line option value can be within the value
        /// delimiters that we discussed above. For that purpose someone can use these delimiters like
        /// double quotes and straight single quotes. Once these are found, we know that everything
        /// between the quotes is the property value indeed.
        /// </summary>
        internal static string[] ValueRestrainDelimiters = new string[] { "\"", "'" };
        #endregion

        #endregion
        #region ParseRawValues()

        /// <summary>
        /// Parses the raw values.
        /// </summary>
        /// <param name="cmdLineArgs">The command line args.</param>
        /// <returns>The collection of <see cref="KeyValuePair"/>.</returns>
        internal static HashSet<KeyValuePair<string, string>> ParseRawValues(string cmdLineArgs) {
            // A set of pairs: a repeated identical option and value collapses into one entry,
            // while the same key with different values is kept twice.
            var results = new HashSet<KeyValuePair<string, string>>();
            var i = 0;
            var arg = string.Empty;
            var value = string.Empty;
            var hasVal = false;
            var valueRestrained = false;
            

            // The input is scanned one character at a time. Characters go to the key buffer until
            // the first ':' or '=' outside quotes, and to the value buffer after it. The delimiter
            // and any quotes stay in the buffers and are stripped in ParseArgValuePair.
            while(i < cmdLineArgs.Length) {
                var item = cmdLineArgs[i];

                if(!valueRestrained) {
                    if(ValueDelimiters.Contains(item.ToString())) {
                        hasVal = true;
                    } 
                }

                // Only the double quote toggles quoting. A single quote does not protect spaces;
                // it is removed only when it sits at either end of the value.
                if(item == '"' && !valueRestrained) {
                    valueRestrained = true;
                } else if(item == '"') {
                    if(valueRestrained) {
                        valueRestrained = false;
                    }
                } 

                if(hasVal) {
                    value += cmdLineArgs[i];
                } else {
                    arg += cmdLineArgs[i];
                }



                // A space outside quotes closes the current option. Repeated or leading spaces
                // produce empty keys, which are removed below. For example, -out:"a b" -v yields
                // ("out", "a b") and ("v", "").
                if(item == ' ' && !valueRestrained) {
                    var pair = ParseArgValuePair(arg, value);
                    var rawValue = new KeyValuePair<string, string>(pair[0], pair[1]);
                    
                    if(!results.Contains(rawValue)) {
                        results.Add(rawValue);
                    }
                    
                    arg = string.Empty;
                    value = string.Empty;
                    hasVal = false;
                    valueRestrained = false;
                    ++i;
                } else {
                    //The last character closes the last option
                    if(i +1 == cmdLineArgs.Length) {
                        var pair = ParseArgValuePair(arg, value);
                        var rawValue = new KeyValuePair<string, string>( pair[0], pair[1]);
                        if(!results.Contains(rawValue)) {
                            results.Add(rawValue);
                        }
                    }
                    ++i;
                }
            }

            //Remove incorrect values if any
            i=0;
            // i advances only when nothing was removed, because a removal shifts the next element
            // into the current position.
            while(i < results.Count) {
                if(string.IsNullOrWhiteSpace(results.ElementAt(i).Key)) {
                   results.Remove(results.ElementAt(i));
                }
                else {
                    i++;
                }
            }

            return results;
        }
        #endregion

        #region ParseArgValuePair()

        /// <summary>
        /// Parses the argument value pair.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <param name="value">The value.</param>
        /// <returns>System.String[].</returns>
        private static string[] ParseArgValuePair(string arg, string value) {
            // All leading '/' and '-' characters are stripped, so "-x", "--x" and "/x" all give
            // the key "x".
            arg = arg.Trim();
            value = value.Trim();
            while(!string.IsNullOrEmpty(arg) && arg.Length > 0 && CmdDelimiters.Contains(arg[0].ToString())) {
                arg = arg.Substring(1);
            }
            // Every leading ':' or '=' is removed, so ":=b" becomes "b".
            while (!string.IsNullOrEmpty(value) && value.Length > 0 && ValueDelimiters.Contains(value[0].ToString())) {
                value = value.Substring(1);
            }
            //Clear the tails too
            while (!string.IsNullOrEmpty(value) && value.Length > 0 && ValueRestrainDelimiters.Contains(value[value.Length - 1].ToString())) {
                // All quote characters are stripped from both ends, trailing ones first. A value
                // whose own text ends with a quote loses that quote too.
                value = value.Substring(0, value.Length - 1);
            }
            //Clear the beginnings too
            while (!string.IsNullOrEmpty(value) && value.Length > 0 && ValueRestrainDelimiters.Contains(value[0].ToString())) {
                value = value.Substring(1);
            }
            return new [] {arg, value};
        }
        #endregion

        #region ParseRawArguments()

        /// <summary>
        /// Parses the command line into raw arguments by removing the application full path (unfortunately it comes with any command line arguments). This function must only be called
        /// once the application has started in order to process its command line arguments.
        /// </summary>
        /// <param name="command">The command that the current process was instantiated with.</param>
        /// <returns>System.String.</returns>
        internal static string ParseRawArguments(string command) {
            // The name is taken from the process's main module without its extension; for example,
            // "app.exe" is matched as "app".
            var programName = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName);
            var pureArgs = string.Empty;
            
            //walk through the command line seaching the program name, in any letter case, where its file name ends:
            //a folder whose name holds it is passed by (a space ends the name only outside double quotes)
            var programNamePos = command.IndexOf(programName, StringComparison.OrdinalIgnoreCase);
            for(var end = programNamePos + programName.Length; programNamePos >= 0 && end < command.Length && "\".".IndexOf(command[end]) < 0
                    && (command[end] != ' ' || command.Take(programNamePos).Count(c => c == '"') % 2 == 1); end = programNamePos + programName.Length)
                programNamePos = command.IndexOf(programName, programNamePos + 1, StringComparison.OrdinalIgnoreCase);
            if(programNamePos >= 0) {
                programNamePos += programName.Length;
                //search for first space, after which the command line arguments follow
                for(;programNamePos < command.Length && command[programNamePos] != ' '; programNamePos++);

                //take all the rest as the valid command line args (reminder that the argv[0] is the very application name
                //provided by the System - or it can be a magic word of a hosting shell thats provides one).
                if(programNamePos < command.Length) {
                    // The result keeps the space that ends the program token, for example " -v"
                    // from "app.exe -v". If the name is missing, or nothing follows it, the result
                    // is an empty string.
                    pureArgs = command.Substring(programNamePos);
                }
            }
            return pureArgs;
        }
        #endregion

    }
}
