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
            return obj.Command.GetHashCode()*(string.IsNullOrWhiteSpace(obj.Alias) ? 1 : obj.Alias.GetHashCode());
        }
    }
}
