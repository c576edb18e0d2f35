using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cmd
{
    /// <summary>
    /// Represents an option group
    /// </summary>
    public class OptionGroup
    {
        internal List<OptionGroupItem> _options;

        /// <summary>
        /// Gets the name of the option group.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the options for the group
        /// </summary>
        public ReadOnlyCollection<OptionGroupItem> Options { get; private set; }

        /// <summary>
        /// Options is a read-only view over _options, so items the parser adds internally show up
        /// in Options without it being rebuilt.
        /// </summary>
        public OptionGroup(string groupName)
        {
            Name = groupName;
            _options = new List<OptionGroupItem>();
            Options = new ReadOnlyCollection<OptionGroupItem>(_options);
        }
    }
}
