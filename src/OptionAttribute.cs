using System;
namespace Cmd {
    /// <summary>
    /// Defines an option or CLI property
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OptionAttribute : Attribute {
        #region Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        public string Command { get; set; }

        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OptionAttribute"/> is required.
        /// </summary>
        /// <value><c>true</c> if required; otherwise, <c>false</c>.</value>
        public bool Required { get; set; }

        /// <summary>
        /// Gets or sets the default value of the CLI option value.
        /// </summary>
        /// <value>The default value.</value>
        public object DefaultValue { get; set; }
        #endregion

        #region Constructor

        #region OptionAttribute()

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionAttribute"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="description">The description.</param>
        public OptionAttribute(string command, string description) {
            // Command is required by the constructor. Alias and Name are optional and shown in
            // help only when non-blank; an alias equal to the command is not repeated.
            this.Command = command;
            this.Description = description;
        }
        #endregion

        #endregion

        #region ToString()

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString() {
            // For command "out" with alias "o" and no default, this gives "out (o), DefaultValue =
            // null". Name and Description are not included.
            return string.Format("{0}{1}, DefaultValue = {2}", this.Command, 
                string.IsNullOrWhiteSpace(this.Alias) ? "" : string.Format(" ({0})", this.Alias),
                this.DefaultValue == null ? "null" : this.DefaultValue);
        }
        #endregion
    }
}
