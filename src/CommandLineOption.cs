using System;
using Cmd.TypeConverters;


namespace Cmd
{
    /// <summary>
    /// <para>Represents a command-line option.
    /// </para>
    /// </summary>
    public sealed class CommandLineOption
    {
        /// <summary>
        /// Gets the name of the option.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the command of the option.
        /// </summary>
        public string Command { get; internal set; }

        /// <summary>
        /// Gets the alias of the option.
        /// </summary>
        public string Alias { get; internal set; }

        /// <summary>
        /// Gets the property name of the option is tied to in when the CommandLineOptions object was created.
        /// </summary>
        public string PropertyName { get; internal set; }

        /// <summary>
        /// Gets the description of the option.
        /// </summary>
        public string Description { get; internal set; }

        /// <summary>
        /// States if the option is required or not.
        /// </summary>
        public bool Required { get; internal set; }

        /// <summary>
        /// States if the option has been set on the command-line.
        /// </summary>
        public bool IsDefined { get; internal set; }

        /// <summary>
        /// Gets the value of the option.
        /// </summary>
        public object Value { get; internal set; }

        /// <summary>
        /// Gets the type of the value of the option.
        /// </summary>
        public Type Type { get; internal set; }

        internal bool IsHelp { get; set; }

        /// <summary>
        /// Groups is a UniqueCollection, so adding a group name twice keeps only one copy.
        /// </summary>
        public UniqueCollection<string> Groups { get; private set; }

        public CommandLineOption(string command)
        {
            Command = command;
            Groups = new UniqueCollection<string>();
        }

        public override string ToString()
        {
            // This form always shows the value, and prints "null" when the value is missing, which
            // makes it suitable for error messages.
            return string.Format("{0}{1}, Value = {2}", Command, (string.IsNullOrWhiteSpace(Alias) ? "" : string.Format(" ({0})", Alias)), GetValue(true));
        }

        /// <summary>
        /// Gets a string that defines the option as an argument.
        /// </summary>
        /// <param name="asArgument">Set to true to surround param with quotes when necessary.</param>
        public string ToString(bool asArgument)
        {
            // The argument form uses Command=value. An empty value gives Command="" and a value
            // with a space is quoted. For example, a command "o" with value "a b" gives o="a b".
            if (asArgument)
            {
                string val = GetValue();
                if (val == null)
                    return string.Empty;
                else if (val == string.Empty)
                    return string.Format("{0}=\"\"", Command);
                else if (val.IndexOf(" ") >= 0)         // check for spaces
                    return string.Format("{0}=\"{1}\"", Command, val);
                else
                    return string.Format("{0}={1}", Command, val);
            }
            else
                return ToString();
        }

        private string GetValue(bool showNull = false)
        {
            if (this.Value == null)
            {
                if (showNull)
                    return "null";
            }

            // The Type is passed along so that the matching converter formats the value.
            return (this.Value).ToString(this.Type);
        }
    }
}
