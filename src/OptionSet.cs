namespace Cmd {
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using Cmd.Internal;
    using Cmd.TypeConverters;
    using System.IO;

    #endregion

    /// <summary>
    /// This is the class you should inherit from and define your options as properties. Please note that all properties
    /// must be decorated with the <see cref="OptionAttribute"/>.
    /// </summary>
    public class OptionSet {
        #region Fields

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <value>The groups.</value>
        internal UniqueCollection<OptionGroup> _groups;

        /// <summary>
        /// The inner list of options
        /// </summary>
        internal CommandLineOptionCollection _innerList;
        
        /// <summary>
        /// Holds the collection errors
        /// </summary>
        internal UniqueCollection<string> _errors;

        /// <summary>
        /// Gets the name of the active group.
        /// </summary>
        /// <value>The name of the active group.</value>
        internal string _activeGroup;

        #endregion

        #region Fields

        /// <summary>
        /// Indicates whether all required options were present
        /// </summary>
        internal bool _isValid = true;

        #endregion

        #region Properties

        #endregion

        #region Constructor

        #region OptionSet()

        /// <summary>
        /// Default constructor
        /// </summary>
        public OptionSet() {
            // All three collections start empty, so GetErrors, GetOptions and GetGroups never
            // return null on a freshly built set.
            this._innerList = new CommandLineOptionCollection();
            this._errors = new UniqueCollection<string>();
            this._groups = new UniqueCollection<OptionGroup>();
        }
        #endregion

        #endregion

        #region GetGroups()

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <returns>System.Collections.ObjectModel.ReadOnlyCollection&lt;OptionGroup&gt;.</returns>
        public ReadOnlyCollection<OptionGroup> GetGroups() {
            // The wrapper is over the live group list: callers cannot add or remove groups through
            // it, yet they see groups added to this set afterwards.
            return new ReadOnlyCollection<OptionGroup>(this._groups);
        }

        #endregion

        #region GetErrors()

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <returns>The collection of error messages.</returns>
        public UniqueCollection<string> GetErrors() {
            // The live error collection is returned, not a copy, so anything a caller adds here
            // also shows up in the help text and in Validate.
            return this._errors;
        }

        #endregion

        #region GetOptions()

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <returns>CommandLineOptionCollection.</returns>
        public CommandLineOptionCollection GetOptions() {
            return this._innerList;
        }

        #endregion

        #region GetGroup()

        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        /// <returns>The group's name</returns>
        public string GetGroup() {
            return this._activeGroup;
        }

        #endregion

        #region Validate

        /// <summary>
        /// Validates the instance of the OptionSet. A virtual method which allows to implement a validation
        /// logic that will be invoked upon instance creation.
        /// </summary>
        /// <param name="errorMesages">An error message that user's logic can throw for later use</param>
        /// <returns>A bool indicating whether the validation succeeded or not.</returns>
        public virtual bool Validate(out string[] errorMesages) {
            // The base implementation supplies no messages of its own (the out value is null, not
            // an empty array) and succeeds only when no errors were collected.
            errorMesages = null;       
            return this._errors.Count == 0;
        }
        #endregion

        #region ShowHelp()

        /// <summary>
        /// Prints the help.
        /// </summary>
        /// <param name="options">The option attributes.</param>
        internal void ShowHelp(OptionAttribute[] options) {
            foreach (var item in GetHelp(options)) {
                Console.WriteLine(item);
            }
        }

        /// <summary>
        /// Gets the usage scenarios. A virtual method which user can override and define scenarios how the
        /// program can be invoked and what command line options it supports.
        /// </summary>
        /// <returns>A multiline string that shows how the program can be invoked.</returns>
        protected virtual string[] GetUsageScenarios() {
            // Returning null, or an empty array, leaves the usage block out of the help entirely.
            return null;
        }

        /// <summary>
        /// Gets the converters.
        /// </summary>
        /// <returns>ITypeConverter[].</returns>
        public virtual ITypeConverter[] GetCustomConverters() {
            // Null means no custom converters; RefreshConverters treats it as an empty list.
            return null;
        }

        /// <summary>
        /// Gets the help. A virtual and overridable method to allow a rich way to define custom help styling
        /// when running the command line interface.
        /// </summary>
        /// <param name="options">Option attributes decorated on the option properties</param>
        /// <returns>string[].</returns>
        protected virtual string[] GetHelp(OptionAttribute[] options) {

            var retVal = new List<string>();
            string text = null;

            // The error block is printed only when the set was marked invalid, one bulleted line
            // per message and then a blank line.
            if (!this._isValid) {
                retVal.Add("The arguments are not valid:");
                foreach (var errItem in this._errors) {
                    retVal.Add(string.Format("  * {0}", errItem));
                }
                retVal.Add("");
            }

            #region Help on usage

            var scenarios = this.GetUsageScenarios();
            if(scenarios != null && scenarios.Length > 0) 
            {
                // The program name is the entry assembly's file name without extension, so
                // "tool.exe" is shown as "tool".
                var assmName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);

                text = "Usage: ";
                foreach (var item in scenarios) {
                    // Only the first scenario carries the "Usage: " prefix, because text is reset
                    // to null after each line. Later lines get seven spaces, the length of that
                    // prefix, so that every scenario starts in the same column: "Usage: tool -a"
                    // is followed by "       tool -b".
                    text = !string.IsNullOrEmpty(text) ? (text + assmName + " " + item.Trim()) : 
                        (" ".Multiply(7) + assmName + " " + item.Trim());

                    retVal.Add(text);
                    text = null;
                }
                retVal.Add(string.Empty);
            }
            #endregion

            #region The actual first part of help - the options

            // With no options the help ends after the errors and usage blocks, with no "Options:"
            // header.
            if (options == null || options.Length == 0) {
                return retVal.ToArray();
            }

            retVal.Add("Options:");
            // The widest option label plus a five-column gap. For command "o", alias "out" and
            // name "file", the label "    -o|-out  file" is 17 characters, so descriptions start
            // near column 22. This label format must stay identical to the one built in the loop
            // below, or the columns will not line up.
            var maxOptLength = options.Max(item => $"    -{item.Command}{(string.IsNullOrWhiteSpace(item.Alias) || item.Command == item.Alias ? "" : $"|-{item.Alias} ")}{(string.IsNullOrWhiteSpace(item.Name) ? "" : $" {item.Name}")}".Length)+5;
            var bigScreen = true;

            //If less than 20 characters are left for the description next to the option string.
            if(Console.BufferWidth - maxOptLength  < 20) {//20 - randomized not massively long value to set a description on a separate line.
                maxOptLength = 5; //Set it to 5 characters only to erase a giant space before description.
                bigScreen = false;//We are in a small screen mode and will process help differently in this case.
            }
            
            foreach (var item in options) {
                // This must match the format used for maxOptLength above.
                var optStr = $"    -{item.Command}{(string.IsNullOrWhiteSpace(item.Alias) || item.Command == item.Alias ? "" : $"|-{item.Alias} ")}{(string.IsNullOrWhiteSpace(item.Name) ? "" : $" {item.Name}")}";
                
                if(bigScreen) {
                    text = optStr;
                }
                else {
                    // In narrow mode the label gets its own line and the description starts on the
                    // next one, indented by only a few columns.
                    text = string.Empty;                    
                    retVal.Add( optStr );
                }

                var splitted = item.Description.Split( Console.BufferWidth - maxOptLength );

                //Indent from the option description strings
                foreach(var segment in splitted) {
                    // The padding width is chosen so that the segment always starts at column
                    // maxOptLength - 1, whether text holds the label or is empty. With a
                    // 17-character label and maxOptLength 22, four spaces are added.
                    text += segment.PadLeft(maxOptLength - 1 + segment.Length - text.Length);
                    retVal.Add(text);
                    text = string.Empty;
                }

                if(item.DefaultValue != null) {
                    text = string.Format("Default value is '{0}'.", item.DefaultValue);
                    // The default value line is indented to the same column as the description.
                    retVal.Add( text.PadLeft(maxOptLength-1+text.Length) );
                }
            }
            #endregion

            return retVal.ToArray();
        }
        #endregion

        #region GetAssemblyInfo()

        /// <summary>
        /// Gets the assembly informatioin to show on top of the help. Currently this function returns the status
        /// bar information that consists of values from <see cref="AssemblyTitleAttribute"/> along
        /// with its version, followed by <see cref="AssemblyDescriptionAttribute"/> and 
        /// <see cref="AssemblyCopyrightAttribute"/>.
        /// </summary>
        /// <returns>string[].</returns>
        public virtual string[] GetAssemblyInfo() {
            var retVal = new List<string>();

            var assembly = Assembly.GetEntryAssembly();
            // The title line appears only when a title exists, and the version is appended to it.
            var text = assembly.GetAssemblyInfo(AssemblyInfoSpec.Title);

            if (!string.IsNullOrWhiteSpace(text)) {
                retVal.Add(text + " v. " + assembly.GetAssemblyInfo(AssemblyInfoSpec.Version));
            }

            text = assembly.GetAssemblyInfo(AssemblyInfoSpec.Description);

            if (!string.IsNullOrWhiteSpace(text)) {
                retVal.Add(text);
            }

            text = assembly.GetAssemblyInfo(AssemblyInfoSpec.CopyrightHolder);
            if (!string.IsNullOrWhiteSpace(text)) {
                retVal.Add(text);
            }            

            return retVal.ToArray();
        }
        #endregion

        #region ToString()

        /// <summary>
        /// The string representation of the cmd line options instance. It finalizes inner command line options
        /// and constructs the string to pass form a program to program. Very useful if you want one app to
        /// create an instatnce of the options of interest and pass them to other program for execution per se,
        /// with the optional conversion of options instance to string.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString() {
            // Each option is written with a leading "/" and the options are joined by single
            // spaces. An empty option list gives an empty string.
            var arr = _innerList.Select(item => $"/{item.ToString(true)}").ToList();            
            return string.Join(" ", arr);
        }
        #endregion
    }
}
