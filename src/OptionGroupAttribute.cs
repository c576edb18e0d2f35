namespace Cmd {
    #region Usings

    using System;

    #endregion
    
    /// <summary>
    /// Option group attribute sets the option as a member of an option group. The group
    /// can be defined as required which in turn guarantees that an option defined within
    /// the group is a member of the option.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=true)]
    public class OptionGroupAttribute : Attribute {

        #region Fields

        #region _required

        /// <summary>
        /// A nullable type for <see cref="Required"/>.
        /// </summary>
        internal bool? _required;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        public string Name { get; private set; }

        /// <summary>
        /// A flag which forces command line instance to have properties of the group defined in it.
        /// </summary>
        /// <value><c>true</c> if required; otherwise, <c>false</c>.</value>
        public bool Required {
            get {
                // The nullable field separates "never set" from "set to false". The public getter
                // reports false in both cases; only internal code can tell them apart.
                if(this._required == null) {
                    return false;
                }

                return (bool)this._required;
            }
            set {
                // Setting the property, even to false, marks the value as explicitly given in the
                // nullable field.
                this._required = value;
            }
        }
        #endregion

        #region Constructor

        #region OptionGroupAttribute()

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionGroupAttribute" /> class.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        public OptionGroupAttribute(string groupName) {
            // The group name is stored as given and not validated. Because the attribute allows
            // multiple use, one property can belong to several groups.
            this.Name = groupName;
        }

        #endregion

        #endregion

        #region ToString()

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString() {
            // For example, this gives "Input, Required = False".
            return string.Format("{0}, Required = {1}", this.Name, this.Required);
        }
        #endregion
    }
}
