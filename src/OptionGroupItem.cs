namespace Cmd {
    #region Usings


    #endregion

    /// <summary>
    /// A wrapper class around an <see cref="OptionAttribute"/> that holds a flag that indicates
    /// whether this particular option in a group is required or not to be a member of the option group.
    /// </summary>
    public class OptionGroupItem {
        
        #region Properties

        /// <summary>
        /// Gets the option.
        /// </summary>
        /// <value>The option.</value>
        public OptionAttribute Option { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OptionGroupItem"/> is required.
        /// </summary>
        /// <value><c>true</c> if required; otherwise, <c>false</c>.</value>
        public bool Required { get; set; }
        #endregion
        #region Constructor

        #region OptionGroupItem()

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionGroupItem"/> class.
        /// </summary>
        /// <param name="option">The option.</param>
        /// <param name="required">if set to <c>true</c> [required].</param>
        public OptionGroupItem(OptionAttribute option, bool? required = null) {
            this.Option = option;
            // An explicit required argument overrides the option's own Required flag. When it is
            // null, the flag is taken from the option attribute.
            this.Required = required.HasValue ? (bool)required : option.Required;
        }
        #endregion

        #endregion
    }
}
