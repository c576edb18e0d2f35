namespace Cmd {
    #region Usings

    using System.Collections.Generic;

    #endregion

    internal class OptionGroupItemEqComparer : IEqualityComparer<OptionGroupItem> {

        #region Inherited

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns><c>true</c> if the specified objects are equal; otherwise, <c>false</c>.</returns>
        public bool Equals(OptionGroupItem x, OptionGroupItem y) {
            // Two items match when any command or alias of one equals a command or alias of the
            // other. Because && binds tighter than ||, an alias-to-alias match counts only when
            // both aliases are non-blank, so two items that both lack an alias are not equal for
            // that reason alone.
            return 
                x.Option.Command == y.Option.Command || x.Option.Command == y.Option.Alias ||
                x.Option.Alias == y.Option.Command ||
                x.Option.Alias == y.Option.Alias && !string.IsNullOrWhiteSpace(x.Option.Alias) && !string.IsNullOrWhiteSpace(y.Option.Alias);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public int GetHashCode(OptionGroupItem obj) {
            // Equals also matches a command against an alias, so equal items need not share their
            // command or their alias: a hash of either would split them, and all get the same one.
            return 0;
        }

        #endregion
    }
}
