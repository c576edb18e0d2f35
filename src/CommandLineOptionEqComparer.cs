using System.Collections.Generic;

namespace Cmd
{
    /// <summary>
    /// Two options count as the same when any command or alias of one matches a command or alias of
    /// the other.
    /// </summary>
    internal class CommandLineOptionEqComparer : IEqualityComparer<CommandLineOption>
    {
        public bool Equals(CommandLineOption x, CommandLineOption y)
        {
            // Blank aliases match each other only through this check's guard, so two options with
            // no alias but different commands stay distinct.
            return x.Command == y.Command
                   || x.Command == y.Alias
                   || x.Alias == y.Command
                   || (x.Alias == y.Alias && !string.IsNullOrWhiteSpace(x.Alias) && !string.IsNullOrWhiteSpace(y.Alias));
        }

        public int GetHashCode(CommandLineOption obj)
        {
            // Equals also matches a command against an alias, so equal options need not share their
            // command or their alias: a hash of either would split them, and all get the same one.
            return 0;
        }
    }
}
